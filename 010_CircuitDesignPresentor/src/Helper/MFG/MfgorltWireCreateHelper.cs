/*
 * Plain data holders that carry settings for creating connectors, tubes, clips and joints. Each
 * class pairs private fields with get/set properties that do no checking. Each constructor fills
 * in defaults, so a new instance can be read before anything is set. None of the classes call one
 * another. Strings start empty rather than null, and the entity type starts at a raw cast value
 * rather than a named enum member.
 */
using CircuitDesignPackage;
using System.Collections.Generic;
using CircuitDesignPackage.Report;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage.Connectivity;
namespace CircuitDesignPresentor.Helper.MFG
{
    public class CreateConnectorInfo
    {
        private EntityType _type;
        private string _createConnType;
        private int _tableColumnCnt;
        /// <summary>
        /// _sideFigure is the only list field the constructor leaves null, so code reading
        /// SideFigure must handle null until a list is assigned.
        /// </summary>
        private List<IFigure> _sideFigure;
        private List<MFGWireData> _crimpWireList;
        private ConnectorDataGrid _connData;
        public EntityType EntityType
        {
            get {
                return _type;
            }

            set {
                _type = value;
            }
        }

        public string CreateConnType
        {
            get {
                return _createConnType;
            }

            set {
                _createConnType = value;
            }
        }

        /// <summary>
        /// TableColumnCnt accepts zero or negative values without any check; only the constructor's
        /// default of 1 is guaranteed.
        /// </summary>
        public int TableColumnCnt
        {
            get {
                return _tableColumnCnt;
            }

            set {
                _tableColumnCnt = value;
            }
        }

        public List<IFigure> SideFigure
        {
            get {
                return _sideFigure;
            }

            set {
                _sideFigure = value;
            }
        }

        /// <summary>
        /// WireDatas is backed by _crimpWireList. The setter replaces the reference, so a list
        /// obtained earlier from the getter is no longer the one this object holds after an
        /// assignment.
        /// </summary>
        public List<MFGWireData> WireDatas
        {
            get {
                return _crimpWireList;
            }

            set {
                _crimpWireList = value;
            }
        }

        public ConnectorDataGrid connData
        {
            get {
                return _connData;
            }

            set {
                _connData = value;
            }
        }

        /// <summary>
        /// WireDatas and connData are created fresh for each instance, so two instances never share
        /// them. The grid is built from six empty strings, and the entity type starts as the raw
        /// value -1.
        /// </summary>
        public CreateConnectorInfo()
        {
            this.EntityType = (EntityType)(-1);
            this.CreateConnType = string.Empty;
            this.TableColumnCnt = 1;
            this.SideFigure = null;
            this.WireDatas = new List<MFGWireData>();
            this.connData = new ConnectorDataGrid("", "", "", "", "", "");
        }
    }

    /// <summary>
    /// Size, Length, Option and Tapping are kept as text, so nothing here parses or checks them as
    /// numbers.
    /// </summary>
    public class CreateTubeInfo
    {
        private EntityType _eType;
        private string _partNumber;
        private string _size;
        private string _length;
        private string _option;
        private string _tapping;
        public EntityType EntityType
        {
            get {
                return _eType;
            }

            set {
                _eType = value;
            }
        }

        public string PartNumber
        {
            get {
                return _partNumber;
            }

            set {
                _partNumber = value;
            }
        }

        public string Size
        {
            get {
                return _size;
            }

            set {
                _size = value;
            }
        }

        public string Length
        {
            get {
                return _length;
            }

            set {
                _length = value;
            }
        }

        public string Option
        {
            get {
                return _option;
            }

            set {
                _option = value;
            }
        }

        public string Tapping
        {
            get {
                return _tapping;
            }

            set {
                _tapping = value;
            }
        }

        /// <summary>
        /// All five string fields start empty, never null. The entity type starts at the raw value
        /// -1, the same default CreateConnectorInfo uses.
        /// </summary>
        public CreateTubeInfo()
        {
            this.EntityType = (EntityType)(-1);
            this.PartNumber = string.Empty;
            this.Size = string.Empty;
            this.Length = string.Empty;
            this.Option = string.Empty;
            this.Tapping = string.Empty;
        }
    }

    public class CreateClipInfo
    {
        private string _symbolType;
        private EntityType _type;
        private string _clipCode;
        private string _section;
        private string _partNumber;
        private string _razorType;
        private string _option;
        public string SymbolType
        {
            get {
                return _symbolType;
            }

            set {
                _symbolType = value;
            }
        }

        public EntityType EntityType
        {
            get {
                return _type;
            }

            set {
                _type = value;
            }
        }

        public string ClipCode
        {
            get {
                return _clipCode;
            }

            set {
                _clipCode = value;
            }
        }

        public string Section
        {
            get {
                return _section;
            }

            set {
                _section = value;
            }
        }

        public string PartNumber
        {
            get {
                return _partNumber;
            }

            set {
                _partNumber = value;
            }
        }

        public string RazorType
        {
            get {
                return _razorType;
            }

            set {
                _razorType = value;
            }
        }

        public string Option
        {
            get {
                return _option;
            }

            set {
                _option = value;
            }
        }

        /// <summary>
        /// Unlike the other holders, the entity type here starts at the raw value -7998 instead of
        /// -1; the six string fields start empty.
        /// </summary>
        public CreateClipInfo()
        {
            this.SymbolType = string.Empty;
            this.EntityType = (EntityType)(-7998);
            this.ClipCode = string.Empty;
            this.Section = string.Empty;
            this.PartNumber = string.Empty;
            this.RazorType = string.Empty;
            this.Option = string.Empty;
        }
    }

    /// <summary>
    /// Holds one main wire entry and a list of branch wire entries. The main entry is a Triple of
    /// two figure lists and a string list; each branch entry pairs a figure list with string–figure
    /// pairs and SchmConn objects.
    /// </summary>
    public class CreateJointInfo
    {
        private string _circuitName;
        private string _option;
        private Triple<List<IFigure>, List<IFigure>, List<string>> _mainWireInfo;
        private List<Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>>> _branchWireInfos;
        public string CircuitName
        {
            get {
                return _circuitName;
            }

            set {
                _circuitName = value;
            }
        }

        public string Option
        {
            get {
                return _option;
            }

            set {
                _option = value;
            }
        }

        public Triple<List<IFigure>, List<IFigure>, List<string>> mainWireInfo
        {
            get {
                return _mainWireInfo;
            }

            set {
                _mainWireInfo = value;
            }
        }

        public List<Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>>> branchWireInfos
        {
            get {
                return _branchWireInfos;
            }

            set {
                _branchWireInfos = value;
            }
        }

        /// <summary>
        /// branchWireInfos starts as an empty list, so items can be added at once. mainWireInfo
        /// comes from Triple's parameterless constructor, so whether its three lists exist is
        /// decided by Triple, not here.
        /// </summary>
        public CreateJointInfo()
        {
            this.CircuitName = string.Empty;
            this.Option = string.Empty;
            this.mainWireInfo = new Triple<List<IFigure>, List<IFigure>, List<string>>();
            this.branchWireInfos = new List<Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>>>();
        }
    }
}
