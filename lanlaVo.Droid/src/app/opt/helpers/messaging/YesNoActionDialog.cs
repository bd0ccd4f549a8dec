/*
 * Yes/no dialog whose show hands the title and message to the inherited fragment and displays it
 * under the given tag.
 */
using System;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Graphics.Drawables;

using static Android.Views.View;
using static Android.Views.ViewGroup;

using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;

using Android.Support.V4.App;

using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.app.opt.view_models.messaging;


using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.helpers.messaging;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
	public class YesNoActionDialog: AbstractDialog
	{
		/// <summary>
		/// The callback is stored as the event listener before the fragment is shown, so any
		/// response arriving after Show finds it set.
		/// </summary>
		public override OPTBaseDialog show(Android.Support.V4.App.FragmentManager fm, string tag, int duration_to_close, Action<OPTBaseDialog, OPTAction, string> callback)
		{
			EvtListener = callback;

			fragment.Title = TITLE;
			fragment.Msg = MESSAGE;

			fragment.Show(fm, tag);

			return this;
		}
	}
}
