/*
 * Launcher splash screen that starts Mobile Center analytics and crash reporting and captures
 * notification data from the launch intent. OnCreate keeps the intent extras only when their
 * "tom_type" value is "tom_lite_notification". TriggerFirstNavigate later turns those extras into
 * notification data through the resolved INotificationService, then either hands the data to the
 * service right away or parks it in PreloadVModel.DataToProcess.
 */
using Android.App;
using Android.OS;

using MvvmCross.Droid.Views;

using Microsoft.Azure.Mobile;
using Microsoft.Azure.Mobile.Analytics;
using Microsoft.Azure.Mobile.Crashes;

using lanlaVo.cs.app.opt.services;

using lanlaVo.cs.view_models;

namespace lanlaVo.Droid.cs
{
	[Android.App.Activity(Theme = "@style/DefaultTheme.NoActionBar", MainLauncher = true, NoHistory = true)]
	public class SplashScreenActivity : MvxSplashScreenActivity
	{
		public SplashScreenActivity()
			: base(Resource.Layout.SplashScreen)
		{
		}

		private Bundle init_data = null;

		protected override void OnCreate(Bundle bundle)
		{
			// Called before base.OnCreate so reporting is already active while MvvmCross setup
			// runs.
			MobileCenter.Start("YOUR_MOBILE_CENTER_APP_SECRET", typeof(Analytics), typeof(Crashes));
			base.OnCreate(bundle);

			if (Intent != null && Intent.Extras != null)
			{
				// A missing key yields the empty default, so the Equals call below never runs on
				// null.
				var notificationType = Intent.Extras.GetString("tom_type", string.Empty);

				if (notificationType.Equals("tom_lite_notification"))
				{
					init_data = Intent.Extras;
				}
			}
		}

		public override void InitializationComplete()
		{
			base.InitializationComplete();
		}

		protected override void OnStart()
		{
			base.OnStart();
		}

		protected override void OnPause()
		{
			base.OnPause();
		}

		protected override void OnResume()
		{
			base.OnResume();
		}

		protected override void TriggerFirstNavigate()
		{
			if (init_data != null)
			{
				// do not want life cycle error when user touch notification to start app

				var service = MvvmCross.Platform.Mvx.Resolve<INotificationService>();
				var data = service.ProcessData(init_data);

				try
				{
					if (PreloadVModel.HasPreloaded)
					{
						// workaround: handle notification activity resumed before MenuFragment started and caused error
						bool handle_notification = service.HandleNotificationResult(data);
						// Returning skips base.TriggerFirstNavigate, so the default first screen
						// is not opened when the service reports that it handled the notification.
						if (handle_notification) return;
					}
					else
					{
						PreloadVModel.DataToProcess = data;
					}

				}
				catch (System.Exception e)
				{
					// On any failure the data is still parked for later processing rather than
					// dropped.
					PreloadVModel.DataToProcess = data;
					System.Console.WriteLine("dsgsgsd  g" + e.Message);
				}


			}
			base.TriggerFirstNavigate();
		}
	}
}
