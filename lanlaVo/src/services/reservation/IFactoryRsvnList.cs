/*
 * Adds nothing to IFactoryVMWrapperService; it only gives the service a separate type.
 */
namespace lanlaVo.cs.services.reservation
{
    public interface IFactoryRsvnList : IFactoryVMWrapperService
    {
    }
}
