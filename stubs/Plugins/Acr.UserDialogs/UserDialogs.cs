// Stands in for Acr.UserDialogs: the text prompt the app asks for, shown as a dialog on the top activity and answered by the host.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Widget;

namespace Acr.UserDialogs
{
	public interface IUserDialogs
	{
		Task<PromptResult> PromptAsync(PromptConfig config);
	}

	public static class UserDialogs
	{
		static Func<Activity> topActivity;

		public static IUserDialogs Instance { get; } = new AlertUserDialogs();

		public static void Init(Func<Activity> topActivity) => UserDialogs.topActivity = topActivity;

		/// <summary>An alert dialog with a text field: OK answers Ok with the text, Cancel or back answers not Ok.</summary>
		sealed class AlertUserDialogs : IUserDialogs
		{
			public Task<PromptResult> PromptAsync(PromptConfig config)
			{
				var answer = new TaskCompletionSource<PromptResult>(TaskCreationOptions.RunContinuationsAsynchronously);
				// A missing Init throws only here, when a prompt is asked for. The library's own
				// Instance getter throws an ArgumentException as soon as it is read.
				var activity = topActivity?.Invoke() ?? throw new InvalidOperationException("UserDialogs.Init was not called");
				activity.RunOnUiThread(() =>
				{
					var input = new EditText(activity) { Text = config.Text, Hint = config.Placeholder };
					var dialog = new AlertDialog.Builder(activity)
						.SetTitle(config.Title)
						.SetMessage(config.Message)
						.SetView(input)
						.SetPositiveButton(config.OkText, (s, e) => answer.TrySetResult(new PromptResult(true, input.Text)))
						.SetNegativeButton(config.CancelText, (s, e) => answer.TrySetResult(new PromptResult(false, input.Text)))
						.Create();
					dialog.DismissEvent += (s, e) => answer.TrySetResult(new PromptResult(false, input.Text));
					dialog.Show();
				});
				return answer.Task;
			}
		}
	}

	public class PromptConfig
	{
		public string Title { get; set; }
		public string Message { get; set; }
		public string Placeholder { get; set; }
		public string Text { get; set; }
		public string OkText { get; set; } = "Ok";
		public string CancelText { get; set; } = "Cancel";

		public PromptConfig SetTitle(string title) { Title = title; return this; }
		public PromptConfig SetMessage(string message) { Message = message; return this; }
		public PromptConfig SetPlaceholder(string placeholder) { Placeholder = placeholder; return this; }
		public PromptConfig SetText(string text) { Text = text; return this; }
	}

	public class PromptResult
	{
		public PromptResult(bool ok, string text) { Ok = ok; Value = text; }
		public bool Ok { get; }
		public string Value { get; }
	}
}
