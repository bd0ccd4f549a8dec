/*
 * Named value of any type; SetValue accepts every input, including null.
 */
namespace lanlaVo.cs.app.opt.datatype
{
    public class OptObj : AbDataPair<object>
    {
        public OptObj(string key, object value)
            : base(key, value)
        { }
    }
}
