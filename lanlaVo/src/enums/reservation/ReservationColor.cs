/*
 * Six-digit hex color per reservation state, with no leading #. Letter case is mixed, so comparing
 * values as plain strings is case-sensitive. CheckedOut shares 00CCFF with
 * TableStatusColor.Cleaning.
 */
namespace lanlaVo.cs.enums.reservation
{
    public static class ReservationColor
    {
        public const string Waiting      = "80919d";
        public const string Unknown      = "aead8c";
        public const string Confirmed    = "038AE8";
        public const string Reserved     = "48507D";
        public const string CheckedIn    = "FF0000";
        public const string CheckedOut   = "00CCFF";
        public const string ExceedTime   = "ff66cc";
        public const string NoShow       = "ccba20";
        public const string Show         = "734484";
        public const string Canceled     = "666666";
        public const string Pending      = "A9502F";
        public const string Tentative    = "F4B466";
    }
}
