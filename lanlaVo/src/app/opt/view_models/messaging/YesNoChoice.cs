/*
 * Answer picked in a yes/no dialog.
 */
namespace lanlaVo.cs.app.opt.view_models.messaging
{
    public enum YesNoChoice
    {
        Yes, No
    }
}
