/*
 * Implements the MvvmCross IMvxTrace interface with its three Trace overloads: a plain message, a
 * lazily built message, and a format string with arguments.
 */
using System;
using MvvmCross.Platform.Platform;
using System.Diagnostics;

namespace lanlaVo.cs.app.utils
{
    public class OPTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
            }
            catch (FormatException)
            {
                Trace(MvxTraceLevel.Warning, tag, "Exception during trace of {0} {1} {2}", level, message);
            }
        }
    }
}
