/*
 * Named string value; ToString on a null value gives an empty string.
 */
namespace lanlaVo.cs.app.opt.datatype
{
    public class OpString : AbDataPair<string>
    {
        public OpString(string key, string value) : base(key, value) { }
    }
}
