/*
 * Benefit status codes; Inactive is 99, set apart from 1 to 3.
 */
namespace lanlaVo.cs.enums.promotion
{
    public enum BenefitStatus
    {
        Published = 1,
        Pending = 2,
        Rejected = 3,
        Inactive = 99
    }
}
