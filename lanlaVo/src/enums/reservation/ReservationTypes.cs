/*
 * Reservation kinds numbered from 1, so 0 matches none.
 */
namespace lanlaVo.cs.enums.reservation
{
    public enum ReservationTypes
    {
        NORMAL_RESERVATION    = 1,
        PARTY_RESERVATION     = 2,
        TENTATIVE_RESERVATION = 3
    }
}
