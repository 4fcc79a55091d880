using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    /// <summary>
    /// logic design的省份定义
    /// </summary>
#if DUPLICATE_COPY // logicaldesign builds from 075_MigrationXMLPackage/src/SchemDesign/logicaldesign.cs
    public class logicaldesign
    {
        /// <summary>
        /// Diagrams are keyed by id; a duplicate id throws on Add.
        /// </summary>
        public logicaldesign()
        {
            this.id = "";
            this.revsion = "";
            this.parentProjectId = "";
            this.name = "";
            this.dic_diargram = new Dictionary<string, xmlDiagram>();
        }
        //保存diagram对象
        public Dictionary<string, xmlDiagram> dic_diargram { get; set; }
        public string id { get; set; }
        public string revsion { get; set; }
        public string parentProjectId { get; set; }
        public string name { get; set; }
    }
#endif
    /// <summary>
    /// schem attributetext的定义xml模块
    /// </summary>
#if DUPLICATE_COPY // attributetext builds from 075_MigrationXMLPackage/src/SchemDesign/attributetext.cs
    public class attributetext   // wire上显示的属性使用，device、shield label的属性值使用。
    {
        /// <summary>
        /// autoflip and recenter start false; style, font, vjust and hjust are not set, so they
        /// stay null.
        /// </summary>
        public attributetext()
        {
            this.id = "";
            this.height = 0;
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.rotation = 0;
            this.nameref = "";
        }
        public string id { get; set; }
        public double height { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public double rotation { get; set; }
        public string nameref { get; set; }
        public bool autoflip { get; set; }
        public string style { get; set; }
        public string font { get; set; }
        public string vjust { get; set; }
        public string hjust { get; set; }
        public bool recenter { get; set; }
    }
#endif
    /// <summary>
    /// xml的device对象，pin定义是device模块的pin定义，
    /// 但在内容中，需要加载和shared plugh相关的属性定义，
    /// shared plugh最终也需要定义成pin对象。
    /// 但为了图形的识别和显示，device连接使用的pin需要区别于shared pin
    /// </summary>
#if DUPLICATE_COPY // schempin builds from 075_MigrationXMLPackage/src/SchemDesign/schempin.cs
    public class schempin
    {
        /// <summary>
        /// AttributeText is always created, so a pin's label can be filled in without a null check.
        /// </summary>
        public schempin()
        {
            this.id = "";
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.transform = "";
            this.connref = "";
            this.AttributeText = new attributetext();
        }
        public string id { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public string transform { get; set; }
        public string connref { get; set; }
        public attributetext AttributeText { get; set; }
    }
#endif
    public class schemdevice
    {
        /// <summary>
        /// Polyline and extent are always created, so the outline can be written without a null
        /// check.
        /// </summary>
        public schemdevice()
        {
            this.id = "";
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.transform = "";
            this.connref = "";
            this.attachref = "";
            this.list_atttext = new List<attributetext>();
            this.dic_pin = new Dictionary<string, schempin>();
            this.polyline = new xmlpolyline();
            this.Paramextent = new paramextent();
        }
        //device是由矩阵变换a 
        public string id { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public string transform { get; set; }
        public string connref { get; set; }
        public string attachref { get; set; }
        public List<attributetext> list_atttext { get; set; }
        public Dictionary<string, schempin> dic_pin { get; set; }
        public xmlpolyline polyline { get; set; }//器件的外框矩形
        public paramextent Paramextent { get; set; }//器件的外框矩形
    }
#if DUPLICATE_COPY // xmlarc builds from 075_MigrationXMLPackage/src/SchemDesign/xmlarc.cs
    public class xmlarc
    {
        public xmlarc()
        {
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.travelangle = 0;
            this.startangle = 0;
            this.radius = 0;
        }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public double travelangle { get; set; }
        public double startangle { get; set; }
        public double radius { get; set; }
    }
#endif
#if DUPLICATE_COPY // propertiedtext builds from 075_MigrationXMLPackage/src/SchemDesign/propertiedtext.cs
    public class propertiedtext
    {
        public propertiedtext()
        {
            this.id = "";
            this.val = "";
            this.height = 0;
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.boundsheight = 0;
            this.boundswidth = 0;
            this.paraH = 0;
            this.paraW = 0;
            this.rotation = 0;
        }
        public string id { get; set; }
        public string val { get; set; }//连接器上显示的text的文本值
        public double height { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public double boundsheight { get; set; }
        public double boundswidth { get; set; }
        public double paraH { get; set; }
        public double paraW { get; set; }
        public double rotation { get; set; }
    }
#endif
#if DUPLICATE_COPY // gfxgroup builds from 075_MigrationXMLPackage/src/SchemDesign/gfxgroup.cs
    public class gfxgroup
    {
        /// <summary>
        /// polyline is not created, so it stays null while the other lists start empty; check it
        /// before adding.
        /// </summary>
        public gfxgroup()
        {
            this.text = new List<propertiedtext>();
            this.line = new List<xmlLine>();
            this.circle = new List<xmlcircle>();
            this.Arc = new List<xmlarc>();
            this.polygon = new List<xmlpolygon>();
            this.rectangle = new List<xmlRectangle>();
        }
        public List<propertiedtext> text { get; set; }
        public List<xmlLine> line { get; set; }
        public List<xmlpolygon> polygon { get; set; }
        public List<xmlcircle> circle { get; set; }
        public List<xmlarc> Arc { get; set; }
        public List<xmlpolyline> polyline { get; set; }
        public List<xmlRectangle> rectangle { get; set; }
    }
#endif
#if DUPLICATE_COPY // propertiedgraphic builds from 075_MigrationXMLPackage/src/SchemDesign/propertiedgraphic.cs
    public class propertiedgraphic
    {
        /// <summary>
        /// Every member starts null; typically only the one graphic actually present is set, and
        /// writers must skip the nulls.
        /// </summary>
        public propertiedgraphic()
        {
            this.text = null;
            this.line = null;
            this.polygon = null;
            this.polyline = null;
            this.circle = null;
            this.Arc = null;
            this.group = null;
            this.rectangle = null;
        }
        public propertiedtext text { get; set; }
        public xmlLine line { get; set; }
        public xmlpolygon polygon { get; set; }
        public xmlcircle circle { get; set; }
        public xmlarc Arc { get; set; }
        public gfxgroup group { get; set; }
        public xmlpolyline polyline { get; set; }
        public xmlRectangle rectangle { get; set; }
    }
#endif
    /// <summary>
    /// connector相关的结构
    /// </summary>
    public class compositetext
    {
        public compositetext()
        {
            this.id = "";
            this.val = "";
            this.owner = "";
            this.height = 0;
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.rotation = 0;
        }
        public string id { get; set; }
        public string val { get; set; }
        public string owner { get; set; }
        public double height { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public double rotation { get; set; }
    }
    public class schemconnector
    {
        /// <summary>
        /// Pins, texts and the arc, line and polyline lists all start empty, so an unfilled
        /// connector writes no children.
        /// </summary>
        public schemconnector()
        {
            id = "";
            y = 0;
            x = 0;
            visibility = false;
            transform = "";
            connref = "";
            attachref = "";
            XmlParameters = new xmlparameters();
            List_attributetext = new List<attributetext>();
            dic_pin = new Dictionary<string, schempin>();
            list_arc = new List<xmlarc>();
            list_line = new List<xmlLine>();
            list_polyline = new List<xmlpolyline>();
        }
        public string id { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public string transform { get; set; }
        public string connref { get; set; }
        public xmlparameters XmlParameters { get; set; }
        public List<attributetext> List_attributetext { get; set; }  //记录text的属性
        public string attachref { get; set; }
        public Dictionary<string, schempin> dic_pin { get; set; }  //device的pin对象集合，包括导线及密封对象
        public List<xmlarc> list_arc { get; set; }
        public List<xmlLine> list_line { get; set; }
        public List<xmlpolyline> list_polyline { get; set; }
    }
#if DUPLICATE_COPY // paramextent builds from 075_MigrationXMLPackage/src/SchemDesign/paramextent.cs
    public class paramextent
    {
        public paramextent()
        {
            this.height = 0;
            this.width = 0;
            this.y = 0;
            this.x = 0;
        }
        public double height { get; set; }
        public double width { get; set; }
        public double y { get; set; }
        public double x { get; set; }
    }
#endif
#if DUPLICATE_COPY // proptext builds from 075_MigrationXMLPackage/src/SchemDesign/proptext.cs
    public class proptext
    {
        public proptext()
        {
            this.id = "";
            this.height = 0;
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.rotation = 0;
            this.propname = "";
        }
        public string id { get; set; }
        public double height { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public double rotation { get; set; }
        public string propname { get; set; }
    }
#endif
    /// <summary>
    /// wire相关定义
    /// </summary>
#if DUPLICATE_COPY // schemindicator builds from 075_MigrationXMLPackage/src/SchemDesign/schemindicator.cs
    public class schemindicator //indicator
    {
        /// <summary>
        /// transform is not set by the constructor, so it stays null while the other strings start
        /// empty.
        /// </summary>
        public schemindicator()
        {
            this.id = "";
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.connref = "";
            this.list_arc = new List<xmlarc>();
            this.list_line = new List<xmlLine>();
        }
        public string id { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public string transform { get; set; }
        public string connref { get; set; }
        public List<xmlarc> list_arc { get; set; } //圆弧
        public List<xmlLine> list_line { get; set; }
    }
#endif
#if DUPLICATE_COPY // schemsegment builds from 075_MigrationXMLPackage/src/SchemDesign/schemsegment.cs
    public class schemsegment
    {
        /// <summary>
        /// The two endpoints both start at the origin, so an unset segment has zero length.
        /// </summary>
        public schemsegment()
        {
            this.id = "";
            this.visibility = false;
            this.y2 = 0;
            this.x2 = 0;
            this.y1 = 0;
            this.x1 = 0;
            this.list_atttitext = new List<attributetext>();
            this.list_compositetext = new List<compositetext>();
            this.list_proptext = new List<proptext>();
        }
        public string id { get; set; }
        public bool visibility { get; set; }
        public double y2 { get; set; }
        public double x2 { get; set; }
        public double y1 { get; set; }
        public double x1 { get; set; }
        public List<attributetext> list_atttitext { get; set; }
        public List<proptext> list_proptext { get; set; }
        public List<compositetext> list_compositetext { get; set; }
    }
#endif
    /// <summary>
    /// splice和tower的术语定义
    /// </summary>
#if DUPLICATE_COPY // schemsplice builds from 075_MigrationXMLPackage/src/SchemDesign/schemsplice.cs
    public class schemsplice   //splice和tower的术语定义
    {
        /// <summary>
        /// Pins are in a dictionary despite the list_ prefix, so keys must be unique; the circle is
        /// always created.
        /// </summary>
        public schemsplice()
        {
            this.id = "";
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            this.transform = "";
            this.connref = "";
            this.list_attText = new List<attributetext>();
            this.list_pin = new Dictionary<string, schempin>();
            this.circle = new xmlcircle();
        }
        //splice是由矩阵变换a 
        public string id { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public string transform { get; set; }
        public string connref { get; set; }
        public Dictionary<string, schempin> list_pin { get; set; }
        public List<attributetext> list_attText { get; set; }
        public xmlcircle circle { get; set; }
    }
#endif
#if DUPLICATE_COPY // schemwire builds from 075_MigrationXMLPackage/src/SchemDesign/schemwire.cs
    public class schemwire //wire
    {
        /// <summary>
        /// A wire is drawn as its ordered segments; a new wire has none.
        /// </summary>
        public schemwire()
        {
            this.id = "";
            this.visibility = false;
            this.connref = "";
            this.list_segment = new List<schemsegment>();
        }
        public string id { get; set; }
        public bool visibility { get; set; }
        public string connref { get; set; }
        public List<schemsegment> list_segment { get; set; }
    }
#endif
}
