/*
 * Serializes values typed by the interface T with MessagePack, writing the concrete class name
 * beside the payload so the right class can be rebuilt on reading. The constructor scans an
 * assembly for every non-abstract class that implements T and builds one serializer per class,
 * keyed by the class's simple name. MergeSerializer can add more entries to that map. Packing
 * looks up the object's runtime class name in the map, and unpacking reads the name back and
 * dispatches through the same map, so both sides need the same set of names.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using MsgPack;
using MsgPack.Serialization;

#endregion

namespace CircuitDesignPresentor.IO
{
    internal class InterfaceSerializer<T> : MessagePackSerializer<T>
    {
        #region Constructors


        public InterfaceSerializer(SerializationContext context, Dictionary<string, string> skipMap, Assembly assm)
            : base(context)
        {
            _serializers = new Dictionary<string, MessagePackSerializer>();
            _skipMap = skipMap;

            IEnumerable<Type> xtype =
                        assm.GetTypes().Where(
                            t => !t.IsAbstract && t.GetInterfaces().Contains(typeof(T)));

            foreach (var c in xtype)
            {
                string name = c.Name;
                // Classes named in the skip map get no serializer, so packing objects of those
                // classes throws.
                if (_skipMap.ContainsKey(name))
                    continue;

                try
                {
                    MessagePackSerializer ser = MessagePackSerializer.Get(c, context);
                    _serializers.Add(name, ser);
                }
                catch (SerializationException se)
                {
                    Debug.WriteLine(se.Message);
                    continue;
                }
            }
        }

        #endregion

        #region Public Members

        public void MergeSerializer(Dictionary<string, MessagePackSerializer> serializers)
        {
            foreach (var type_serializer in serializers)
            {
                // Add throws ArgumentException if a name is already present, whether it came from
                // the constructor scan or an earlier merge.
                _serializers.Add(type_serializer.Key, type_serializer.Value);
            }
        }

        #endregion

        #region Protected Method

        protected override void PackToCore(Packer packer, T objectTree)
        {
            MessagePackSerializer serializer;
            string concreteType = objectTree.GetType().Name;
            if (!_serializers.TryGetValue(concreteType, out serializer))
            {
                throw SerializationExceptions.NewTypeCannotSerialize(typeof(T));
            }
            // The layout is a two-element array of class name and payload: an object of class Foo
            // packs as ["Foo", Foo's own encoding].
            packer.PackArrayHeader(2);
            packer.PackString(concreteType);
            serializer.PackTo(packer, objectTree);
        }

        protected override T UnpackFromCore(Unpacker unpacker)
        {
            MessagePackSerializer serializer;
            string concreteType;

            // Reads the class name and then advances to the payload. If either read fails, there
            // is nothing to dispatch on.
            if (!unpacker.ReadString(out concreteType) || !unpacker.Read())
            {
                throw new SerializationException("UnpackFromCore() Error!");
            }

            if (!_serializers.TryGetValue(concreteType, out serializer))
            {
                throw new SerializationException("In UnpackFromCore() Error! Can't Find matching serializer.");
            }
            return (T)serializer.UnpackFrom(unpacker);
        }

        #endregion

        #region Private Members

        Dictionary<string, MessagePackSerializer> _serializers;
        Dictionary<string, string> _skipMap;

        #endregion
    }
}
