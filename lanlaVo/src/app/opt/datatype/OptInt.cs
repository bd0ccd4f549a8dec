/*
 * Named int value; SetValue ignores any other type, including long.
 */
namespace lanlaVo.cs.app.opt.datatype
{
    public class OptInt : AbDataPair<int>
    {
        public OptInt(string key, int value) : base(key, value) { }
    }
}
