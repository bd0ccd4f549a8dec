/*
 * HTTP method used by INetworkAction: GET or POST.
 */
namespace lanlaVo.cs.services.utils
{
    public enum RequestType
    {
        GET,POST
    }
}
