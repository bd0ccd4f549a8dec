/*
 * A menu entry whose id, name and order are set once through the constructor.
 */
namespace lanlaVo.cs.app.opt.ui.menu
{
    public class OPTMenuItem : OPTAbstractMenuItem
    {
        public OPTMenuItem(string id,string name,int order) {
            this.Id = id;
            this.Name = name;
            this.Order = order;
        }
    }
}
