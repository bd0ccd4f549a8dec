/*
 * Declares an empty internal class whose only member is a parameterless constructor.
 */
namespace lanlaVo.Droid.cs.views
{
    class StringContent
    {
        public StringContent()
        {
        }
    }
}
