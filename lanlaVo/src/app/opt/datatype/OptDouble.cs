/*
 * Named double value; SetValue ignores an int, since unboxing needs exactly double.
 */
namespace lanlaVo.cs.app.opt.datatype
{
    public class OptDouble : AbDataPair<double>
    {
        public OptDouble (string key, double value) : base(key, value) { }
    }
}
