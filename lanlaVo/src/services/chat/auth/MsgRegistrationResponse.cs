/*
 * Plain property bag for a chat registration reply, derived from AbstractMsg. All its fields are
 * virtual strings except PricingPackage, which is a short. It has no behavior of its own.
 */
using lanlaVo.cs.services.chat.msg;

namespace lanlaVo.cs.services.chat.auth
{
    public class MsgRegistrationResponse : AbstractMsg
    {
        public virtual string BrokerURL { get; set; }

        public virtual string ContactNumber { get; set; }

        public virtual string CurrentTimeStamp { get; set; }

        public virtual string DeviceKey { get; set; }

        public virtual string EncryptionKey { get; set; }

        public virtual string ImageLink { get; set; }

        public virtual string LastSyncTime { get; set; }

        public virtual string Message { get; set; }

        public virtual short PricingPackage { get; set; }

        public virtual string StatusMessage { get; set; }

        public virtual string UserKey { get; set; }
    }
}
