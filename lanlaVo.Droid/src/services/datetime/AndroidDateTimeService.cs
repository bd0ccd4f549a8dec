/*
 * Android IDateTimeService implementation with only an empty constructor.
 */
namespace lanlaVo.Droid.cs.services.datetime
{
    using lanlaVo.cs.services.datetime;

    public class AndroidDateTimeService : IDateTimeService
    {
        public AndroidDateTimeService()
        {
        }
    }
}
