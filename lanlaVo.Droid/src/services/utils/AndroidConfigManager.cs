using lanlaVo.cs.services.utils;

namespace lanlaVo.Droid.cs.services.utils
{
    /// <summary>
    /// The configuration store needs nothing of Android beyond what the core keeps.
    /// </summary>
    public class AndroidConfigManager : IConfigManager
    {
    }
}
