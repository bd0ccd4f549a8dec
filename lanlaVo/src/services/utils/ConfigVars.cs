/*
 * Keys into the configuration store. OPTDateTime reads the literal "timezone", so TIMEZONE's value
 * must stay timezone for the two to match.
 */
namespace lanlaVo.cs.services.utils
{
    public static class ConfigVars
    {
        public const string TIMEZONE = "timezone";
        public const string CORPORATE_ID = "corporate_id";
        public const string DEFAULT_AREA_CODE = "default_area_code";
        public const string RESERVATION_GUEST_LIMIT = "reservation_guest_limit";
        public const string RESERVATION_CHILD_LIMIT = "reservation_child_limit";
        public const string TABLE_CLEANUP_PERIOD = "table_cleanup_period";

        /// <summary>
        /// Each is the number of seconds after which a reservation counts as late or as a no-show.
        /// </summary>
        public const string RESERVATION_EXCEED_SECONDS_TO_LATE = "reservation_exceed_seconds_to_late";
        public const string RESERVATION_EXCEED_SECONDS_TO_NOSHOW = "reservation_exceed_seconds_to_noshow";

        /// <summary>
        /// Some values differ from their constant names, for example RESTAURANT_IMG_URL holds
        /// restaurant_url and DEFAULT_SALUTATION_ID holds default_salutation.
        /// </summary>
        public const string RESTAURANT_IMG_URL = "restaurant_url";
        public const string RESTAURANT_NAME = "restaurant_name";
        public const string NAME_DISPLAY_PATTERN = "name_display_pattern";
        public const string IS_PRIMARY_TEL_MANDATORY = "is_primary_tel_mandatory";

        public const string DEFAULT_SALUTATION_ID = "default_salutation";

        public const string GUEST_NAME_SEARCH_ENABLED = "guest_name_search_enabled";

        public const string CONF_NOSHOW_DETERMINATION_RULE = "noshow_determination_rule";
        public const string CONF_DISPLAY_MEMBER_NUMBER_FIELD = "display_member_num_field";

        /// <summary>
        /// Keys for the tables, salutation and preference maps, which the decoding services take as
        /// JSON.
        /// </summary>
        public const string TABLES_LIST = "tables_list";
        public const string CONF_SALUTATION_MAP = "salutation_map";
        public const string CONF_PREFERENCES_MAP = "preferences_map";

            
        public const string CONF_JIT_ENABLED = "jit_enabled";
        public const string CONF_JIT_ACTIVATED = "jit_activated";

        public const string CONF_CHAT_ENABLED = "chat_enabled";
    }
}
