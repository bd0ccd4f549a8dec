/*
 * ChatFrontPageVModel derives from EmptyViewModel and adds or overrides no member.
 */
using lanlaVo.cs.app.opt.view_models;

namespace lanlaVo.cs.view_models.chat
{
    public class ChatFrontPageVModel : EmptyViewModel
    {
    }
}
