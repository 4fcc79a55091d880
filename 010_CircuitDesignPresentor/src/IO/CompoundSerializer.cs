/*
 * Serializes values of interface type T by tagging each one with the name of its concrete type.
 * The constructor builds a name-to-serializer table from the assembly's non-abstract
 * implementations of T that appear in the allow map, plus PlugFigure. PackToCore writes a
 * two-element array of the name and then the payload. UnpackFromCore reads the name first and
 * passes the rest to the matching serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
// using Lemonade.Utility; (no file declares this namespace)
using System.Reflection;

using MsgPack.Serialization;
using System.Runtime.Serialization;
using MsgPack;
// using WiringSystem.IO; (no file declares this namespace)
using CircuitDesignPresentor.ExtendFigure;


namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// The serializer for the vabriant type whose identifer is a reference.
    /// </summary>
    /// <typeparam name="T">Base type for reference.</typeparam>
    internal class CompoundSerializer<T> : MessagePackSerializer<T>
    {
        /// <summary>
        /// Concreat class serializers
        /// </summary>
        private Dictionary<string, MessagePackSerializer> _serializers;
        /// <summary>
        /// Only the keys are consulted, as simple type names that are allowed a serializer; the
        /// values are not read here.
        /// </summary>
        private Dictionary<string, string> _allowMap;

        public CompoundSerializer(SerializationContext context, Dictionary<string, string> allowMap, Assembly assm)
            : base(context)
        {
            _serializers = new Dictionary<string, MessagePackSerializer>();
            _allowMap = allowMap;

            // A type matches only if its own interface list contains T, so T must be an interface
            // for any type to be found.
            var types = assm.GetTypes().Where(t => !t.IsAbstract
                                            && t.GetInterfaces().Contains(typeof(T)));

            foreach (var t in types)
            {
                var name = t.Name;

                if (!_allowMap.ContainsKey(name))
                {
                    continue;
                }

                var serializer = MessagePackSerializer.Get(t, context);

                // Keys are Type.Name without the namespace, so two allowed types that share a name
                // make Add throw.
                _serializers.Add(name, serializer);
            }

            //// 額外新增: 序列化腳位圖形
            var type = typeof(PlugFigure);
            var serializer2 = MessagePackSerializer.Get(type, context);

            // Added whatever the allow map says; if the loop already registered PlugFigure under
            // this name, Add throws.
            _serializers.Add(type.Name, serializer2);
        }

        protected override void PackToCore(Packer packer, T objectTree)
        {
            MessagePackSerializer serializer;

            var key = objectTree.GetType().Name;

            // MsgPack always 'Packable' at this point. So just assume found.
            if (!this._serializers.TryGetValue(key, out serializer))
            {
                throw SerializationExceptions.NewTypeCannotSerialize(typeof(T));
            }

            // The [name, payload] layout is what UnpackFromCore expects: it reads the name string
            // and then steps to the payload.
            packer.PackArrayHeader(2);
            packer.PackString(key);
            serializer.PackTo(packer, objectTree);
        }

        protected override T UnpackFromCore(Unpacker unpacker)
        {
            MessagePackSerializer serializer;

            // Tid
            string key = null;

            // Unpacking Tid.
            if (!unpacker.ReadString(out key) || !unpacker.Read())
            {
                throw new SerializationException("UnpackFromCore() Error!");
            }

            // Unpack
            if (!this._serializers.TryGetValue(key, out serializer))
            {
                throw SerializationExceptions.NewTypeCannotDeserialize(typeof(T));
            }

            return (T)serializer.UnpackFrom(unpacker);
        }

        public Dictionary<string, MessagePackSerializer> GetSerializers
        {
            get { return this._serializers; }
        }
    }
}
