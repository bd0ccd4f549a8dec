/*
 * Wraps a MealPeriod for an Android Parcel. Id, Name and WorkDate are written first, followed by
 * its time slots as a typed list of ParcelableRsvnTimeSlot wrappers. Reading follows the same
 * order, using ParcelableRsvnTimeSlotCreator to rebuild each slot and then unwrapping them into a
 * new list assigned to Timeslots.
 */
namespace lanlaVo.Droid.cs.models.restaurant
{
    // a container for meal period
    
    using System;
    using System.Collections.Generic;
    using Java.Lang;

    using Android.OS;

    using lanlaVo.cs.view_models.reservation;
    using lanlaVo.cs.view_models.restaurant;

    using lanlaVo.Droid.cs.models.reservation;

    public class ParcelableMealPeriod : Java.Lang.Object, IParcelable
    {
        private MealPeriod _item = null;

        public MealPeriod ITEM
        {
            get
            {
                // Lazily creates an empty MealPeriod so the parcel constructor has an object to
                // fill.
                if (_item == null) _item = new MealPeriod();
                return _item;
            }
        }

        public ParcelableMealPeriod(MealPeriod item)
        {
            _item = item;
        }

        public ParcelableMealPeriod(Parcel parcel)
        {
            ITEM.Id = parcel.ReadInt();
            ITEM.Name = parcel.ReadString();
            ITEM.WorkDate = parcel.ReadString();

            var time_slots_parcel = new Android.Runtime.JavaList<ParcelableRsvnTimeSlot>();
            var time_slots = new List<RsvnTimeslot>();

            // A typed list is stored as a count followed by each element, so an empty list reads
            // back as an empty Timeslots list rather than null.
            parcel.ReadTypedList(time_slots_parcel, new ParcelableRsvnTimeSlotCreator());

            foreach (ParcelableRsvnTimeSlot time_slot in time_slots_parcel)
            {
                time_slots.Add(time_slot.ITEM);
            }

            ITEM.Timeslots = time_slots;

        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteInt(ITEM.Id);
            dest.WriteString(ITEM.Name);
            dest.WriteString(ITEM.WorkDate);

            var time_slots_parcel = new List<ParcelableRsvnTimeSlot>();

            foreach (var time_slot in ITEM.Timeslots)
            {
                time_slots_parcel.Add(new ParcelableRsvnTimeSlot(time_slot));
            }

            dest.WriteTypedList(time_slots_parcel);
        }

    }
}
