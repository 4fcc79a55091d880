/*
 * Declares a contract that produces NetMessage objects through Create and Reverse.
 */
using NetDataAccess;

namespace NetDataPkg
{
    public interface INetMessageCreator
    {
        NetMessage Create();
        NetMessage Reverse();
    }
}
