/*
 * Stores a System.Drawing.Color in MessagePack as the single 32-bit ARGB integer from ToArgb and
 * rebuilds it with Color.FromArgb, so the channel values survive a round trip but a named colour
 * comes back as a plain ARGB colour.
 */
using MsgPack.Serialization;
using System.Drawing;

namespace CircuitDesignPresentor.IO {
    /// <summary>
    ///自定义.NET类MsgPack序列化器
    ///继承自MessagePackSerializer<T>基类
    ///重载了PackToCore()和UnpackFromCore()
    /// </summary>
    public class ColorMsgSerializer : MessagePackSerializer<Color> {
        public ColorMsgSerializer(SerializationContext ownerContext) : base(ownerContext) { }

        protected override void PackToCore(MsgPack.Packer packer, Color objectTree) {
            packer.Pack(objectTree.ToArgb());
        }

        protected override Color UnpackFromCore(MsgPack.Unpacker unpacker) {
            // Reads the value the unpacker is already positioned on instead of advancing, which
            // pairs with the single integer PackToCore writes.
            return Color.FromArgb(unpacker.LastReadData.AsInt32());
        }
    }
}
