using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using LocalizationPackage;
using ZenbeNex;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Policy;

namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Static entry point for packing and unpacking the drawing, entity manager, report and symbol
    /// document types, each through a serializer built once and then reused.
    /// </summary>
    public static class MsgPackSzrUtil
    {
        private const int BUFF_SIZE = 1024 * 5;

        /// <summary>
        /// These fields are filled lazily on first request and never cleared, so the first call
        /// pays for loading the host assemblies.
        /// </summary>
        private static MessagePackSerializer<BasicFigureContainer> _geomSzr;
        private static MessagePackSerializer<EntityManager> _entyMgrSzr;
        private static MessagePackSerializer<CircuitDesignPackage.Report.ReportManager> _reportMgrSzr;
        private static MessagePackSerializer<SymbolDocument> _symDocSzr;

        /// <summary>
        /// Map mode writes members by name, so any type that has no dedicated serializer still
        /// round-trips by member names.
        /// </summary>
        private static SerializationContext _defaultCtx;

        static MsgPackSzrUtil()
        {
            _defaultCtx = new SerializationContext { SerializationMethod = SerializationMethod.Map };
        }

        public static MessagePackSerializer<BasicFigureContainer> GetGeomContainerSzr()
        {
            // Nothing locks here, so two threads that arrive first together can each build a
            // serializer, and the second one stored wins.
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

        public static MessagePackSerializer<CircuitDesignPackage.Report.ReportManager> GetReportMgrSzr()
        {
            if (_reportMgrSzr != null) return _reportMgrSzr;
            // The report and symbol document serializers are only built inside InitEntityMgrSzr,
            // and it returns early once the entity manager serializer exists, so all three share
            // one context.
            InitEntityMgrSzr();
            return _reportMgrSzr;
        }

        public static MessagePackSerializer<SymbolDocument> GetSymbolDocumentSzr()
        {
            if (_symDocSzr != null) return _symDocSzr;
            InitEntityMgrSzr();
            return _symDocSzr;
        }

       
        public static byte[] Pack<T>(T obj)
        {
            MemoryStream memStream = new MemoryStream();
            memStream.Position = 0;
            Type type = typeof(T);
            
            // The type is chosen by its simple name, not its full name, so any type of another
            // namespace named the same way is routed to these serializers as well.
            if (type.Name.Equals("BasicFigureContainer"))
            {
                MessagePackSerializer<BasicFigureContainer> geomContainerSzr = GetGeomContainerSzr();
                // The generic obj is passed straight to the typed serializer; this branch is only
                // reached when T carries this name.
                geomContainerSzr.Pack(memStream, obj);
            }
            else if (type.Name.Equals("EntityManager"))
            {   
                MessagePackSerializer<EntityManager> entityMgrSzr = GetEntityMgrSzr();
                entityMgrSzr.Pack(memStream, obj);
            }
            else if (type.Name.Equals("ReportManager"))
            {
                MessagePackSerializer<CircuitDesignPackage.Report.ReportManager> reportMgrSzr = GetReportMgrSzr();
                reportMgrSzr.Pack(memStream, obj);
            }
            else if (type.Name.Equals("SymbolDocument"))
            {
                MessagePackSerializer<SymbolDocument> symDocSzr = GetSymbolDocumentSzr();
                symDocSzr.Pack(memStream, obj);
            }
            else
            {
                var serializer = MessagePackSerializer.Get<T>(_defaultCtx);
                serializer.Pack(memStream, obj);
            }

            // ToArray copies only the written length, not the whole internal buffer capacity.
            byte[] buff = memStream.ToArray();
            memStream.Dispose();
            return buff;
        }

        public static T Unpack<T>(byte[] array) where T : class
        {
            // A null array gives null rather than throwing; an empty array still goes on to the
            // serializer.
            if (array == null) return null;

            MemoryStream memStream = new MemoryStream(array);
            memStream.Position = 0;
            Type type = typeof(T);

            if (type.Name.Equals("BasicFigureContainer"))
            {
                MessagePackSerializer<BasicFigureContainer> geomContainerSzr = GetGeomContainerSzr();
                BasicFigureContainer container = geomContainerSzr.Unpack(memStream);
                memStream.Dispose();
                // The "as" cast yields null instead of throwing if T matched by name but is a
                // different type.
                return container as T;
            }
            else if (type.Name.Equals("EntityManager"))
            {
                MessagePackSerializer<EntityManager> entityMgrSzr = GetEntityMgrSzr();
                EntityManager mgr = entityMgrSzr.Unpack(memStream);
                memStream.Dispose();
                return mgr as T;
            }
            else if (type.Name.Equals("ReportManager"))
            {
                MessagePackSerializer<CircuitDesignPackage.Report.ReportManager> reportMgrSzr = GetReportMgrSzr();
                CircuitDesignPackage.Report.ReportManager mgr = reportMgrSzr.Unpack(memStream);
                memStream.Dispose();
                return mgr as T;
            }
            else if (type.Name.Equals("SymbolDocument"))
            {
                MessagePackSerializer<SymbolDocument> symDocSzr = GetSymbolDocumentSzr();
                SymbolDocument mgr = symDocSzr.Unpack(memStream);
                memStream.Dispose();
                return mgr as T;
            }
            else
            {
                var serializer = MessagePackSerializer.Get<T>(_defaultCtx);
                T obj = serializer.Unpack(memStream);
                memStream.Dispose();
                return obj;
            }
        }

        /// <summary>
        /// Builds a separate context for figure containers: Color gets its own serializer, and
        /// IFigure and ILayer values are resolved against types loaded from CadControl.dll in the
        /// startup folder.
        /// </summary>
        public static MessagePackSerializer<T> InitGeomContainerSzr<T>()
        {
            SerializationContext context = new SerializationContext
            {
                 SerializationMethod = SerializationMethod.Map
            };
            // The Color override has to be registered before any serializer is built from this
            // context, or the default Color handling would be captured instead.
            context.Serializers.RegisterOverride<Color>(new ColorMsgSerializer(context));

            Dictionary<string, string> memberMap = new Dictionary<string, string>();
            // These are the member names given to the interface serializers, each with an empty
            // value.
            memberMap.Add("CompoundFigure", "");
            memberMap.Add("CustomHitFigure", "");

            string path = System.Windows.Forms.Application.StartupPath + "\\CadControl.dll";
            // LoadFrom throws if the DLL is absent from the startup folder, so the first
            // figure-container request fails along with it.
            Assembly hostAssembly = Assembly.LoadFrom(path);

            FigureInterfaceSerializer<IFigure> figureSerializer = new FigureInterfaceSerializer<IFigure>(context, memberMap, hostAssembly);
            context.Serializers.Register<IFigure>(figureSerializer);
            CompoundSerializer<IFigure> compoundSerializer = new CompoundSerializer<IFigure>(context, memberMap, hostAssembly);

            // The compound serializers are merged into the figure serializer so that nested
            // figures inside compounds resolve through the same lookup.
            figureSerializer.MergeSerializer(compoundSerializer.GetSerializers);

            context.Serializers.Register<ILayer>(new FigureInterfaceSerializer<ILayer>(context, new Dictionary<string, string>(), hostAssembly));
            return MessagePackSerializer.Get<T>(context);
        }

        public static void InitEntityMgrSzr()
        {
            // Guards against rebuilding the shared context; the other two fields are assumed set
            // whenever this one is.
            if (_entyMgrSzr != null) return;

            //For Circuit entity serialization
            Dictionary<string, string> memberMap = ICircuitEntityMemberSkipMap();

            string path = System.Windows.Forms.Application.StartupPath + "\\CircuitDesignPackage.dll";
            Assembly hostAssembly = Assembly.LoadFrom(path);

            var context = new SerializationContext { SerializationMethod = SerializationMethod.Map };
            // ICircuitEntity values are resolved against types from CircuitDesignPackage.dll using
            // the member map below.
            var interfaceSerializer = new InterfaceSerializer<ICircuitEntity>(context, memberMap, hostAssembly);
            context.Serializers.Register<ICircuitEntity>(interfaceSerializer);

            // All three serializers come from the same context, so they share the ICircuitEntity
            // registration.
            _entyMgrSzr = MessagePackSerializer.Get<CircuitDesignPackage.Document.EntityManager>(context);
            _reportMgrSzr = MessagePackSerializer.Get<CircuitDesignPackage.Report.ReportManager>(context);
            _symDocSzr = MessagePackSerializer.Get<SymbolDocument>(context);
        }

        /// <summary>
        /// Member names passed to the entity interface serializer, each with an empty value; they
        /// are mostly back-references to owning documents, managers and shared entities.
        /// </summary>
        private static Dictionary<string, string> ICircuitEntityMemberSkipMap()
        {
            Dictionary<string, string> membMap = new Dictionary<string, string>();
            membMap.Add("EntityManager", "");
            membMap.Add("Design", "");
            membMap.Add("BuildListDB", "");
            membMap.Add("BasicSymbolDocument", "");
            membMap.Add("ConnectorSymbolDocument", "");
            membMap.Add("SymbolDocument", "");
            membMap.Add("CircuitDocument", "");
            membMap.Add("ProjectDB", "");
            membMap.Add("DesignDB", "");
            membMap.Add("CircuitSheet", "");
            membMap.Add("ShareUsageEntity", "");
            membMap.Add("PinCounter", "");
            membMap.Add("ShareMatchEntity", "");
            membMap.Add("ShareUsedPinNumberEntity", "");
            membMap.Add("ReportManager", "");

            return membMap;
        }

        /// <summary>
        /// Inflates the compressed bytes and then unpacks a figure container; on any failure it
        /// writes a message to the app output and returns null instead of throwing.
        /// </summary>
        public static BasicFigureContainer DszFigureContainer(IApp app, ref byte[] ba)
        {
            MessagePackSerializer<BasicFigureContainer> geomContainerSzr = GetGeomContainerSzr();
            if (geomContainerSzr == null)
            {
                app.AppendOutputTxt(MenuStrings.SYMBOL_DESERIALIZER_INVALID);
                return null;
            }

            // Scratch buffer of 5120 bytes handed to the unzip helper.
            byte[] smallBuff = new byte[BUFF_SIZE];
            MemoryStream newStream = IOHelper.Unzip(app, ref ba, ref smallBuff, BUFF_SIZE);

            if (newStream == null)
            {
                app.AppendOutputTxt(MenuStrings.SYMBOL_UNZIP_FAIL);
                return null;
            }

            // Rewinds the stream, which the unzip may have left at its end, so Unpack reads from
            // the start.
            newStream.Position = 0;

            BasicFigureContainer container = null;
            try
            {
                container = geomContainerSzr.Unpack(newStream);
            }
            catch (ArgumentException ae)
            {
                app.AppendOutputTxt("[Error : " + ae.Message + "]");
                app.AppendOutputTxt(MenuStrings.SYMBOL_DESERIALIZE_FAIL);
            }
            
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                app.AppendOutputTxt("[Error : " + ex.Message + "]");
                app.AppendOutputTxt(MenuStrings.SYMBOL_DESERIALIZE_FAIL);
            }

            catch (Exception e)
            {
                app.AppendOutputTxt("[Error : " + e.Message + "]");
                app.AppendOutputTxt(MenuStrings.SYMBOL_DESERIALIZE_FAIL);
            }

            // The stream is closed on both the success path and the failure path, since no catch
            // rethrows.
            newStream.Close();
            newStream = null;
            
            return container;
        }

        /// <summary>
        /// Registers Bson class maps once at startup. BsonClassMap throws if a type is registered
        /// twice, so this must not be called more than once per process.
        /// </summary>
        public static void RegisterBsonClasses()
        {
            if (MongoDB.Bson.Serialization.BsonClassMap.IsClassMapRegistered(typeof(CircuitDesignPackage.Entity.EntityPack))) return; // a class map registers once per process
            //VERY IMPORTANT: Register class Map for MongoDB.Bson Serialization.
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

    /// <summary>
    /// Byte tags marking figure kinds, section starts and ends, and value widths in bytes. The
    /// values are stored in data, so existing numbers must not be changed.
    /// </summary>
#if DUPLICATE_COPY // Sigs builds from 010_CircuitDesignPresentor/src/IO/Sigs.cs
    public class Sigs
    {       
        public const byte Segment = 1;
        public const byte Circle = 2;
        public const byte Arc = 3;
        public const byte Ellipse = 4;
        public const byte Polyline = 5;
        public const byte Text = 6;
        public const byte BackFillText = 7;
        public const byte Image = 8;
        public const byte Table = 9;
        public const byte Rect = 10;
        public const byte BezierSpline = 11;
        public const byte Block = 12;
        public const byte CustomHitBlock = 13;
        public const byte PixelCircle = 14;
        public const byte Pin = 15;
        public const byte FillCircle = 16;
        public const byte FillPolyline = 17;
        public const byte Plug = 18;
        public const byte AlignBoxText = 19;
        public const byte FillRect = 20;
        public const byte FillEllipse = 21;
        public const byte NetSegment = 22;

        public const byte BeginStringLength = 31;
        public const byte BeginPointArray = 32;
        public const byte BeginFloatArray = 33;
        public const byte BeginTableInfoLength = 34;
        public const byte BeginCellTextIdLength = 35;
        public const byte BeginDefaultFigures = 36;
        public const byte BeginLayer = 37;
        public const byte BeginDashPatterns = 38;
        public const byte BeginUnvisibleFigureIDs = 39;
        public const byte BeginCircuitGridLayer = 40;
        public const byte BeginDashPatternStringLength = 41;

        public const byte EndFigure = 151;
        public const byte EndBlock = 152;
        public const byte EndCustomHitBlock = 153;
        public const byte EndSubFigure = 154;

        /// <summary>
        /// Widths in bytes: int and float take 4, double takes 8.
        /// </summary>
        public const int LenInteger = 4;
        public const int LenFloat = 4;
        public const int LenDouble = 8;
        public const int LenBool = 1;
        public const int LenByte = 1;
    }
#endif
}
