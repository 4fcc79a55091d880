// Written from its callers because no file of the tree held it for this assembly: Szr (053
// IO/Szr.cs) registers an InterfaceSerializer<IFigure> and an InterfaceSerializer<ILayer> with the
// serialization context and merges the CompoundSerializer's serializers into the figure one.
// CircuitDesignPresentor has its own copy (CircuitDesignPresentor.IO.InterfaceSerializer, which
// WiringSystem.Presentor cannot reference); this one takes no assembly: it serializes the concrete
// types that implement T in T's own assembly. The map names the types it leaves out: the figure
// kinds that the CompoundSerializer brings (CompoundFigure, WithHoleCompoundFigure,
// CustomHitFigure) come in through MergeSerializer, which would otherwise meet them twice.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using MsgPack;
using MsgPack.Serialization;

namespace WiringSystem.Presentor.IO
{
    /// <summary>
    /// Serializes a value of an interface type as a two-element array: the concrete type's name,
    /// then the value written by that type's own serializer.
    /// </summary>
    internal class InterfaceSerializer<T> : MessagePackSerializer<T>
    {
        private Dictionary<string, IMessagePackSerializer> _serializers;
        private Dictionary<string, string> _skipMap;

        public InterfaceSerializer(SerializationContext context, Dictionary<string, string> skipMap)
            : base(context)
        {
            _serializers = new Dictionary<string, IMessagePackSerializer>();
            _skipMap = skipMap;

            IEnumerable<Type> types = typeof(T).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.GetInterfaces().Contains(typeof(T)));
            foreach (Type type in types)
            {
                if (_skipMap.ContainsKey(type.Name)) continue;
                try
                {
                    _serializers.Add(type.Name, MessagePackSerializer.Get(type, context));
                }
                catch (SerializationException se)
                {
                    Debug.WriteLine(se.Message);
                }
            }
        }

        /// <summary>Adds serializers of further concrete types (by type name).</summary>
        public void MergeSerializer(Dictionary<string, IMessagePackSerializer> serializers)
        {
            foreach (var typeSerializer in serializers)
            {
                _serializers.Add(typeSerializer.Key, typeSerializer.Value);
            }
        }

        protected override void PackToCore(Packer packer, T objectTree)
        {
            IMessagePackSerializer serializer;
            string typeName = objectTree.GetType().Name;
            if (!_serializers.TryGetValue(typeName, out serializer)) throw SerializationExceptions.NewTypeCannotSerialize(typeof(T));

            packer.PackArrayHeader(2);
            packer.PackString(typeName);
            serializer.PackTo(packer, objectTree);
        }

        protected override T UnpackFromCore(Unpacker unpacker)
        {
            IMessagePackSerializer serializer;
            string typeName;

            if (!unpacker.ReadString(out typeName) || !unpacker.Read()) throw SerializationExceptions.NewUnexpectedEndOfStream();
            if (!_serializers.TryGetValue(typeName, out serializer)) throw SerializationExceptions.NewTypeCannotDeserialize(typeof(T));

            return (T)serializer.UnpackFrom(unpacker);
        }
    }
}
