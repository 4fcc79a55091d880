/*
 * Serializes values declared as an interface type by writing a two-element array: the concrete
 * type's short name, then that type's own MessagePack form. Reading looks the name up to pick the
 * serializer. The constructor scans the assembly holding CadControl for non-abstract types
 * implementing T and keeps a serializer only for names present in the allow map, so the map
 * decides which concrete types can pass in either direction. The resulting name-to-serializer
 * table is exposed so it can be merged into another serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MsgPack;
using MsgPack.Serialization;
using System.Reflection;
using ZenbeNex;
using System.Windows.Forms;

namespace WiringSystem.Presentor.IO
{
    internal class CompoundSerializer<T> : MessagePackSerializer<T>
    {
        private Dictionary<string, IMessagePackSerializer> _serializers;
        private Dictionary<string, string> _allowMap;


        public CompoundSerializer() : this(SerializationContext.Default, new Dictionary<string,string>()) { }

        public CompoundSerializer(SerializationContext context, Dictionary<string,string> allowMap) : base(context)
        {
            _serializers = new Dictionary<string, IMessagePackSerializer>();
            _allowMap = allowMap;

            // The figure types stand in the CAD control's assembly (CadControl.dll beside the
            // program, ZenbeNex.dll in this build), which is loaded already.
            System.Reflection.Assembly dynamicAssembly = typeof(CadControl).Assembly;
            IEnumerable<Type> types = from t in dynamicAssembly.GetTypes()
                                      where t.IsAbstract == false && t.GetInterfaces().Contains(typeof(T))
                                      select t;

            foreach (Type type in types)
            {
                string name = type.Name;

                // Only the keys of the allow map are checked, and its values are ignored. An empty
                // map, as the parameterless constructor supplies, leaves no serializers, so every
                // pack or unpack throws.
                if (_allowMap.ContainsKey(name) == false) continue;
                MessagePackSerializer ser = MessagePackSerializer.Get(type, context);
                _serializers.Add(name, ser);
            }
        }

        protected override void PackToCore(Packer packer, T objectTree)
        {
            IMessagePackSerializer ser;
            string typeName = objectTree.GetType().Name;
            
            if (!_serializers.TryGetValue(typeName, out ser)) throw SerializationExceptions.NewTypeCannotSerialize(typeof(T));

            // The name comes first and the payload second; UnpackFromCore reads them in exactly
            // this order.
            packer.PackArrayHeader(2);
            packer.PackString(typeName);
            ser.PackTo(packer, objectTree);
        }

        protected override T UnpackFromCore(Unpacker unpacker)
        {
            IMessagePackSerializer ser;
            string typeName;

            if (!unpacker.ReadString(out typeName) || !unpacker.Read()) throw SerializationExceptions.NewUnexpectedEndOfStream();

            if (!_serializers.TryGetValue(typeName, out ser)) throw SerializationExceptions.NewTypeCannotDeserialize(typeof(T));

            return (T)ser.UnpackFrom(unpacker);
        }

        public Dictionary<string,IMessagePackSerializer> GetSerializers
        {
            get 
            {
                return _serializers;
            }
        }
    }
}
