/*
 * Packs and unpacks values of an interface type by storing the concrete type's short name beside
 * the object, so reading can pick the matching serializer. The constructor builds a
 * name-to-serializer table from every non-abstract type in the given assembly that implements T.
 * It also adds PinFigure, and CircuitGridLayer when that type implements T; MergeSerializer can
 * add more. Packing writes a two-element array of name and payload. Unpacking reads the name first
 * and hands the rest to the serializer registered under it.
 */
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.ExtendLayer;
using ZenbeNex;
using MsgPack;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace CircuitDesignPresentor.IO
{
    class FigureInterfaceSerializer<T> : MessagePackSerializer<T>
    {
        private Dictionary<string, MessagePackSerializer> _serializers;
        private Dictionary<string, string> _skipMap;
        public FigureInterfaceSerializer() : this (SerializationContext.Default, new Dictionary<string,string>(), null)
        {
        }
       
        public FigureInterfaceSerializer(SerializationContext context, Dictionary<string,string> skipMap, Assembly assm)
            : base(context)
        {
            _serializers = new Dictionary<string, MessagePackSerializer>();
            _skipMap = skipMap;
            IEnumerable<Type> ts = assm == null
                ? Enumerable.Empty<Type>()
                : assm.GetTypes().Where(t => !t.IsAbstract && t.GetInterfaces().Contains(typeof(T)));
            foreach(var t in ts)
            {
                string tn = t.Name;
                // Names in the skip map get no serializer, so objects of those types later fail to
                // pack or unpack.
                if (_skipMap.ContainsKey(tn)) continue;
                MessagePackSerializer ser = MessagePackSerializer.Get(t, context);
                _serializers.Add(tn, ser);
            }
            //impl Pin Interface
            Type pinT = typeof(PinFigure);
            MessagePackSerializer ser2 = MessagePackSerializer.Get(pinT, context);
            // PinFigure is added even if the assembly scan registered it already. A repeated name
            // makes Dictionary.Add throw ArgumentException, and the same holds for merged keys.
            _serializers.Add(pinT.Name, ser2);
            //implement CircuitGridLayer Interface
            Type gridT = typeof(CircuitGridLayer);
            if(gridT.GetInterfaces().Contains(typeof(T)))
            {
                MessagePackSerializer ser = MessagePackSerializer.Get(gridT, context);
                _serializers.Add(gridT.Name, ser);
            }          
        }

        public void MergeSerializer (Dictionary<string, MessagePackSerializer> serializers)
        {
            foreach(var item in serializers)
            {
                _serializers.Add(item.Key, item.Value);
            }
        }

        protected override void PackToCore(Packer packer, T objectTree)
        {
            MessagePackSerializer ser;
            // Lookup uses the short type name, so two types with the same name in different
            // namespaces share one entry.
            string figName = objectTree.GetType().Name;
            if (!_serializers.TryGetValue(figName, out ser))
            {
                throw SerializationExceptions.NewTypeCannotSerialize(typeof(T));
            }
            packer.PackArrayHeader(2);
            packer.PackString(figName);
            ser.PackTo(packer, objectTree);
        }

        protected override T UnpackFromCore(Unpacker unpacker)
        {
            MessagePackSerializer ser;
            string figName;
            // Read() moves past the name so the unpacker stands on the payload before the matching
            // serializer reads it.
            if (!unpacker.ReadString(out figName) || !unpacker.Read())
            {
                throw new SerializationException("UnpackFromCore() Error!");
            }
            if (!_serializers.TryGetValue(figName, out ser))
            {
                throw new SerializationException("In UnpackFromCore() Error! Can't Find matching serializer.");
            }
            return (T)ser.UnpackFrom(unpacker);
        }
    }
}
