/*
 * An empty base type; MsgRegistrationResponse derives from it.
 */
namespace lanlaVo.cs.services.chat.msg
{
	public abstract class AbstractMsg
	{
	}
}
