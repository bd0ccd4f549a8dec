/*
 * Payment state codes, with 0 meaning not paid.
 */
namespace lanlaVo.cs.enums.reservation
{
    public enum PaymentStatuses
    {
        NOT_PAID     = 0,
        PAID         = 1,
        PARTIALLY_PAID = 2
    }
}
