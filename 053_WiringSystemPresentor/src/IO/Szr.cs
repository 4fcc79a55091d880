/*
 * Builds the shared MessagePack serializer for a whole figure container once and keeps it in a
 * static field. Initialization registers overrides in the default serialization context for Color,
 * IFigure and ILayer before the container serializer is obtained. Those registrations must come
 * first so the container's members use them.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex;
using MsgPack.Serialization;
using Ionic.Zip;

namespace WiringSystem.Presentor.IO
{
    public static class Szr
    {
        static private MessagePackSerializer<BasicFigureContainer> _geomSzr;

        #region Public Methods
        public static MessagePackSerializer<BasicFigureContainer> GetGeomContainerSzr()
        {
            if (_geomSzr != null)
                return _geomSzr;

            InitGeomContainerSzr();
            return _geomSzr;
        }
        public static void InitGeomContainerSzr()
        {
            if (_geomSzr != null) return;

            // register color message pack serializer
            SerializationContext.Default.Serializers.RegisterOverride<Color>(new ColorMsgSerializer(SerializationContext.Default));
            
            //확장 security 체크
            var allowMap = new Dictionary<string, string>();

            // Only these compound figure type names get serializers from CompoundSerializer, whose
            // table is then merged into the IFigure interface serializer.
            allowMap.Add("CompoundFigure", "");
            allowMap.Add("WithHoleCompoundFigure", "");
            allowMap.Add("CustomHitFigure", "");//SelectionService에서 텍스트 박스로 수정되도록 확장

            var iFigureSerializer = new InterfaceSerializer<IFigure>(SerializationContext.Default, allowMap); //IfigureInterfaceService 사용 안함
            SerializationContext.Default.Serializers.Register<IFigure>(iFigureSerializer);

            var compoundSer = new CompoundSerializer<IFigure>(SerializationContext.Default, allowMap);
            iFigureSerializer.MergeSerializer(compoundSer.GetSerializers);

            SerializationContext.Default.Serializers.Register<ILayer>(new InterfaceSerializer<ILayer>(SerializationContext.Default, new Dictionary<string, string>()));
            // Requested last so it is built against the registrations above.
            _geomSzr = MessagePackSerializer.Get<BasicFigureContainer>();
        }
        #endregion
    }
}
