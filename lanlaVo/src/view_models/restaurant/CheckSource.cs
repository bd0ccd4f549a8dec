/*
 * Where a check is made: default, or at the door.
 */
namespace lanlaVo.cs.view_models.restaurant
{
    public enum CheckSource
    {
        Default,
        AtTheDoor
    }
}
