/*
 * Offers a fixed list of three regions, with the first one selected by default, and maps a country
 * id to its position in that list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

using lanlaVo.cs.app.opt.models.location;

namespace lanlaVo.cs.app.opt.view_models.location
{
    public class CountryListSelector : BaseViewModel
    {
        public Country SelectedCounty { get; set; }
        /// <summary>
        /// Built once in the constructor; nothing here adds or removes entries afterwards.
        /// </summary>
        private ObservableCollection<Country> _countries { get; set; }
        public ObservableCollection<Country> Countries { get { return this._countries; } }

        /// <summary>
        /// Looks up the id list that runs in parallel with Countries, so the index matches the list
        /// order: "macau" gives 1, and an unknown id gives -1.
        /// </summary>
        public int PosOfId(string country_id)
        {
            return this._countries_pos.IndexOf(country_id);
        }

        private List<string> _countries_pos = new List<string>();

        public CountryListSelector() : base(Mvx.Resolve<IMvxNavigationService>())
        {

            var countries = new ObservableCollection<Country>();
            // Display names come from localized text at construction time, so they do not follow a
            // later language change.
            countries.Add(new Country("hk", lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("region_hongkong"), "852", string.Empty, 1));
            countries.Add(new Country("macau", lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("region_macau"), "853", string.Empty, 2));
            countries.Add(new Country("mys", lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("region_malaysia"), "60", string.Empty, 3));

            this._countries = countries;
            
            // record the position of each country id
            foreach (var country in this._countries)
            {
                this._countries_pos.Add(country.Id);
            }

            // Defaults the selection to the first entry, "hk".
            this.SelectedCounty = this._countries[0];

        }

        public override string GetName()
        {
            return string.Empty;
        }
    }
}
