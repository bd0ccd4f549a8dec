/*
 * Six-digit hex color per table state, with no leading #. Several colors, such as EmptyMoment and
 * NotEnoughTimeForRsvn, have no matching TableStatus member.
 */
namespace lanlaVo.cs.enums.restaurant
{
    public static class TableStatusColor
    {
        public const string Empty      = "267F12";
        public const string EmptyMoment = "9f7eb1";
        public const string Reserved   = "F5AF2B";
        public const string Cleaning   = "00CCFF";
        public const string CheckedIn  = "DF4949";
        public const string Blocked    = "555555";
        public const string NotEnoughTimeForRsvn = "611a61";
    }
}
