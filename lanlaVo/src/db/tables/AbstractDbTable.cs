/*
 * Empty base class for SQLite table models such as DbFConfig.
 */
namespace lanlaVo.cs.db.tables
{
    public abstract class AbstractDbTable
    {
    }
}
