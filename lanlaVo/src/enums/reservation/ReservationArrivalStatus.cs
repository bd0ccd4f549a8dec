/*
 * Arrival codes skip 3 and 6, so they can't be derived from declaration order.
 */
namespace lanlaVo.cs.enums.reservation
{
    public enum ReservationArrivalStatus
    {
        DEFAULT    = 0,
        NO_SHOW    = 1,
        SHOW       = 2,
        PENDING    = 4,
        LATE       = 5,
        CHECKED_IN = 7,
        CHECKED_OUT = 8
    }
}
