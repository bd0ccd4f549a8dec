/*
 * Base for platform chat services. It maps a restaurant to its chat user id and leaves launching,
 * logout and push handling as empty virtual methods for subclasses to override.
 * GetApplozicDeviceKey is the only member a subclass must supply.
 */
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.view_models.restaurant;
using System;

namespace lanlaVo.cs.services.chat
{
    public abstract class AbstractChatService
    {
        public string GetUserIdOnRestaurant(Restaurant restaurant)
        {
            // A null restaurant gives an empty string, so callers can test the result with
            // string.IsNullOrEmpty instead of catching a null dereference.
            if (restaurant == null)
            {
                return string.Empty;
            }
            return restaurant.ApplozicUid;
        }

        public abstract string GetApplozicDeviceKey();

        public virtual void LaunchChatList(MvxViewModel vm, Object sender)
        {

        }

        public virtual void LaunchNormalChatWithUser(string user_id, MvxBundle configs)
        {

        }

        public virtual void LaunchContextualChatWithUser()
        {

        }

        public virtual void Logout(Action CompletionHandler)
        {

        }

        public virtual void ProcessChatPushNotification()
        {

        }
    }
}
