// The core set up as the app's Setup sets it up (CoreApp.Initialize, then the platform's parts), with the phone's parts replaced by a recorder the tests read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using lanlaVo.cs.app;
using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.messaging;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.app.utils.localization;
using lanlaVo.cs.db;
using lanlaVo.cs.db.connection;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.network.cookie;
using lanlaVo.cs.services.utils;
using lanlaVo.server;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Localization;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using SQLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace lanlaVo.Tests
{
	/// <summary>
	/// Process-wide, as the environment is: the app's data folder under a new HOME, and the
	/// replacement server on a free loopback port, where LANLAVO_SERVER sends the phone's network.
	/// </summary>
	public static class Env
	{
		public static readonly State State;

		static Env()
		{
			var home = Directory.CreateTempSubdirectory("lanlavo").FullName;
			Environment.SetEnvironmentVariable("HOME", home);
			Directory.CreateDirectory(Path.Combine(home, "Documents"));
			var app = Server.Build(new[] { "--urls", "http://127.0.0.1:0" });
			app.StartAsync().Wait();
			Environment.SetEnvironmentVariable("LANLAVO_SERVER", app.Urls.First());
			State = app.Services.GetRequiredService<State>();
		}

		/// <summary>Waits for a callback the app runs later (its requests are async void).</summary>
		public static T Wait<T>(this TaskCompletionSource<T> done)
		{
			Assert.True(done.Task.Wait(TimeSpan.FromSeconds(20)), "no answer in time");
			return done.Task.Result;
		}

		public static void Until(Func<bool> happened)
		{
			for (int i = 0; i < 200 && !happened(); i++)
				Thread.Sleep(50);
			Assert.True(happened(), "did not happen in time");
		}
	}

	/// <summary>
	/// A test of the core. It shares the process with the app the job tests boot (whose Setup runs
	/// once), so the container is put back as it was when the test ends.
	/// </summary>
	public abstract class CoreTest : IDisposable
	{
		static readonly FieldInfo resolvers = typeof(Mvx).GetField("_resolvers", BindingFlags.NonPublic | BindingFlags.Static);
		readonly Dictionary<Type, Func<object>> saved = new Dictionary<Type, Func<object>>((Dictionary<Type, Func<object>>)resolvers.GetValue(null));
		readonly Action<Action> dispatch = MvxMainThread.Dispatch;
		protected readonly Core core = Core.Start();

		public void Dispose()
		{
			var now = (Dictionary<Type, Func<object>>)resolvers.GetValue(null);
			now.Clear();
			foreach (var pair in saved)
				now[pair.Key] = pair.Value;
			MvxMainThread.Dispatch = dispatch;
		}
	}

	/// <summary>
	/// In place of the phone's parts: what is shown and answered: screens opened, dialogs, pages closed, restarts; the
	/// yes/no dialogs are answered with Answer, prompts with Prompt.
	/// </summary>
	public class Core : AbstractCommonActions, IMvxViewPresenter, IMessageDisplay, IFactoryYesNoListMsgItemViewModel, IUserDialogs
	{
		public readonly List<MvxViewModelRequest> Shown = new List<MvxViewModelRequest>();
		public readonly List<string> Dialogs = new List<string>();
		public int Closed, Restarts;
		public OPTBaseDialog Open;
		public YesNoChoice Answer = YesNoChoice.Yes;
		public string Prompt;

		/// <summary>A fresh container and data: CoreApp's registrations, then these parts.</summary>
		public static Core Start()
		{
			_ = Env.State;
			MvxMainThread.Dispatch = null;
			new CoreApp().Initialize();
			var core = new Core();
			Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher());
			Mvx.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
			Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
			Mvx.RegisterSingleton<IMvxTextProvider>(new OPTResxTextProvider(new List<Type> { typeof(lanlaVo.resources.Strings) }));
			Mvx.RegisterSingleton<AbstractDbConn>(new Db());
			Mvx.RegisterSingleton<IConfigManager>(new Config());
			Mvx.RegisterSingleton<AbstractCommonActions>(core);
			Mvx.RegisterSingleton<IMvxViewPresenter>(core);
			Mvx.RegisterSingleton<IMessageDisplay>(core);
			Mvx.RegisterSingleton<IFactoryYesNoViewModel>(core);
			Mvx.RegisterSingleton<IFactoryYesNoListMsgItemViewModel>(core);
			Mvx.RegisterSingleton<IUserDialogs>(core);
			Mvx.RegisterType<AbstractOptionsListVModel, Options>();
			Mvx.RegisterType<AbstractErrorHandler, Errors>();
			Mvx.RegisterType<AbstractErrorItem, ErrorItem>();
			Mvx.RegisterType<IErrorCreator, ErrorCreator>();
			DbHelper.GetConn().DeleteAll<DbFConfig>();
			CookieStore.ClearCookies();
			return core;
		}

		public T Last<T>() where T : class => Shown.Select(r => (r as MvxViewModelInstanceRequest)?.ViewModelInstance as T).LastOrDefault(v => v != null);

		public override string GetDeviceType() => "android";
		public override void CloseCurrentPage() => Closed++;
		public override string GetVersionName() => "1.2.3";
		public override string GetVersionNumber() => "1.2.3";
		public override string GetVersionString() => "1.2.3";
		public override void RestartApp() => Restarts++;
		public override int[] GetDimension() => new[] { 720, 1280 };
		public override string GetPackageName() => "lanlavo.test";
		protected override string GetPrivateDeviceId() => "device";

		public void Show(MvxViewModelRequest request) => Shown.Add(request);
		public void ChangePresentation(MvxPresentationHint hint) { }
		public void Close(IMvxViewModel viewModel) { }

		public void showToast(string message, int duration = 0) => Dialogs.Add(message);
		public OPTBaseDialog ShowYesNoActionDialog(string title, string message, YesNoActionHandler handler) => null;
		public OPTBaseDialog ShowErrorDialog(string title, string message, int duration = 0, ActionsHandler handler = null) => Dialog(title + ": " + message);
		public OPTBaseDialog ShowSuccessDialog(string title, string message, int duration, ActionsHandler handler, bool cancelable = true) => Dialog(title + ": " + message);
		public ToastFrameVModel ShowToastAsFrame(BaseViewModel source, string title, string message, int? badge_count, ToastFrameVModel.ItemClickAction action = null, ToastFrameVModel.CloseClickAction close_action = null) => null;

		OPTBaseDialog Dialog(string text)
		{
			Dialogs.Add(text);
			return Open = new Box();
		}

		/// <summary>A dialog; requestClose is the user closing it.</summary>
		class Box : OPTBaseDialog
		{
			public override void requestClose() => DialogCloseHandler?.Invoke(this, null);
			public override void dismiss() { }
			public override OPTBaseDialog show(string tag, int duration_to_close, Action<OPTBaseDialog, OPTAction, string> callback, bool cancelable) => this;
		}

		public IMvxViewModel ViewModel { get; set; }
		public void ShowLoading() { }
		public void HideLoading() { }

		public void Show(YesNoDialogVModel view_model, Action<string, YesNoDialogVModel, YesNoChoice> callback_handler)
		{
			Dialogs.Add(view_model.Message);
			var dialog = Dialogs.Count - 1;
			view_model.RequestClose = () => Dialogs[dialog] += " (closed)";
			callback_handler(view_model.Name, view_model, Answer);
		}

		public void Show(YesNoListMsgDialogVModel view_model, Action<string, YesNoDialogVModel, YesNoChoice> callback_handler) => Show((YesNoDialogVModel)view_model, callback_handler);

		public Task<PromptResult> PromptAsync(PromptConfig config)
		{
			Dialogs.Add(config.Text);
			return Task.FromResult(new PromptResult(Prompt != null, Prompt));
		}
	}

	public class Db : DbConn
	{
		public Db() : base(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DB_PATH), SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create) { }
	}

	public class Config : IConfigManager { }
	public class Options : AbstractOptionsListVModel { }
	public class ErrorCreator : IErrorCreator { }

	/// <summary>Errors no field shows, so they go to the error dialog.</summary>
	public class Errors : AbstractErrorHandler { }

	public class ErrorItem : AbstractErrorItem
	{
		public override bool HasTargetCreated => false;
		public override void remove() { }
		public override bool show() => false;
	}
}
