/*
 * Untyped contract for a named value, read and written as object.
 */
namespace lanlaVo.cs.app.opt.datatype
{
    public interface IDataPair
    {
        string GetName();
        object GetValue();
        void SetValue(object value);
    }
}
