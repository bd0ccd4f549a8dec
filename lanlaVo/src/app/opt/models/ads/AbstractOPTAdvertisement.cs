/*
 * Builds advertisement models from JSON and holds the size, image source and click target that
 * every ad kind shares. MakeModel reads each key with a fallback value. Only the image type
 * produces a model: an OPTImgAdvertisement whose Width and Height are then replaced by the JSON
 * values. Any other type, or any exception while reading, returns null. Clickable is computed from
 * TargetUrl and is not stored.
 */
using System;
using lanlaVo.cs.app.opt.helpers.json;
using Newtonsoft.Json.Linq;

namespace lanlaVo.cs.app.opt.models.ads
{
    public abstract class AbstractOPTAdvertisement
    {
        /*
         * JSON structure of a single ad item :
         * {
         *    "type" : 1,     -- default : 1 (image)
         *    "width" : 320,  -- default : 0
         *    "height" : 50,  -- default : 0
         *    "source" : "{URL source link}", -- default : empty
         *    "target" : "{URL target link}"  -- default : empty
         * }
         */
        public static AbstractOPTAdvertisement MakeModel(Newtonsoft.Json.Linq.JObject json)
        {
            AbstractOPTAdvertisement model = null;
            try
            {
                int type = JsonHelper.getInt(json, "type", (int)AdType.IMG);
                string source = JsonHelper.getString(json, "source", string.Empty);
                string target = JsonHelper.getString(json, "target", string.Empty);
                int width = JsonHelper.getInt(json, "width", 0);
                int height = JsonHelper.getInt(json, "height", 0);

                // The JSON size replaces the 300 by 50 default set by the OPTImgAdvertisement
                // constructor, so a missing width or height ends up as 0 here, not 300 or 50.
                if (type == (int)AdType.IMG)
                {
                    model = new OPTImgAdvertisement(source, target);
                    model.Width = width;
                    model.Height = height;
                }
            }
            catch (Exception)
            {
            }

            return model;
        }

        #region public properties

        public virtual AdType Type
        {
            get;
        }

        public virtual int Width
        {
            get;
            set;
        }

        public virtual int Height
        {
            get;
            set;
        }

        /// <summary>
        /// True when TargetUrl is neither null nor empty; because the constructor's target_url
        /// defaults to null, an ad built without a target is not clickable.
        /// </summary>
        public virtual bool Clickable
        {
            get {
                return !string.IsNullOrEmpty(TargetUrl);
            }
        }

        public virtual string Source { get; set; } = string.Empty;

        #endregion  

        #region properties
        public string TargetUrl { get; set; }
        #endregion        

        #region constructors
        public AbstractOPTAdvertisement(string source,string target_url = null) {
            this.Source = source;
            this.TargetUrl = target_url;
        }
        #endregion

    }
}
