/*
 * Rebuilds ParcelableRsvnTimeSlot instances from a Parcel for Android, and makes arrays of the
 * requested size with every element null.
 */
namespace lanlaVo.Droid.cs.models.reservation
{
    using Java.Lang;

    using Android.OS;

    public class ParcelableRsvnTimeSlotCreator : Java.Lang.Object, IParcelableCreator
    {

        public Java.Lang.Object CreateFromParcel(Parcel source)
        {
            return new ParcelableRsvnTimeSlot(source);
        }

        public Java.Lang.Object[] NewArray(int size)
        {
            return new Java.Lang.Object[size];
        }


    }
}
