/*
 * Loads a restaurant's timeslots for one date for a view model, reporting results through the
 * given actionables.
 */
using MvvmCross.Core.ViewModels;
using System;

namespace lanlaVo.cs.helpers.reservation
{
    public interface IRsvnTimeslotService 
    {
        void loadByDate(
            IMvxViewModel view_model,
            int restaurant_id,
            DateTimeOffset dt,
            TimeslotLoaderActionable actionables
        );
    }
}
