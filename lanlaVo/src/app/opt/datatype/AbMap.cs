/*
 * Named pair for any T, adding nothing to AbDataPair itself.
 */
namespace lanlaVo.cs.app.opt.datatype
{
    public class AbMap<T> : AbDataPair<T>
    {
        public AbMap(string name, T value)
            : base(name, value)
        {}
    }
}
