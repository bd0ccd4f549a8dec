/*
 * An image ad whose Type is fixed to AdType.IMG and whose size is 300 by 50 until a caller sets
 * Width or Height.
 */
using System;
using Plugin.DownloadManager.Abstractions;

namespace lanlaVo.cs.app.opt.models.ads
{
    public class OPTImgAdvertisement : AbstractOPTAdvertisement
    {
        public override AdType Type { get => AdType.IMG; }

        public OPTImgAdvertisement(string source,string target_url = null):base(source,target_url) {
            // - default value
            Width = 300;
            Height = 50;
        }
    }
}
