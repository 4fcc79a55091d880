/*
 * Deserializes the stored MessagePack bytes into a T each time Execute is called. It uses
 * map-based serialization, so members are matched by name rather than by position.
 */
using System.IO;
using MsgPack;
using MsgPack.Serialization;

namespace CircuitDesignPresentor.Util {
	public class UnpackThreadActionExecuter<T> : IThreadActionExecuter<T> where T: class {
		private byte[] _content;

		public UnpackThreadActionExecuter(byte[] content) {
			this._content = content;
		}
		public T Execute() {
			var ms = new MemoryStream(_content);
			ms.Position = 0;
			var ctxt = new SerializationContext { SerializationMethod = SerializationMethod.Map };
			MessagePackSerializer<T> serializer = MessagePackSerializer.Get<T>(ctxt);
			T dtObj = serializer.Unpack(ms);

			return dtObj;
		}
	}
}
