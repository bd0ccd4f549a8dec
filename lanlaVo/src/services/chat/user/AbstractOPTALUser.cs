/*
 * Defines the chat user contract as a set of abstract profile properties. It adds a generic
 * subclass that carries an Item of type T. Two static helpers read and write a property of T by
 * name through reflection.
 */
using System;
using System.Reflection;

namespace lanlaVo.cs.services.chat.user
{
    public abstract class AbstractOPTALUser<T> : AbstractOPTALUser where T : class
    {
        public T Item { get; set; }

        public static object Get(T obj, string fieldName, object newValue)
        {
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            // The property is looked up on obj's runtime type. GetRuntimeProperty returns null for
            // an unknown name, so the GetValue call then throws a NullReferenceException.
            return obj.GetType().GetRuntimeProperty(fieldName).GetValue(obj);
        }

        public static void Set(T obj, string fieldName, object newValue)
        {
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            // Set looks the property up on typeof(T), not the runtime type. A property declared
            // only on a subclass of T is found by Get but not by Set, and an unknown name throws a
            // NullReferenceException.
            typeof(T).GetRuntimeProperty(fieldName).SetValue(obj, newValue);
        }
    }

    /// <summary>
    /// The profile members that every concrete chat user must implement.
    /// </summary>
    public abstract class AbstractOPTALUser
    {
        public abstract string Timezone { get; set; }

        public abstract string RoleName { get; set; }

        public abstract string RegistrationId { get; set; }

        public abstract short PrefContactAPI { get; set; }

        public abstract string Password { get; set; }

        public abstract string ImageLink { get; set; }

        public abstract bool EnableEncryption { get; set; }

        public abstract byte EmailVerified { get; set; }

        public abstract string Email { get; set; }

        public abstract short DeviceType { get; set; }

        public abstract string UserId { get; set; }

        public abstract string CountryCode { get; set; }

        public abstract string ContactNumber { get; set; }

        public abstract short AuthenticationTypeId { get; set; }

        public abstract string ApplicationId { get; set; }

        public abstract string AppVersionCode { get; set; }

        public abstract string AppModuleName { get; set; }

        public abstract string DisplayName { get; set; }

        public abstract short UserTypeId { get; set; }
    }
}
