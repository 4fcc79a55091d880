/*
 * Packs and unpacks the design's main objects with MessagePack, keeping lazily built serializers
 * in static fields so each is configured once per process. Pack and Unpack choose a serializer by
 * the simple name of T. Figure containers use a context with a Color override and figure/layer
 * interface serializers loaded from CadControl.dll. EntityManager, ReportManager and
 * SymbolDocument share one context built from CircuitDesignPackage.dll, and any other type falls
 * back to a plain map context. DszFigureContainer adds decompression and error reporting for
 * stored geometry, and RegisterBsonClasses prepares entity types for the MongoDB BSON driver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Drawing;

using System.Runtime.Serialization;

using ZenbeNex;

using LocalizationPackage;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;

using MsgPack.Serialization;

namespace CircuitDesignPresentor.IO
{
	/// <summary>
	/// 마쉘링 유틸리티 클래스이다.
	/// </summary>
    public static class MsgPackSzrUtil
    {
        /// <summary>
        /// Size in bytes of the scratch buffer handed to IOHelper.Unzip in DszFigureContainer.
        /// </summary>
        private const int BUFF_SIZE = 5120;

        private static MessagePackSerializer<BasicFigureContainer> _geomSzr = null;
        /// <summary>
        /// These three fields are always assigned together by InitEntityMgrSzr, which is why all
        /// three getters call it.
        /// </summary>
        private static MessagePackSerializer<EntityManager> _entyMgrSzr = null;
        private static MessagePackSerializer<ReportManager> _reportMgrSzr = null;
        private static MessagePackSerializer<SymbolDocument> _symDocSzr = null;

        /// <summary>
        /// Map mode writes each object as a map keyed by member name, not as a positional array.
        /// This context is used only for types without a dedicated serializer.
        /// </summary>
        private static SerializationContext _defaultCtx = new SerializationContext { SerializationMethod = SerializationMethod.Map };

        public static MessagePackSerializer<BasicFigureContainer> GetGeomContainerSzr()
        {
            // The first call builds the serializer, which loads CadControl.dll. Later calls reuse
            // the cached instance.
            if (_geomSzr != null) return _geomSzr;

            _geomSzr = InitGeomContainerSzr<BasicFigureContainer>();
            return _geomSzr;
        }

        public static MessagePackSerializer<EntityManager> GetEntityMgrSzr()
        {
            if (_entyMgrSzr != null) return _entyMgrSzr;

            InitEntityMgrSzr();
            return _entyMgrSzr;
        }

        public static MessagePackSerializer<ReportManager> GetReportMgrSzr()
        {
            if (_reportMgrSzr != null) return _reportMgrSzr;

            // InitEntityMgrSzr sets all three shared-context fields in one pass, so calling it
            // here still fills _reportMgrSzr. Once _entyMgrSzr is set, it returns early.
            InitEntityMgrSzr();
            return _reportMgrSzr;
        }

        public static MessagePackSerializer<SymbolDocument> GetSymbolDocumentSzr()
        {
            if (_symDocSzr != null) return _symDocSzr;

            InitEntityMgrSzr();
            return _symDocSzr;
        }
        
        /// <summary>
        /// 마쉘링했을때 타입과 값(Value)이 저장되는 바이너리 형태로 저장된다.
        /// 언마쉘링할 때에는 Mesapack에  타입은 텍스트 형태로 임의로 저장하고 값(Value)은 바이너리 형태로 저장하기 때문에
        /// JSON이나 XML형태보다 용량도 작고 속도도 빠르다.
        /// </summary>
        /// <param name="obj">마쉘링할 객체</param>
        /// <returns>마쉘링된 결과가 담긴 바이트배열</returns>
        public static byte[] Pack<T>(T obj)
        {
            // The stream is written from its start, and ToArray copies every byte written, so the
            // result holds exactly the packed object.
            MemoryStream ms = new MemoryStream();
            ms.Position = 0;

            Type type = typeof(T);

            // Dispatch compares only Type.Name, without the namespace. The four known names get
            // their dedicated serializers and everything else goes to the default-context branch.
            if (type.Name.Equals("BasicFigureContainer"))
            {
                MessagePackSerializer<BasicFigureContainer> szr = GetGeomContainerSzr();
                szr.Pack(ms, obj as BasicFigureContainer);
            }
            else if (type.Name.Equals("EntityManager"))
            {
                MessagePackSerializer<EntityManager> szr = GetEntityMgrSzr();
                szr.Pack(ms, obj as EntityManager);
            }
            else if (type.Name.Equals("ReportManager"))
            {
                MessagePackSerializer<ReportManager> szr = GetReportMgrSzr();
                szr.Pack(ms, obj as ReportManager);
            }
            else if (type.Name.Equals("SymbolDocument"))
            {
                MessagePackSerializer<SymbolDocument> szr = GetSymbolDocumentSzr();
                szr.Pack(ms, obj as SymbolDocument);
            }
            else
            {
                MessagePackSerializer<T> szr = MessagePackSerializer.Get<T>(_defaultCtx);
                szr.Pack(ms, obj);
            }

            byte[] ba = ms.ToArray();
            ms.Dispose();

            return ba;
        }

        /// <summary>
        /// 마쉘링했을때 타입과 값(Value)이 저장되는 바이너리 형태로 저장된다.
        /// 언마쉘링할 때에는 Mesapack에  타입은 텍스트 형태로 임의로 저장하고 값(Value)은 바이너리 형태로 저장하기 때문에
        /// JSON이나 XML형태보다 용량도 작고 속도도 빠르다.
        /// </summary>
        public static T Unpack<T>(byte[] array) where T : class
        {
            // A null array yields null without building a serializer. No exception from unpacking
            // is caught here, so any failure goes to the caller.
            if (array == null) return null;

            MemoryStream ms = new MemoryStream(array);
            ms.Position = 0;

            Type type = typeof(T);

            // These branches mirror Pack, so bytes must be unpacked as the same type they were
            // packed as to use the same serializer and member layout.
            if (type.Name.Equals("BasicFigureContainer"))
            {
                MessagePackSerializer<BasicFigureContainer> szr = GetGeomContainerSzr();
                
                BasicFigureContainer ret = szr.Unpack(ms);
                ms.Dispose();

                return ret as T;
            }
            else if (type.Name.Equals("EntityManager"))
            {
                MessagePackSerializer<EntityManager> szr = GetEntityMgrSzr();
                EntityManager ret = szr.Unpack(ms);
                ms.Dispose();
                return ret as T;
            }
            else if (type.Name.Equals("ReportManager"))
            {
                MessagePackSerializer<ReportManager> szr = GetReportMgrSzr();
                ReportManager ret = szr.Unpack(ms);
                ms.Dispose();
                return ret as T;
            }
            else if (type.Name.Equals("SymbolDocument"))
            {
                MessagePackSerializer<SymbolDocument> szr = GetSymbolDocumentSzr();
                SymbolDocument ret = szr.Unpack(ms);
                ms.Dispose();
                return ret as T;
            }
            else
            {
                MessagePackSerializer<T> szr = MessagePackSerializer.Get<T>(_defaultCtx);
                T ret = szr.Unpack(ms);
                ms.Dispose();
                return ret;
            }
        }

        /// <summary>
        /// Builds a serializer for T on a fresh context. Color values go through
        /// ColorMsgSerializer. IFigure goes through a FigureInterfaceSerializer given the skip map
        /// and CadControl.dll, merged with CompoundSerializer's serializers. ILayer gets its own
        /// FigureInterfaceSerializer with an empty skip map.
        /// </summary>
        public static MessagePackSerializer<T> InitGeomContainerSzr<T>()
        {
            SerializationContext ctx = new SerializationContext { SerializationMethod = SerializationMethod.Map };
            // All registrations come before the MessagePackSerializer.Get call at the end, so the
            // built serializer can resolve these member types from the context.
            ctx.Serializers.RegisterOverride<System.Drawing.Color>(new ColorMsgSerializer(ctx));
            
            Dictionary<string,string> skipMap = new Dictionary<string,string>();
            skipMap.Add("CompoundFigure", "");
            skipMap.Add("CustomHitFigure", "");

            // Assembly.LoadFrom throws when the file is missing, so geometry serialization needs
            // CadControl.dll in the application's startup folder.
            string path = System.Windows.Forms.Application.StartupPath + "\\CadControl.dll";
            Assembly assy = Assembly.LoadFrom(path);

            FigureInterfaceSerializer<IFigure> szr = new FigureInterfaceSerializer<IFigure>(ctx, skipMap, assy);
            ctx.Serializers.Register<IFigure>(szr);
            CompoundSerializer<IFigure> szrFige = new CompoundSerializer<IFigure>(ctx, skipMap, assy);
            szr.MergeSerializer(szrFige.GetSerializers);

            ctx.Serializers.Register<ILayer>(new FigureInterfaceSerializer<ILayer>(ctx, new Dictionary<string, string>(), assy));

            return MessagePackSerializer.Get<T>(ctx);
        }

        public static void InitEntityMgrSzr()
        {
            // Only the first field is checked. All three are set together, so this one check
            // covers them.
            if (_entyMgrSzr != null) return;
            
            // Uses the same pattern with CircuitDesignPackage.dll and an ICircuitEntity interface
            // serializer. The single context serves all three manager types, so the entities
            // inside them are handled alike.
            Dictionary<string, string> skipMap = ICircuitEntityMemberSkipMap();

            string path = System.Windows.Forms.Application.StartupPath + "\\CircuitDesignPackage.dll";
            Assembly assy = Assembly.LoadFrom(path);

            SerializationContext ctx = new SerializationContext { SerializationMethod = SerializationMethod.Map };
            InterfaceSerializer<ICircuitEntity> szr = new InterfaceSerializer<ICircuitEntity>(ctx, skipMap, assy);
            ctx.Serializers.Register<ICircuitEntity>(szr);
            
            _entyMgrSzr = MessagePackSerializer.Get<EntityManager>(ctx);
            _reportMgrSzr = MessagePackSerializer.Get<ReportManager>(ctx);
            _symDocSzr = MessagePackSerializer.Get<SymbolDocument>(ctx);
        }

        /// <summary>
        /// Names handed to the ICircuitEntity serializer as its skip map; only the keys are filled
        /// in.
        /// </summary>
        private static Dictionary<string, string> ICircuitEntityMemberSkipMap()
        {
            return new Dictionary<string, string>()
            {
                { "EntityManager", "" },
                { "Design", "" },
                { "BuildListDB", "" },
                { "BasicSymbolDocument", "" },
                { "ConnectorSymbolDocument", "" },
                { "SymbolDocument", "" }, 
                { "CircuitDocument", "" }, 
                { "ProjectDB", "" }, 
                { "DesignDB", "" }, 
                { "CircuitSheet", "" }, 
                { "ShareUsageEntity", "" }, 
                { "PinCounter", ""},
                { "ShareMatchEntity", ""},
                { "ShareUsedPinNumberEntity", ""},
                { "ReportManager", ""}
            };
        }

        /// <summary>
        /// Expects ba to hold compressed data. It is unzipped through IOHelper.Unzip with a
        /// BUFF_SIZE scratch buffer, rewound, then unpacked. Each failure is reported through the
        /// app output and yields null.
        /// </summary>
        public static BasicFigureContainer DszFigureContainer(IApp app, ref byte[] ba)
        {
            MessagePackSerializer<BasicFigureContainer> szr = GetGeomContainerSzr();
            // When no serializer is available, Msgl0144 is logged and null is returned before any
            // unzipping.
            if (szr == null) 
            {
                app.AppendOutputTxt(MenuStrings.Msgl0144);
                return null;
            }
            var buff = new byte[BUFF_SIZE];
            var tarStrm = IOHelper.Unzip(app, ref ba, ref buff, BUFF_SIZE);
            // A null stream from Unzip logs Msgl0150 and returns null without trying to unpack.
            if (tarStrm == null)
            {
                app.AppendOutputTxt(MenuStrings.Msgl0150);
                return null;
            }
            
            // Rewinding makes unpacking start at the first decompressed byte, wherever Unzip left
            // the position.
            tarStrm.Position = 0;

            BasicFigureContainer container = null;

            // All three handlers log the exception text followed by Msgl0151, so container stays
            // null on any unpack failure. Because Exception is caught last, nothing escapes and
            // the stream below is always closed.
            try
            {
                container = szr.Unpack(tarStrm);
            }
            catch (ArgumentException argEx)
            {
                app.AppendOutputTxt("[Error : " + argEx.Message + "]");
                app.AppendOutputTxt(MenuStrings.Msgl0151);
            }
            catch (SerializationException sEx)
            {
                app.AppendOutputTxt("[Error : " + sEx.Message + "]");
                app.AppendOutputTxt(MenuStrings.Msgl0151);
            }
            catch (Exception e)
            {
                app.AppendOutputTxt("[Error : " + e.Message + "]");
                app.AppendOutputTxt(MenuStrings.Msgl0151);
            }
            
            tarStrm.Close();
            tarStrm = null;

            return container;
        }

        /// <summary>
        /// BsonClassMap.RegisterClassMap throws if a class map is already registered. This must run
        /// once per process, before the driver maps any of these types on its own.
        /// </summary>
        public static void RegisterBsonClasses()
        {
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Entity.EntityPack>();
            
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Entity.DeviceEntity>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Entity.ConnectorEntity>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Entity.SpliceEntity>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Entity.PinEntity>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Entity.WireEntity>();

            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Connectivity.EntityConn>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Connectivity.SchmConn>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Connectivity.ShareConn>();

            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Manager.PinCounter>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Manager.Usage>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Manager.SchemUsageItem>();

            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Foundation.Option>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Foundation.HarnessCode>();
            MongoDB.Bson.Serialization.BsonClassMap.RegisterClassMap<CircuitDesignPackage.Foundation.DesignFolderNode>();

        }
    }
}
