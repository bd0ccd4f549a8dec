// Stands in for the Firebase messaging and instance id bindings (Firebase.Messaging, Firebase.Iid): topics subscribed, the device token, and the app's services called as pushes and token changes arrive.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.Res;

namespace Firebase.Messaging
{
	public class FirebaseMessaging : Java.Lang.Object
	{
		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

		/// <summary>The topics this device is subscribed to.</summary>
		public ISet<string> Topics { get; } = new HashSet<string>();

		public void SubscribeToTopic(string topic) => Topics.Add(topic);
		public void UnsubscribeFromTopic(string topic) => Topics.Remove(topic);
	}

	public class RemoteMessage : Java.Lang.Object
	{
		public RemoteMessage(string from, IDictionary<string, string> data) { From = from; Data = data; }
		public string From { get; }
		public IDictionary<string, string> Data { get; }
	}

	public class FirebaseMessagingService : Service
	{
		public virtual void OnMessageReceived(RemoteMessage message) { }

		/// <summary>A push arrives: each messaging service of the app receives it.</summary>
		public static void Deliver(RemoteMessage message) => Services.Each<FirebaseMessagingService>(s => s.OnMessageReceived(message));
	}

	/// <summary>Makes each service of one kind that the app declares (its classes deriving from it) and runs it.</summary>
	static class Services
	{
		internal static void Each<T>(Action<T> run) where T : Service
		{
			foreach (var t in ResourceTable.App.GetTypes().Where(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract))
				run((T)Activator.CreateInstance(t, true));
		}
	}
}

namespace Firebase.Iid
{
	public class FirebaseInstanceId : Java.Lang.Object
	{
		public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

		/// <summary>The device's token; null until one is issued.</summary>
		public string Token { get; private set; }

		/// <summary>A token is issued or changed: each instance id service of the app hears it.</summary>
		public void Refresh(string token)
		{
			Token = token;
			Firebase.Messaging.Services.Each<FirebaseInstanceIdService>(s => s.OnTokenRefresh());
		}
	}

	public class FirebaseInstanceIdService : Service
	{
		public virtual void OnTokenRefresh() { }
	}
}
