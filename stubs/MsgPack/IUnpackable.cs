// Stand-in for MsgPack.Cli (not the real library): IUnpackable, for types that read their own fields, written from the calls this project makes.
namespace MsgPack
{
    /// <summary>
    /// A type that reads itself: UnpackFromMessage is called with the unpacker positioned on
    /// the array header of the object (ItemsCount is its length); the implementation reads
    /// the items in order. Such types are written as arrays ordered by MessagePackMember id.
    /// </summary>
    public interface IUnpackable
    {
        void UnpackFromMessage(Unpacker unpacker);
    }
}
