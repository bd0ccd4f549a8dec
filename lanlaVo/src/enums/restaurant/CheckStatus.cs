/*
 * Check status codes; Unknown is 0 and Walkaway jumps to 70.
 */
namespace lanlaVo.cs.enums.restaurant
{
    public enum CheckStatus
    {
        Unknown    = 0,
        Waiting    = 10,
        Checkedin  = 20,
        Checkedout = 30,
        Walkaway   = 70
    }
}
