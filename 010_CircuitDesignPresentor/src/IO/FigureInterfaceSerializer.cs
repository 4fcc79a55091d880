/*
 * Serializes values typed only by the interface T by routing each one to a serializer for its
 * concrete class, chosen by the class's simple name. The constructor builds a name-to-serializer
 * table, and MergeSerializer can add more entries later. Packing writes the type name before the
 * object's own data so that unpacking can look up the same serializer by that name. Both
 * directions fail with an exception when the name is not in the table.
 */
using System;
using System.Collections.Generic;
using MsgPack.Serialization;
using MsgPack;
using System.Linq;
using System.Reflection;
using ZenbeNex;
using MsgPack.Serialization;
using MsgPack.Serialization.CollectionSerializers;
using CircuitDesignPresentor.ExtendLayer;
using CircuitDesignPresentor.ExtendFigure;
using System.Runtime.Serialization;
// using CircuitDesignPresentor.Main; (no file declares this namespace)
// using CircuitDesignPresentor.Cad; (no file declares this namespace)


namespace CircuitDesignPresentor.IO
{
    class FigureInterfaceSerializer<T> : MessagePackSerializer<T>
    {
        /// <summary>
        /// Keyed by Type.Name without the namespace, so the same name both tags packed data and
        /// selects the serializer when unpacking.
        /// </summary>
        Dictionary<String, MessagePackSerializer> _serializers;
        /// <summary>
        /// Only the keys are read: a concrete type whose simple name is a key here is not
        /// registered from the assembly scan.
        /// </summary>
        Dictionary<String, String> _skipMap;
        
        /// <summary>
        /// With no assembly, nothing is scanned, so the table holds PinFigure plus CircuitGridLayer
        /// when that class implements T.
        /// </summary>
        public FigureInterfaceSerializer()
            : this(SerializationContext.Default, new Dictionary<string, string>(), null) { }

        public FigureInterfaceSerializer(SerializationContext context, Dictionary<string, string> skipMap, Assembly assm)
            : base(context)
        {
            _serializers = new Dictionary<string, MessagePackSerializer>();
            _skipMap = skipMap;

            // Extract all class only related to interface T
            // e.g. T = IFigure then classes we extract are those related to type IFigure.
            // e.g. T = ILayer then classes we extract are those related to type ILayer.
            var allTypes = assm == null
                           ? Enumerable.Empty<Type>()
                           : from t in assm.GetTypes()
                             where !t.IsAbstract && (t.GetInterfaces().Contains(typeof(T)))
                             select t;
            foreach (var t in allTypes)
            {
                String typeName = t.Name;
                if (_skipMap.ContainsKey(typeName))
                    continue;
                MessagePackSerializer serializer = MessagePackSerializer.Get(t, context);
                _serializers.Add(typeName, serializer);
            }

            // Add type PinFigure explicitly.
            Type pinType = typeof(PinFigure);
            MessagePackSerializer pinSerializer = MessagePackSerializer.Get(pinType, context);
            _serializers.Add(pinType.Name, pinSerializer);

            // Add type CircuitGridLayer explicitly.
            Type gridLayerType = typeof(CircuitGridLayer);
            // For example, with T = ILayer this adds CircuitGridLayer, while with an interface it
            // does not implement, nothing is added here.
            if (gridLayerType.GetInterfaces().Contains(typeof(T)))
            {
                MessagePackSerializer gridLayerSerializer = MessagePackSerializer.Get(gridLayerType, context);
                _serializers.Add(gridLayerType.Name, gridLayerSerializer);
            }
        }

        /// <summary>
        /// Dictionary.Add throws if a name is already registered, so merged names must not repeat
        /// existing entries.
        /// </summary>
        public void MergeSerializer(Dictionary<String, MessagePackSerializer> serializers)
        {
            foreach (var p in serializers)
                this._serializers.Add(p.Key, p.Value);
        }

        protected override void PackToCore(Packer packer, T objectTree)
        {
            MessagePackSerializer currSerializer;
            String typeName = objectTree.GetType().Name;

            if (!this._serializers.TryGetValue(typeName, out currSerializer))
                throw SerializationExceptions.NewTypeCannotSerialize(typeof(T));

            // The layout is a two-element array whose first element is the type name and whose
            // second is the object packed by its concrete serializer.
            packer.PackArrayHeader(2);
            packer.PackString(typeName);
            currSerializer.PackTo(packer, objectTree);
        }

        protected override T UnpackFromCore(Unpacker unpacker)
        {
            MessagePackSerializer currSerializer;
            String typeName;

            // Reads the type name, then advances the unpacker onto the payload element so that the
            // selected serializer starts on the object's data.
            if (!unpacker.ReadString(out typeName) || !unpacker.Read())
                throw new SerializationException("UnpackFromCore() Error!");
            if (!_serializers.TryGetValue(typeName, out currSerializer))
                throw new SerializationException("In UnpackFromCore() Error! Can't Find matching serializer.");

            return (T)currSerializer.UnpackFrom(unpacker);
        }
    }
}
