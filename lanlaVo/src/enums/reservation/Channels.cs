/*
 * Reservation channel codes: NONE is -1, direct channels run 1 to 5, and named booking agents run
 * 11 to 16.
 */
namespace lanlaVo.cs.enums.reservation
{
    public enum Channels
    {
        NONE = -1,
        PHONE = 1,
        WEB = 2,
        CALL_CENTER = 3,
        BOOKING_AGENT = 4,
        WALKIN = 5,

        AGENT_QUANDOO = 11,
        AGENT_OPENRICE = 12,
        AGENT_CHOPE = 13,
        AGENT_EATIGO = 14,
        AGENT_OKIBOOK = 15,
        AGENT_DINING_CITY = 16
    }
}
