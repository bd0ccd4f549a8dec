/*
 * Derives a class from CrossConnectivity whose only member is an empty constructor.
 */
using Plugin.Connectivity;

namespace lanlaVo.cs.network
{
    public class OPTConnectivity : CrossConnectivity
    {
        public OPTConnectivity()
        {

        }

    }
}
