/*
 * Adds no members to IFactoryVMWrapperService; it only gives the service a distinct type.
 */
namespace lanlaVo.cs.services.reservation
{
    public interface IFactoryMakeRsvnAssignTables : IFactoryVMWrapperService
    {
    }
}
