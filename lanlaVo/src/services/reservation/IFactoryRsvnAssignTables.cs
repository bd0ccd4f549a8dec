/*
 * A distinct IFactoryVMWrapperService type with no members of its own.
 */
namespace lanlaVo.cs.services.reservation
{
    public interface IFactoryRsvnAssignTables : IFactoryVMWrapperService
    {
    }
}
