/*
 * Packs a Color as its single 32-bit ARGB integer and rebuilds it from that integer, so alpha,
 * red, green and blue survive a MessagePack round trip.
 */
using System.Drawing;
using MsgPack.Serialization;

namespace WiringSystem.Presentor.IO
{
    public class ColorMsgSerializer : MessagePackSerializer<Color>
    {
        public ColorMsgSerializer(SerializationContext ownerContext) : base(ownerContext) { }

        protected override void PackToCore(MsgPack.Packer packer, Color objectTree) { packer.Pack(objectTree.ToArgb()); }
        protected override Color UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            int argb = unpacker.LastReadData.AsInt32();
            return Color.FromArgb(argb);
        }
    }
}
