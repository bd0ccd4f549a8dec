namespace lanlaVo.cs.app.opt.ui
{
    /// <summary>
    /// Toast durations passed to IMessageDisplay.showToast.
    /// </summary>
    public static class ToastLength
    {
        public const int Short = 0;
    }
}
