using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.services.chat.enums
{
    /// <summary>
    /// Stored as uint; the numbers must stay stable.
    /// </summary>
    internal enum ChatAuthType : uint
    {
        Client = 0,

        /// <summary>
        /// Used when chat authentication needs to use Applozic platform
        /// </summary>
        Applozic = 1,

        /// <summary>
        /// Used when chat authentication needs to use Facebook
        /// </summary>
        Facebook = 2,
    }
}
