/*
 * Serializes values of an interface type T polymorphically, writing each one as a two-element
 * array: the concrete class's simple name, then that class's own MessagePack form. The constructor
 * scans an assembly for non-abstract classes implementing T and builds a serializer for each one
 * whose name is in the allow map. It also registers PlugFigure unconditionally. Packing and
 * unpacking both look up this table by simple type name. Dictionary.Add throws if two registered
 * types share the same Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MsgPack;
using MsgPack.Serialization;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.IO {
    /// <summary>
    ///自定义MessagePack序列化类：用于序列化具有多态性的类
    ///继承自MessagePackSerializer<T>，需要重载PackToCore()和UnpackFromCore()
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class CompoundSerializer<T> : MessagePackSerializer<T> {
        private Dictionary<string, MessagePackSerializer> _serializers;
        /// <summary>
        /// Only the keys are consulted in this class; the category values are never read here.
        /// </summary>
        private Dictionary<string, string> _allowMap;// key:single name, val:category name

        public CompoundSerializer(SerializationContext context, Dictionary<string, string> allowMap, System.Reflection.Assembly assm) : base(context) {
            _serializers = new Dictionary<string, MessagePackSerializer>();
            _allowMap = allowMap;
            var tys = assm.GetTypes();
            // GetInterfaces().Contains(typeof(T)) only matches when T is an interface, so classes
            // derived from a base class T are not found.
            IEnumerable<Type> tyLs = tys.Where(t => t.IsAbstract == false && t.GetInterfaces().Contains(typeof(T)));
            foreach (var ty in tyLs) {
                string name = ty.Name;
                if (!_allowMap.ContainsKey(name)) {
                    continue;
                }
                // Attention: Only generate the serializer for allowed figure class
                MessagePackSerializer serializer = MessagePackSerializer.Get(ty, context);
                _serializers.Add(name, serializer);
            }

            // Added whether or not the allow map lists it, so plug figures can always be packed
            // and unpacked.
            Type plugTy = typeof(PlugFigure);
            MessagePackSerializer plugSerializer = MessagePackSerializer.Get(plugTy, context);
            _serializers.Add(plugTy.Name, plugSerializer);
        }

        protected override void PackToCore(Packer packer, T objectTree) {
            MessagePackSerializer subordinate; // 对象序列化器
            string name = objectTree.GetType().Name;
            // The lookup uses the runtime class's simple name, so an object whose class was
            // filtered out by the allow map fails here with a cannot-serialize error for T.
            if (!_serializers.TryGetValue(name, out subordinate)) {
                throw SerializationExceptions.NewTypeCannotSerialize(typeof(T));
            }
            // 序列化对象的名称
            packer.PackArrayHeader(2);
            packer.PackString(name);
            // 序列化对象的信息
            subordinate.PackTo(packer, objectTree);
        }

        protected override T UnpackFromCore(Unpacker unpacker) {
            MessagePackSerializer subordinate;
            string name;
            // ReadString consumes the name, and Read() then advances onto the payload so the
            // subordinate's UnpackFrom starts on it; if either returns false, the data ended
            // early.
            if (!unpacker.ReadString(out name) || !unpacker.Read()) {
                throw new System.Runtime.Serialization.SerializationException("UnpackFromCore() Error!");
            }
            if (!_serializers.TryGetValue(name, out subordinate)) {
                throw SerializationExceptions.NewTypeCannotDeserialize(typeof(T));
            }
            return (T)subordinate.UnpackFrom(unpacker);
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes a caller makes alter which
        /// names this serializer accepts.
        /// </summary>
        public Dictionary<string, MessagePackSerializer> GetSerializers {
            get {
                return _serializers;
            }
        }
    }
}
