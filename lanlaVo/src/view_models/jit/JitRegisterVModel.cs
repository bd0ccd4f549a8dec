/*
 * A class deriving from EmptyViewModel, with an empty body of its own.
 */
using lanlaVo.cs.app.opt.view_models;

namespace lanlaVo.cs.view_models.jit
{
    public class JitRegisterVModel : EmptyViewModel
    {
    }
}
