/*
 * A single decoded error: its ErrorType, the key it came from and its display message, all set by
 * the constructor and left writable.
 */
namespace lanlaVo.cs.app.opt.ui.handlers
{
    public class OPTError
    {
        #region properties
        public ErrorType TYPE { get; set; }
        public string NAME { get; set; }
        public string MSG { get; set; }
        #endregion

        #region constructor
        public OPTError(ErrorType type, string name, string msg)
        {
            TYPE = type;
            NAME = name;
            MSG = msg;
        }
        #endregion
    }
}
