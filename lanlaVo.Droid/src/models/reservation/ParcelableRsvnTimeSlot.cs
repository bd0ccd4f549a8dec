/*
 * Wraps a RsvnTimeslot so it can travel through an Android Parcel, writing and reading its fields
 * in one fixed order: UnixTs, LocalTs, Status, Time, MinCover, MaxCover.
 */
namespace lanlaVo.Droid.cs.models.reservation
{
    // a container for reservation time slot object
    
    using Java.Lang;

    using Android.OS;
    using lanlaVo.cs.view_models.reservation;

    public class ParcelableRsvnTimeSlot : Java.Lang.Object, IParcelable
    {
        private RsvnTimeslot _item = null;

        public RsvnTimeslot ITEM
        {
            get
            {
                // Creates an empty time slot on first access; the parcel constructor relies on
                // this to have an object to fill.
                if (_item == null) _item = new RsvnTimeslot();
                return _item;
            }
        }

        public ParcelableRsvnTimeSlot(RsvnTimeslot item)
        {
            _item = item;
        }

        public ParcelableRsvnTimeSlot(Parcel parcel)
        {
            ITEM.UnixTs = parcel.ReadLong();
            ITEM.LocalTs = parcel.ReadLong();

            ITEM.Status = parcel.ReadInt();
            ITEM.Time = parcel.ReadString();

            ITEM.MinCover = parcel.ReadInt();

            int val = parcel.ReadInt();

            // MaxCover is written as 0 when null, so any value below 1 reads back as null. For
            // example, null is written as 0 and read as null, 6 round-trips as 6, and 0 also comes
            // back as null.
            if(val < 1)
            {
                ITEM.MaxCover = null;
            }
            else
            {
                ITEM.MaxCover = val;
            }

        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            // The order here must match the reads in the Parcel constructor exactly.
            dest.WriteLong(ITEM.UnixTs);
            dest.WriteLong(ITEM.LocalTs);

            dest.WriteInt(ITEM.Status);
            dest.WriteString(ITEM.Time);

            dest.WriteInt(ITEM.MinCover);

            int val = ITEM.MaxCover ?? default(int);
            dest.WriteInt(val);
        }

    }
}
