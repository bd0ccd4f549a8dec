/*
 * Holds string-resource keys as constants for display-text lookups.
 */
namespace lanlaVo.cs.app.opt.utils
{
    /// <summary>
    /// Keys of the Strings resources.
    /// </summary>
    public static class DisplayTextConstants
    {
        /// <summary>
        /// NA points at the invalid-benefit status text.
        /// </summary>
        public const string NA = "benefit_status_invalid";
        public const string MSG_NO_PHONE_NUM = "msg_no_phone_num";
        public const string MSG_TABLE_NOT_ASSIGNED = "msg_table_not_assigned";
        public const string TITLE_SELECT_TABLE = "title_select_table";
    }
}
