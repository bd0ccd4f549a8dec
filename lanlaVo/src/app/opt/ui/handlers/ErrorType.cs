/*
 * Error categories numbered from 1 to 5, so 0 means none.
 */
namespace lanlaVo.cs.app.opt.ui.handlers
{
    public enum ErrorType
    {
        EMPTY = 1,
        INVALID = 2,
        NOT_ENOUGH = 3,
        OPERATION_FAIL = 4,
        UNEXPECTED_ERROR = 5
    }
}
