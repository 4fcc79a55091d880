// Stand-in for MsgPack.Cli (not the real library): the untyped serializer interface, written from the
// calls this project makes (053 IO/CompoundSerializer.cs keeps serializers of several types under it).
namespace MsgPack.Serialization
{
    /// <summary>
    /// A serializer seen without its target type: writes an object as the next value of a packer
    /// and reads the value an unpacker is positioned on. MessagePackSerializer implements it.
    /// </summary>
    public interface IMessagePackSerializer
    {
        void PackTo(Packer packer, object objectTree);

        object UnpackFrom(Unpacker unpacker);
    }
}
