/*
 * Values are implicit, 0 to 5 in declared order, so reordering changes them.
 */
namespace lanlaVo.cs.enums.reservation
{
    public enum RecurrenceTypes
    {
        NO_RECURSION,
        BY_DATE,
        BY_DAY,
        BY_WEEKDAY,
        BY_MONTH,
        BY_YEAR        
    }
}
