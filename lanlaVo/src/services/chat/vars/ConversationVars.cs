/*
 * String constants for chat conversation keys and labels. Values keep their own casing, from
 * camelCase to upper snake case, and some names differ from their values: ProductTopicId holds
 * topicId while TopicId holds TOPIC_ID.
 */
namespace lanlaVo.cs.services.chat.vars
{
    public static class ConversationVars
    {
        public const string UserProfileFrament = "userProfilefragment";
        public const string UserId = "userId";
        public const string TopicId = "TOPIC_ID";
        public const string TakeOrder = "takeOrder";
        public const string Success = "success";
        public const string SearchString = "searchString";
        public const string QuickConversationFragment = "QuickConversationFragment";
        public const string ProductTopicId = "topicId";
        public const string ProductImageUrl = "productImageUrl";
        public const string MessgaeInfoFragment = "messageInfoFagment";
        public const string GroupName = "groupName";
        public const string GroupId = "groupId";
        public const string ForwardMessage = "forwardMessage";
        public const string FirstTimeMtexterFriend = "firstTimeMTexterFriend";
        /// <summary>
        /// Display text rather than a key, ending in a space so an appended price follows it
        /// directly.
        /// </summary>
        public const string FinalPriceText = "Final agreed price ";
        public const string DisplayName = "displayName";
        public const string DefaultText = "defaultText";
        public const string ConversationId = "CONVERSATION_ID";
        public const string ConversationFragment = "ConversationFragment";
        public const string ContextBasedChat = "contextBasedChat";
        public const string ContactNumber = "contactNumber";
        public const string ContactId = "contactId";
        public const string Contact = "CONTACT";
        public const string ClientGroupId = "clientGroupId";
        /// <summary>
        /// Ends in a hyphen, so appending an id such as 42 gives group-42.
        /// </summary>
        public const string Group = "group-";
    }
}
