/*
 * Table status codes; 0 is Empty, with gaps up to 20, 50 and 99.
 */
namespace lanlaVo.cs.enums.restaurant
{
    public enum TableStatus
    {
        Empty           = 0,
        Reserved        = 1,
        CheckedIn       = 2,
        Cleaning        = 3,
        Locked          = 20,
        NotInPeriod     = 50,
        BlockedAbsolute = 99
    }
}
