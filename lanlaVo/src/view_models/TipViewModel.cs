/*
 * Keeps a subtotal and a generosity value and recomputes the tip through the injected calculation
 * whenever either one changes. Start seeds both values directly in their fields and runs one
 * calculation, so a tip is ready before the base start runs.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.services;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.utils;

namespace lanlaVo.cs.view_models
{
    public class TipViewModel : BaseViewModel
    {
        /// <summary>
        /// Injected calculation that turns the subtotal and generosity into a tip amount.
        /// </summary>
        private readonly ICalculation _calculation;

        /* SubTotal */

        private double _subTotal = 0;

        /* Generosity */

        private int _generosity = 0;

        /* Tip */

        private double _tip = 0;

        public TipViewModel(IMvxNavigationService navigationService, ICalculation calculation) : base(navigationService)
        {
            _calculation = calculation;
        }

        public override string GetName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Writes the backing fields rather than the properties, which avoids two extra
        /// recalculations and change notices. With 100 and 10, Tip becomes whatever TipAmount(100,
        /// 10) returns.
        /// </summary>
        public override void Start()
        {
            _subTotal = 100;
            _generosity = 10;
            Recalcuate();
            base.Start();
        }

        public double SubTotal
        {
            get
            {
                return _subTotal;
            }
            set
            {
                // The change notice goes out before Recalcuate, so listeners see SubTotal change
                // first and Tip after it.
                _subTotal = value;
                RaisePropertyChanged(() => SubTotal);
                Recalcuate();
            }
        }

        public int Generosity
        {
            get
            {
                return _generosity;
            }
            set
            {
                _generosity = value;
                RaisePropertyChanged(() => Generosity);
                Recalcuate();
            }
        }

        public double Tip
        {
            get
            {
                return _tip;
            }
            set
            {
                _tip = value;
                RaisePropertyChanged(() => Tip);
            }
        }

        /// <summary>
        /// Assigns through the Tip property so that bindings to Tip are notified.
        /// </summary>
        private void Recalcuate()
        {
            Tip = _calculation.TipAmount(SubTotal, Generosity);
        }
    }
}
