namespace lanlaVo.Droid.cs.services.chat.listener
{
    /// <summary>
    /// Java.Lang.Object subclass that has only an empty parameterless constructor.
    /// </summary>
    public class PushNotificationListener : Java.Lang.Object
    {
        public PushNotificationListener()
        {

        }
    }
}
