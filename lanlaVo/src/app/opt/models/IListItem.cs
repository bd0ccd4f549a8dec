/*
 * Item in a list, giving an id, the text to display and an icon name.
 */
namespace lanlaVo.cs.app.opt.models
{
    public interface IListItem
    {
        string Id { get; }
        string DisplayText { get; }
        string IconName { get; }
    }
}
