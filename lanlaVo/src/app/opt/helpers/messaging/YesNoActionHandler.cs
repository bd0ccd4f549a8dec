/*
 * Holds the callbacks run with the dialog when yes or no is chosen.
 */
using System;

namespace lanlaVo.cs.app.opt.helpers.messaging
{
    public abstract class YesNoActionHandler
    {
        public Action<OPTBaseDialog> OnYesChosen;
        public Action<OPTBaseDialog> OnNoChosen;
    }
}
