/*
 * Android view holder for reservation items that runs the phone and table text through Android's
 * HTML parser and returns the plain text of the result.
 */
using Android.Text;

using MvvmCross.Core.Navigation;
using MvvmCross.Localization;
using MvvmCross.Platform;

using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.view_holders.reservation;

using lanlaVo.Droid.cs.app.opt.helpers;

namespace lanlaVo.Droid.cs.view_holders.reservation
{
    public class AndroidReservationItemViewHolder : AbReservationItemViewHolder
    {
        public AndroidReservationItemViewHolder(IMvxNavigationService navigationService) : base(navigationService)
        {

        }

        public override object PhoneNumberInHtml
        {
            get
            {
                // Starts as the no-phone message and is replaced only when a contact number
                // exists; an area code alone is not enough.
                string no_phone = TextHelper.GetDisplayText(DisplayTextConstants.MSG_NO_PHONE_NUM);
                if (!string.IsNullOrEmpty(Item.ContactNumber))
                {
                    no_phone = AndroidConvert.ConstructPhoneInHtml(Item.AreaCode, Item.ContactNumber);
                }
                // FromHtml parses the markup, and ToString keeps only its text.
                return Html.FromHtml(no_phone).ToString();
            }
        }

        public override object TableDesc
        {
            get
            {

                // Null becomes empty so that the single emptiness check below covers both cases.
                var table_desc = string.IsNullOrEmpty(Item.TableDesc) ? string.Empty : Item.TableDesc;
                var text_provider = Mvx.Resolve<IMvxTextProvider>();

                if (string.IsNullOrEmpty(table_desc))
                {
                    // An unassigned table shows the localized not-assigned text wrapped in small
                    // tags before parsing.
                    table_desc = "<small>" + text_provider.GetText("", "", DisplayTextConstants.MSG_TABLE_NOT_ASSIGNED) + "</small>";
                }

                return Html.FromHtml(table_desc).ToString();
            }
        }

    }
}
