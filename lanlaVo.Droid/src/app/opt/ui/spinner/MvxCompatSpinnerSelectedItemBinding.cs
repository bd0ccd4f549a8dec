/*
 * Keeps a spinner's selection and a view-model value in step both ways. Register ties this binding
 * to the "SelectedItem" name; SubscribeToEvents hooks ItemSelected, which pushes the adapter's
 * item at the chosen position to the source through FireValueChanged. SetValueImpl goes the other
 * way and moves the spinner to the value's position. Both directions record the value in
 * _currentValue, so a value equal to it, or null, is dropped. Dispose unhooks the handler only
 * when it was hooked.
 */
using System;

using Android.Widget;

using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;

namespace lanlaVo.Droid.cs.app.opt.ui.spinner
{
    /// <summary>
    /// Two-way "SelectedItem" binding for MvxCompatSpinner: the item of the adapter at the selected
    /// position, added to the registry by Register.
    /// </summary>
    public class MvxCompatSpinnerSelectedItemBinding
        : MvxAndroidTargetBinding
    {
        /// <summary>
        /// The last value that passed either way; only non-null values are stored here.
        /// </summary>
        private object _currentValue;
        /// <summary>
        /// Set only after the handler is added, so Dispose removes ItemSelected only when it was
        /// actually added.
        /// </summary>
        private bool _subscribed;

        protected MvxCompatSpinner Spinner => (MvxCompatSpinner)Target;

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<MvxCompatSpinner>(
                "SelectedItem",
                spinner => new MvxCompatSpinnerSelectedItemBinding(spinner));
        }

        public MvxCompatSpinnerSelectedItemBinding(MvxCompatSpinner spinner)
            : base(spinner)
        {
        }

        private void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var newValue = Spinner?.Adapter.GetRawItem(e.Position);
            // Skips the ItemSelected raised by SetSelection in SetValueImpl, so the update does
            // not loop back.
            if (newValue == null || newValue.Equals(_currentValue))
                return;

            _currentValue = newValue;
            FireValueChanged(newValue);
        }

        protected override void SetValueImpl(object target, object value)
        {
            var spinner = (MvxCompatSpinner)target;
            if (value == null || value.Equals(_currentValue))
                return;

            var index = spinner.Adapter.GetPosition(value);
            // A value not in the adapter gives a negative position; the spinner stays where it is
            // and _currentValue keeps its old value.
            if (index < 0)
            {
                MvxBindingTrace.Warning("Value not found for spinner " + value);
                return;
            }

            _currentValue = value;
            spinner.SetSelection(index);
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            var spinner = Spinner;
            if (spinner == null)
                return;

            spinner.ItemSelected += SpinnerItemSelected;
            _subscribed = true;
        }

        public override Type TargetType => typeof(object);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && Spinner != null && _subscribed)
            {
                Spinner.ItemSelected -= SpinnerItemSelected;
                _subscribed = false;
            }
            base.Dispose(isDisposing);
        }
    }
}
