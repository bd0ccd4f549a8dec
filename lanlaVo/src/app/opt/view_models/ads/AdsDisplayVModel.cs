/*
 * Supplies the advertisement to display. NextAd takes the single ad configured in IConfigManager,
 * makes it CurrentAd and returns it. AdList only stages that ad and is empty again once NextAd
 * returns. Width and Height are a fixed 340 by 85 display size set in the constructor, independent
 * of the ad's own size.
 */
using System.Collections.Generic;
using MvvmCross.Platform;
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.models.ads;
using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.app.opt.view_models.ads
{
    public class AdsDisplayVModel : BaseViewModel
    {
        #region properties
        public AbstractOPTAdvertisement CurrentAd { get; private set; }
        public List<AbstractOPTAdvertisement> AdList { get; private set; }
        #endregion

        #region properties Type
        private int _width { get; set; } = 0;
        public int Width 
        {
            get
            {
                return _width;
            }
            private set
            {
                _width = value;
            }
        }
        private int _height { get; set; } = 0;
        public int Height
        {
            get
            {
                return _height;
            }
            private set
            {
                _height = value;
            }
        }
        #endregion 

        #region overrides
        public override string GetName() => string.Empty;
        #endregion

        #region constructor
        public AdsDisplayVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            // - default properties
            Width = 340;
            Height = 85;

            // - list
            AdList = new List<AbstractOPTAdvertisement>();
        }

        #endregion

        #region public methods
        public AbstractOPTAdvertisement NextAd()
        {
            AdList.Clear();

            AbstractOPTAdvertisement item = Mvx.Resolve<IConfigManager>().Ad;
            // When no ad is configured, the list stays empty and CurrentAd keeps the ad from the
            // previous call, or null on the first call.
            if (item != null)
            {
                AdList.Add(item);
            }

            if (AdList.Count > 0)
            {
                // The ad moves from the list into CurrentAd, so AdList.Count is 0 when NextAd
                // returns.
                CurrentAd = AdList[0];
                AdList.RemoveAt(0);
            }

            return CurrentAd;
        }

        #endregion
    }
}
