/*
 * Plain int constants, not an enum, for the no-show rule.
 */
namespace lanlaVo.cs.enums.reservation
{
    public static class NoShowRule
    {
        public const int AUTO = 1;
        public const int MANUAL = 2;
    }
}
