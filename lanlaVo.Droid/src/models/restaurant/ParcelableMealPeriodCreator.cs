/*
 * Rebuilds ParcelableMealPeriod instances from a Parcel for Android, and makes null-filled arrays
 * of the requested size.
 */
namespace lanlaVo.Droid.cs.models.restaurant
{
    using Java.Lang;

    using Android.OS;

    public class ParcelableMealPeriodCreator : Java.Lang.Object, IParcelableCreator
    {

        public Java.Lang.Object CreateFromParcel(Parcel source)
        {
            return new ParcelableMealPeriod(source);
        }

        public Java.Lang.Object[] NewArray(int size)
        {
            return new Java.Lang.Object[size];
        }


    }
}
