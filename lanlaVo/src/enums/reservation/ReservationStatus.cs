/*
 * Status codes in steps of ten, with a gap up to TENTATIVE at 80 and INCOMPLETE at 90.
 */
namespace lanlaVo.cs.enums.reservation
{
    public enum ReservationStatus
    {
        WAITING_LIST = 10,
        RESERVED     = 20,
        CONFIRMED    = 30,
        ESTABLISHED  = 40,
        CANCEL       = 50,
        TENTATIVE    = 80,
        INCOMPLETE   = 90
    }
}
