/*
 * Availability codes for a reservation timeslot; values run 1 to 10 but skip 8, so they can't be
 * counted.
 */
namespace lanlaVo.cs.enums.restaurant
{
    public enum TimeslotStatus
    {
        AVAILABLE            = 1,
        NOT_AVAILABLE        = 2,
        FULL                 = 3,
        WEB_FULL             = 4,
        PROMOTION_FULL       = 5,
        WAITING_LIST_FULL    = 6,
        WAITING_LIST_AVAILABLE = 7,
        NOT_RESERVABLE        = 9,
        INSUFFICIENT_TIME    = 10
    }
}
