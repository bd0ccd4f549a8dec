/*
 * Contract for fragments that expose a single integer, readable and replaceable.
 */
namespace lanlaVo.Droid.cs.app.opt.layouts.fragments
{
    public interface INumberFragment
    {
        int GetNumber();
        void SetNumber(int number);
    }
}
