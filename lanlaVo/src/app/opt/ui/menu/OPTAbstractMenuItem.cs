/*
 * Id, name and sort order shared by menu categories and menu items.
 */
namespace lanlaVo.cs.app.opt.ui.menu
{
    public abstract class OPTAbstractMenuItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Order { get; set; } = 0;
    }
}
