namespace lanlaVo.cs.app.opt.models.ads
{
    public enum AdType
    {
        /// <summary>
        /// Only Image Resource
        /// </summary>
        IMG = 1
    }
}
