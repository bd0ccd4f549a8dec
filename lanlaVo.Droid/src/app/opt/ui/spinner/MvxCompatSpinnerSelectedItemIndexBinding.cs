/*
 * Binds a spinner's selected position two-way to an int view-model property under the name
 * SelectedItemIndex. Register adds the factory to the binding registry. SubscribeToEvents hooks
 * ItemSelected, and Dispose unhooks it only if it was hooked. _currentValue records the last index
 * seen from either side, so a selection set from the view model does not echo back as a value
 * change.
 */
using System;

using Android.Widget;

using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.Platform;

namespace lanlaVo.Droid.cs.app.opt.ui.spinner
{
    public class MvxCompatSpinnerSelectedItemIndexBinding 
        : MvxAndroidTargetBinding
    {
        /// <summary>
        /// Starts at 0, so an initial binding value of 0 and a first user selection at position 0
        /// are both treated as no change.
        /// </summary>
        private int _currentValue;
        private bool _subscribed;

        protected MvxCompatSpinner Spinner => (MvxCompatSpinner)Target;

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<MvxCompatSpinner>(
                "SelectedItemIndex",
                spinner => new MvxCompatSpinnerSelectedItemIndexBinding(spinner));
        }

        public MvxCompatSpinnerSelectedItemIndexBinding(MvxCompatSpinner spinner)
            : base(spinner)
        {
        }

        private void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = Spinner;
            if (spinner == null)
                return;

            var newValue = e.Position;
            if (newValue == _currentValue)
                return;

            _currentValue = newValue;
            FireValueChanged(newValue);
        }

        protected override void SetValueImpl(object target, object value)
        {
            var spinner = (MvxCompatSpinner)target;

            if (value == null)
            {
                MvxBindingTrace.Warning("Null values not permitted in spinner SelectedItemIndex binding currently");
                return;
            }

            // Compares the boxed value with the int; a value of another numeric type, such as a
            // long, is never equal here and goes on to conversion.
            if (value.Equals(_currentValue))
                return;

            var intVal = Convert.ToInt32(value);
            // Negative indices are logged and ignored, and the selection stays as it was.
            if (intVal < 0)
            {
                MvxBindingTrace.Trace(MvxTraceLevel.Warning, $"Index < 0 for spinner: {intVal}");
                return;
            }

            _currentValue = intVal;
            // Set before SetSelection, so the ItemSelected event this may raise finds an equal
            // value and is dropped.
            spinner.SetSelection(intVal);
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

        public override Type TargetType => typeof(int);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                var spinner = Spinner;
                if (spinner != null && _subscribed)
                {
                    spinner.ItemSelected -= SpinnerItemSelected;
                    _subscribed = false;
                }
            }
            base.Dispose(isDisposing);
        }
    }
}
