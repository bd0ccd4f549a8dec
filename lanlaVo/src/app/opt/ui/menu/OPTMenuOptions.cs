/*
 * String keys for menu entries: screens, reservation screens, other features, and the logout and
 * settings actions, whose values start with action_.
 */
namespace lanlaVo.cs.app.opt.ui.menu
{
    public static class OPTMenuOptions
    {
        public const string DASHBOARD = "dashboard";
        public const string TABLE_STATUS = "table_status";

        /// <summary>
        /// Short constant names carry full words in their values, for example RSVN_LIST holds
        /// reservation_list.
        /// </summary>
        public const string RSVN_LIST = "reservation_list";
        public const string RSVN_ENQUIRY = "reservation_enquiry";
        public const string RSVN_CREATE = "reservation_create";
        
        public const string BENEFIT_LIST = "benefit_list";
        public const string CHAT = "chat";
        public const string JIT_DINING = "jit_dining";
        public const string CALL_HISTORY = "call_history";

        public const string ACTION_LOGOUT = "action_logout";
        public const string ACTION_SETTINGS = "action_settings";
    }
}
