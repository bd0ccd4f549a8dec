/*
 * Holds the area code and phone number entered for a caller. AreaCode falls back to the configured
 * "default_area_code" whenever its backing value is empty, and the constructor also seeds it from
 * that setting. Tel is a plain pass-through. Both backing fields are public, so code that writes
 * them directly skips the setters, while AreaCode's getter still applies the fallback.
 */
using System;

using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;

using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.services.utils;


namespace lanlaVo.cs.view_models.person
{
    public class CallerInfoWrapperVModel: BaseViewModel
    {
        public string _area_code = "";
        public string AreaCode {
            get
            {
                // Setting AreaCode to "" or null does not stick: the next read fetches the config
                // value again and stores it back into _area_code.
                if( string.IsNullOrEmpty(_area_code) )
                {
                    string defaultAreaCode = Convert.ToString(Mvx.Resolve<IConfigManager>().Get("default_area_code").GetValue());
                    _area_code = defaultAreaCode;
                }

                return _area_code;
            }
            set
            {
                _area_code = value;
            }
        }

        public string _tel = "";
        public string Tel {
            get
            {
                return _tel;
            }
            set
            {
                _tel = value;
            }
        }

        public CallerInfoWrapperVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            // Seeds the field at construction, so reads before any user input already return the
            // configured default.
            string defaultAreaCode = Convert.ToString(Mvx.Resolve<IConfigManager>().Get("default_area_code").GetValue());
            this.AreaCode = defaultAreaCode;
        }

        public override string GetName()
        {
            return string.Empty;
        }
    }

}
