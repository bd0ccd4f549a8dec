/*
 * An interface that adds no members of its own to IFactoryVMWrapperService.
 */
namespace lanlaVo.cs.services.restaurant
{
    public interface IFactoryCheckinTbStatus : IFactoryVMWrapperService
    {
    }
}
