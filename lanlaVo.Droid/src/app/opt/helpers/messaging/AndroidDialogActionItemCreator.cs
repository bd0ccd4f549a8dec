/*
 * Rebuilds AndroidDialogActionItem instances from a Parcel and allocates untyped arrays for them.
 */
using System;

using Android.OS;

using lanlaVo.cs.app.opt.helpers.messaging;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public class AndroidDialogActionItemCreator : Java.Lang.Object, IParcelableCreator
    {
        public Java.Lang.Object CreateFromParcel(Parcel source)
        {
            // C# evaluates arguments left to right, so the reads follow WriteToParcel's order; a 0
            // color becomes null through the property setters.
            return new AndroidDialogActionItem(source.ReadString(),source.ReadString(), source.ReadInt(), source.ReadInt());
        }

        public Java.Lang.Object[] NewArray(int size)
        {
            return new Java.Lang.Object[size];
        }
    }
}
