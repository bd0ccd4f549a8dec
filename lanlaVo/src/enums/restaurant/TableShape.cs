/*
 * Table shape codes numbered from 1, so 0 matches none.
 */
namespace lanlaVo.cs.enums.restaurant
{
    public enum TableShape
    {
        Rectangle = 1,
        Round = 2
    }
}
