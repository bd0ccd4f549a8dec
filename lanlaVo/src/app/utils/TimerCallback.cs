/*
 * Same signature as System.Threading.TimerCallback, but a distinct type.
 */
namespace lanlaVo.cs.app.utils
{
    public delegate void TimerCallback(object state);
}
