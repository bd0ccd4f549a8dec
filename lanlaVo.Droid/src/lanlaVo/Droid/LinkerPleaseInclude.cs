/*
 * Mentions the constructors, properties and events of Android widgets, MvvmCross types and app
 * view models so that each member has a static reference in compiled code. This lets the Xamarin
 * linker keep members that are otherwise reached only by reflection or data binding. The methods
 * share no state and need no call order. Their results are thrown away, since most of them only
 * assign to their own parameter.
 */
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using System;

namespace lanlaVo.Droid
{
	public class LinkerPleaseInclude
	{
		public void Include (MvvmCross.Platform.IoC.MvxPropertyInjector   injector)
		{
			injector = new MvvmCross.Platform.IoC.MvxPropertyInjector ();
		}

		public void Include (MvvmCross.Platform.Exceptions.MvxIoCResolveException exception)
		{
			exception = new MvvmCross.Platform.Exceptions.MvxIoCResolveException ();
		}

		public void Include (lanlaVo.cs.view_models.PreloadVModel preload)
		{
			// Resolves the navigation service from the MvvmCross container at call time, so
			// IMvxNavigationService must be registered there before this runs.
			preload = new lanlaVo.cs.view_models.PreloadVModel (MvvmCross.Platform.Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService> ());
		}

		public void Include (lanlaVo.cs.view_models.person.CallerInfoVModel vm)
		{
			vm = new lanlaVo.cs.view_models.person.CallerInfoVModel (MvvmCross.Platform.Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService> ());
		}

		public void Include (lanlaVo.cs.view_models.person.CallerInfoWrapperVModel vm)
		{
			vm = new lanlaVo.cs.view_models.person.CallerInfoWrapperVModel (MvvmCross.Platform.Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService> ());
		}

		public void Include (Android.Widget.Button button)
		{
			// Reading and writing Enabled references both the getter and the setter of the
			// property.
			button.Enabled = !button.Enabled;
		}

		public void Include (lanlaVo.cs.view_models.auth.SignUpVModel vm)
		{
			vm = new lanlaVo.cs.view_models.auth.SignUpVModel ();
		}

		public void Include (lanlaVo.cs.view_models.auth.SignUpFormPartBaseVModel vm)
		{
			vm = new lanlaVo.cs.view_models.auth.SignUpFormPartBaseVModel ();
		}

		public void Include (Android.Widget.Switch @switch)
		{
			// Subscribing references the CheckedChange event, and the handler references both the
			// getter and the setter of Checked.
			@switch.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => @switch.Checked = !@switch.Checked;
		}

		/// <summary>
		/// The parameter type alone forms the reference to LayoutInflater, so the body is empty.
		/// </summary>
		public void Include (Android.Views.LayoutInflater inflater)
		{
		}

		public void Include (lanlaVo.cs.view_models.auth.SignUpFormPeriodVModel vm)
		{
			vm = new lanlaVo.cs.view_models.auth.SignUpFormPeriodVModel ();
		}

		public void Include (Android.Widget.TextView text)
		{
			// The null-coalescing leaves Text and Hint unchanged while still touching the getter
			// and the setter of each.
			text.AfterTextChanged += (object sender, Android.Text.AfterTextChangedEventArgs args) => text.Text = text.Text ?? "";
			text.Hint = text.Hint ?? "";
		}

		public void Include (lanlaVo.Droid.cs.views_fragments.restaurant.tables.TableAutoCompleteInput input)
		{
			// Uses the application context because no activity is at hand; only the constructor
			// reference matters here.
			input = new Droid.cs.views_fragments.restaurant.tables.TableAutoCompleteInput (Android.App.Application.Context);
		}

		public void Include (TextInputEditText input)
		{
			input = new TextInputEditText (Android.App.Application.Context);
			input.Text = "";
		}

		public void Include (TextInputLayout layout)
		{
			layout = new TextInputLayout (Android.App.Application.Context);
		}

		public void Include (System.ConsoleColor color)
		{
			System.Console.Write ("");
			System.Console.WriteLine ("");
			// The read stores the old colour only in the parameter, and each later assignment
			// references the setter again, leaving the colour at DarkGray.
			color = System.Console.ForegroundColor;
			System.Console.ForegroundColor = System.ConsoleColor.Red;
			System.Console.ForegroundColor = System.ConsoleColor.Yellow;
			System.Console.ForegroundColor = System.ConsoleColor.Magenta;
			System.Console.ForegroundColor = System.ConsoleColor.White;
			System.Console.ForegroundColor = System.ConsoleColor.Gray;
			System.Console.ForegroundColor = System.ConsoleColor.DarkGray;
		}

		public void Include (Android.Widget.RadioButton radioButton)
		{
			radioButton.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => radioButton.Checked = !radioButton.Checked;
		}

		public void Include (Android.Widget.RadioGroup group)
		{
			// Writing CheckedRadioButtonId into Id references both members together with the
			// event.
			group.CheckedChange += (object sender, RadioGroup.CheckedChangeEventArgs args) => group.Id = group.CheckedRadioButtonId;
		}

		public void Include (MvvmCross.Binding.Droid.Views.MvxRadioGroup group)
		{
			// Does the same for the MvvmCross radio group, whose CheckedChange event uses the
			// Android RadioGroup event args.
			group.CheckedChange += (object sender, RadioGroup.CheckedChangeEventArgs args) => group.Id = group.CheckedRadioButtonId;
		}
	}
}
