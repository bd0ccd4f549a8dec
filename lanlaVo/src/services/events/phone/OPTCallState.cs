/*
 * Phone call states: idle, off the hook or ringing.
 */
namespace lanlaVo.cs.services.events.phone
{
    public enum OPTCallState
    {
        Idle,
        Offhook,
        Ringing
    }
}
