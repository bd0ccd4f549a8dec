/*
 * Named bool value; SetValue ignores anything that is not a bool.
 */
namespace lanlaVo.cs.app.opt.datatype
{
    public class OptBool : AbDataPair<bool>
    {
        public OptBool(string key, bool value) : base(key, value) { }
    }
}
