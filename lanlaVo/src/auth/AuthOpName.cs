/*
 * Holds dotted operation-name strings, one for reservation editing and one for benefit approval.
 */
namespace lanlaVo.cs.auth
{
    public class AuthOpName
    {
        // Reservation related
        public static readonly string
            RSVN_EDIT = "op.admin.reservation.manage.edit";

        public static readonly string 
            JIT_APPROVAL = "op.admin.jit.benefit.approval";
    }
}
