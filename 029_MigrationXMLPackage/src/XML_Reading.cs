using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using Migration.XMLPackage.XmlModel;
using System.Windows.Forms;
using Migration.XMLPackage.SchemDesign;
namespace Migration.XMLPackage
{
    /// <summary>
    /// Holds no state between calls: every Arrange method builds fresh result objects from its
    /// argument alone, so one instance can parse any number of projects, and two results never
    /// share model objects.
    /// </summary>
    public class XML_Reading
    {
        public XML_Reading()
        {
        }
        /// <summary>
        /// Lets the user pick a file in a modal OpenFileDialog and parses it into a local
        /// XmlDocument. If the dialog is cancelled, the method returns without opening any file.
        /// Load throws XmlException when the chosen file is not well-formed XML.
        /// </summary>
        public void reading()
        {
            OpenFileDialog open_XMLfile    = new OpenFileDialog();
            XmlDocument Doc = new XmlDocument();
            XmlReaderSettings Readersettings = new XmlReaderSettings();
            // ShowDialog blocks until the dialog closes, and any result other than OK skips the
            // load entirely. Windows Forms dialogs need the calling thread to be in a
            // single-threaded apartment, so call this from the UI thread.
            if (open_XMLfile.ShowDialog() == DialogResult.OK)
            {
                Stream mystream;

                // OpenFile opens the file the user selected for reading and returns the stream
                // that the XmlReader below consumes.
                mystream =open_XMLfile.OpenFile();
                // With Ignore, a DOCTYPE declaration is skipped instead of raising the exception
                // that the default Prohibit setting gives, so files that carry one still load.
                Readersettings.DtdProcessing = DtdProcessing.Ignore;
                // A null resolver means the reader fetches no external resource named in the
                // document, such as an external entity file, while parsing.
                Readersettings.XmlResolver = null;
                // The reader wraps the stream with the settings above; XmlDocument.Load then pulls
                // the whole document through it into memory in one pass.
                XmlReader read = XmlReader.Create(mystream, Readersettings);
               
                    Doc.Load(read);
                // Walks only the document's top-level nodes, where the XML declaration, comments,
                // processing instructions and the root element can appear. The is-XmlElement test
                // picks the root element out of them.
                foreach (object node in Doc.ChildNodes)
                {
                    if (node is XmlElement)
                    {

                    }
                }

            }
        }
        /// <summary>
        /// arrangement from parseres XML data to C# model data 
        /// </summary>

        public Dictionary<string, option> ArrangeOptionmgr( XmlElement ProjectElement)
        {
            // Keyed by each option's name attribute. Dictionary.Add throws ArgumentException when
            // a second option has a name already present, so names must be unique within the
            // optionmgr section.
            Dictionary<string, option> optionmgrlist = new Dictionary<string, option>();
            XmlElement tmp = null;
            // This first instance is replaced at the start of every pass of the option loop, so it
            // never reaches the result; it only gives the variable a value before the loop.
            option optioneElement = new option();
            // A null ProjectElement skips all parsing and yields an empty dictionary rather than
            // an exception.
            if(ProjectElement!=null)
            {
                // foreach casts every child node to XmlElement, so the project element is expected
                // to have only element children; a comment or text child would raise
                // InvalidCastException. The same holds for every typed foreach over child nodes in
                // this class.
                foreach (XmlElement node in ProjectElement)
                {

                    if (node.Name == "optionmgr")
                    {

                        // Only the first optionmgr child is used: the break ends the scan, so
                        // later sections with the same tag are ignored.
                        tmp = node;
                        break;

                    }
                }
                // Precondition: an optionmgr child must exist, because otherwise tmp is still null
                // here and enumerating it throws NullReferenceException. Every child of the
                // section is treated as one option, whatever its tag.
                foreach (XmlElement optionlistNode in tmp)
                {
                    optioneElement = new option();
                    // Only name and description are copied, and other attributes are dropped. For
                    // example, <opt name="A" description="B" extra="C"/> yields an option whose
                    // name is A and whose description is B.
                    foreach (XmlAttribute values in optionlistNode.Attributes)//1 depth
                    {

                        if (values.Name == "name")
                        {
                            optioneElement.name = values.Value;
                        }
                        else if (values.Name == "description")
                        {
                            optioneElement.description = values.Value;

                        }


                    }
                    // Entries whose name equals the empty string are left out. Whether an element
                    // with no name attribute is also left out depends on the default value of
                    // option.name.
                    if (optioneElement.name != "")
                    {
                        optionmgrlist.Add(optioneElement.name, optioneElement);//This Element for returning to upper layer
                    }


                }
            }
            return optionmgrlist;
        }
        /// <summary>
        /// Searches the objecttypeinfomgr children for the first child that carries an attribute
        /// named HARNESS-DESIGN; the match is on the attribute's name, not its value. It then turns
        /// that child's own children into a name-to-description table. The matching child's element
        /// tag becomes the result's name.
        /// </summary>
        public objecttypeinfo ArrangeharnessCode(XmlElement ProjectElement)
        {
            objecttypeinfo objectTypeInfo = new objecttypeinfo();
            XmlElement tmp = null;
            // is_harness carries a match out of three nested loops: the attribute loop breaks
            // first, then the child loop and the section loop each test the flag and break in
            // turn. Without the flag checks, the outer loops would keep scanning and could pick a
            // later child.
            bool is_harness =false;
            string nametemp = "";
            // ProjectElement is not null-checked in this method; enumerating a null argument
            // throws NullReferenceException.
            foreach (XmlElement node in ProjectElement)
            {

                // Every objecttypeinfomgr section is searched until a match turns up, so a match
                // in a later section is still found when earlier sections have none.
                if (node.Name == "objecttypeinfomgr")
                {
                    
                    foreach (XmlElement subNode in node)
                    {
                       
                       foreach (XmlAttribute value in subNode.Attributes)
                      {
                            if (value.Name == "HARNESS-DESIGN")
                            {
                                tmp = subNode;
                                // subNode.Name is the element's tag, so the result's name is the
                                // tag of the matching child, not the value of any name attribute
                                // it has.
                                objectTypeInfo.name = subNode.Name;
                                is_harness = true;
                                break;
                            }

                        }
                        if (is_harness)
                        {
                            break;
                        }
                    }
                }
                if(is_harness)
                {
                    break;
                }
            }



         
                // When no child matched, tmp stays null, this block is skipped, and the returned
                // objecttypeinfo holds only its constructor defaults.
                if(tmp!=null)
                {
                    foreach (XmlElement tmpNode in tmp)
                    {
                        // Pairs are built in attribute order. A name attribute adds a key with an
                        // empty value and remembers it in nametemp, and a later description
                        // attribute overwrites the value stored under that remembered key. For <t
                        // name="W1" description="Main"/> the table gains W1 → Main; a child with
                        // only a name keeps W1 mapped to an empty string.
                        foreach (XmlAttribute Values in tmpNode.Attributes)
                        {
                            if (Values.Name == "name")
                            {
                                // Add throws ArgumentException if two children carry the same name
                                // value.
                                objectTypeInfo.nametemplate.Add(Values.Value,"");
                                nametemp = Values.Value;

                            }
                            if (Values.Name == "description")
                            {
                            // The indexer writes under whatever key nametemp holds at that moment.
                            // If description comes before name within a child, its value is stored
                            // under the previous child's name, or, for the first child, under the
                            // empty-string key, which the indexer then creates.
                            objectTypeInfo.nametemplate[nametemp] = Values.Value;
                            }


                        }

                    }
                }


            
            return objectTypeInfo;
        }
        /// <summary>
        /// Reads the first sharedpinmgr child into a SharedPinMgr: first the section's baseid and
        /// id, then each sharedpinlist child together with its refmate and sharedpin children, and
        /// each sharedpin's property children.
        /// </summary>
        public SharedPinMgr Arrangesharedpinmgr(XmlElement ProjectElement)
        {/// <summary>
        /// This Function will get every Sharedpin Data to call in Main Class
        /// </summary>

            SharedPinMgr sharedPinEntire = new SharedPinMgr();
            // tmp keeps the section found below. If there is none, it stays null and the second
            // loop throws NullReferenceException, so the section must be present.
            XmlElement tmp =null;
            foreach (XmlElement node in ProjectElement)
                {

                    if (node.Name == "sharedpinmgr")
                    {
                        tmp =node;
                        // Only baseid and id are read from the section element itself; its other
                        // attributes are ignored.
                        foreach (XmlAttribute Values in node.Attributes)
                        {
                            if (Values.Name == "baseid")
                            {
                                sharedPinEntire.baseid = Values.Value;

                            }
                            if (Values.Name == "id")
                            {
                                sharedPinEntire.id = Values.Value;

                            }


                        }
                    // This break sits inside the match, so the scan stops at the first
                    // sharedpinmgr after its attributes are read, and any later section with that
                    // tag is ignored.
                    break;
                    }

                }

            // Walks the section's children. Only sharedpinlist children are parsed, and any other
            // tag directly under the section is skipped.
            foreach (XmlElement node in tmp)
            {
                if (node.Name == "sharedpinlist")
                {
                    // A new SharedPinList is made per list element, so no attribute value read for
                    // one list can carry over into the next.
                    SharedPinList splist = new SharedPinList();
                    foreach (XmlAttribute Values in node.Attributes)
                    {
                        // Attributes map to fields by exact name, and some field names differ from
                        // their attribute names, such as typecodedesc feeding typecdedesc,
                        // groupname feeding groupName and revision feeding revsion. Keep those
                        // pairs when adding cases. Attribute names missing from the switch are
                        // dropped silently.
                        switch (Values.Name)
                        {
                            case "baseid":
                                splist.baseid = Values.Value;
                                break;
                            case "id":
                                splist.id = Values.Value;
                                break;
                            case "name":
                                splist.name = Values.Value;
                                break;
                            case "groupname":
                                splist.groupName = Values.Value;
                                break;
                            case "typecodedesc":
                                splist.typecdedesc = Values.Value;
                                break;
                            case "typecode":
                                splist.typecode = Values.Value;
                                break;
                            case "matcodedesc":
                                splist.matcodedesc = Values.Value;
                                break;
                            case "materialcode":
                                splist.materialcode = Values.Value;
                                break;
                            case "colordesc":
                                splist.colordesc = Values.Value;
                                break;
                            case "colorcode":
                                splist.colorcode = Values.Value;
                                break;
                            case "partdesc":
                                splist.partdesc = Values.Value;
                                break;
                            case "suppliername":
                                splist.suppliername = Values.Value;
                                break;
                            case "supplierpartnumber":
                                splist.supplierpartnumber = Values.Value;
                                break;
                            case "customername":
                                splist.customername = Values.Value;
                                break;
                            case "customerpartnumber":
                                splist.customerpartnumber = Values.Value;
                                break;
                            case "partnumber":
                                splist.partnumber = Values.Value;
                                break;
                            case "revision":
                                splist.revsion = Values.Value;
                                break;
                            case "type":
                                splist.type = Values.Value;
                                break;


                        }
                    }
                    foreach (XmlElement subnode in node)
                    {
                        // For refmate, every attribute's value is written to materef in turn,
                        // whatever the attribute's name, so the last attribute in the element
                        // wins. For <refmate ref="M7"/>, materef becomes M7. A list with several
                        // refmate children keeps the value from the last one.
                        if (subnode.Name == "refmate")
                        {
                            foreach (XmlAttribute values in subnode.Attributes)
                            {
                                splist.materef = values.Value;
                            }
                        }
                        else if (subnode.Name == "sharedpin")
                        {
                            // Each sharedpin element gets its own SharedPin, so values and
                            // property lists never leak between pins of the same list.
                            SharedPin sharepeleList = new SharedPin();
                            foreach (XmlAttribute values in subnode.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "baseid":
                                        sharepeleList.baseid = values.Value;
                                        break;
                                    case "id":
                                        sharepeleList.id = values.Value;
                                        break;
                                    case "name":
                                        sharepeleList.name = values.Value;
                                        break;
                                    // plugged changes only for the exact lowercase strings false
                                    // or true. Values such as True, 1 or an empty string leave the
                                    // field at whatever default SharedPin gives it.
                                    case "plugged":
                                        if (values.Value == "false")
                                        {
                                            sharepeleList.plugged = false;

                                        }
                                        else if (values.Value == "true")
                                            sharepeleList.plugged = true;
                                        break;
                                    // sealed follows the same rule as plugged and is stored in the
                                    // field Sealed.
                                    case "sealed":
                                        if (values.Value == "false")
                                        {
                                            sharepeleList.Sealed = false;
                                        }
                                        else if (values.Value == "true")
                                            sharepeleList.Sealed = true;
                                        break;
                                    case "pintype":
                                        sharepeleList.pintype = values.Value;
                                        break;


                                }

                            }

                            // Only property children of a pin are read. Each becomes a new
                            // property filled from name, val and type, and is appended in document
                            // order, so properties with repeated names are all kept.
                            foreach (XmlElement semisubnode in subnode)
                            {
                                if (semisubnode.Name == "property")
                                {
                                    property prop = new property();
                                    foreach (XmlAttribute value in semisubnode.Attributes)
                                    {
                                        switch (value.Name)
                                        {
                                            case "name":
                                                prop.name = value.Value;
                                                break;
                                            case "val":
                                                prop.val = value.Value;
                                                break;
                                            case "type":
                                                prop.type = value.Value;
                                                break;


                                        }

                                    }
                                    sharepeleList.propertyList.Add(prop);
                                }
                            }
                            // Pins are keyed by their id with no filter. A repeated id within one
                            // list throws ArgumentException, and a pin without an id attribute
                            // goes in under SharedPin's default id.
                            splist.dic_SharedPin.Add(sharepeleList.id,sharepeleList);
                        }

                    }
                    // Unlike pins, a list is kept only when its id differs from the empty string.
                    // Two lists with the same id still make Add throw ArgumentException.
                    if (splist.id != "")
                        sharedPinEntire.dic_sharepinlist.Add(splist.id,splist);
                }


            }
            // The manager's baseid and id come from the section element; its dic_sharepinlist
            // holds only lists that passed the id check.
            return sharedPinEntire;
        }
        /// <summary>
        /// Parses sharedpinlist elements that are direct children of ProjectElement, with no
        /// enclosing sharedpinmgr, using the same pin, refmate and property rules as
        /// Arrangesharedpinmgr. No section element is read, so the result's own baseid and id keep
        /// SharedPinMgr's defaults. Each list's harness attribute is read as well.
        /// </summary>
        public SharedPinMgr PartArrangesharedpinmgr(XmlElement ProjectElement)
        {
            SharedPinMgr sharedPinEntire = new SharedPinMgr();
            // Any direct child other than sharedpinlist is skipped, so the argument may hold other
            // kinds of elements alongside the lists.
            foreach (XmlElement node in ProjectElement)
            {
                if (node.Name == "sharedpinlist")
                {
                    // A fresh SharedPinList per element keeps values from one list out of the
                    // next, as in the full parser.
                    SharedPinList splist = new SharedPinList();
                    foreach (XmlAttribute Values in node.Attributes)
                    {
                        switch (Values.Name)
                        {
                            case "baseid":
                                splist.baseid = Values.Value;
                                break;
                            case "id":
                                splist.id = Values.Value;
                                break;
                            case "name":
                                splist.name = Values.Value;
                                break;
                            case "groupname":
                                splist.groupName = Values.Value;
                                break;
                            case "typecodedesc":
                                splist.typecdedesc = Values.Value;
                                break;
                            case "typecode":
                                splist.typecode = Values.Value;
                                break;
                            case "matcodedesc":
                                splist.matcodedesc = Values.Value;
                                break;
                            case "materialcode":
                                splist.materialcode = Values.Value;
                                break;
                            case "colordesc":
                                splist.colordesc = Values.Value;
                                break;
                            case "colorcode":
                                splist.colorcode = Values.Value;
                                break;
                            case "partdesc":
                                splist.partdesc = Values.Value;
                                break;
                            case "suppliername":
                                splist.suppliername = Values.Value;
                                break;
                            case "supplierpartnumber":
                                splist.supplierpartnumber = Values.Value;
                                break;
                            case "customername":
                                splist.customername = Values.Value;
                                break;
                            case "customerpartnumber":
                                splist.customerpartnumber = Values.Value;
                                break;
                            case "partnumber":
                                splist.partnumber = Values.Value;
                                break;
                            case "revision":
                                splist.revsion = Values.Value;
                                break;
                            case "type":
                                splist.type = Values.Value;
                                break;
                            // harness is one attribute this parser reads for a list that
                            // Arrangesharedpinmgr does not; the other list attributes are the
                            // same.
                            case "harness":
                                splist.harness = Values.Value;
                                break;


                        }
                    }
                    // Child handling matches Arrangesharedpinmgr: the last attribute of any
                    // refmate becomes materef, and each sharedpin with its property children is
                    // added to dic_SharedPin.
                    foreach (XmlElement subnode in node)
                    {
                        if (subnode.Name == "refmate")
                        {
                            foreach (XmlAttribute values in subnode.Attributes)
                            {
                                splist.materef = values.Value;
                            }
                        }
                        else if (subnode.Name == "sharedpin")
                        {
                            SharedPin sharepeleList = new SharedPin();
                            foreach (XmlAttribute values in subnode.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "baseid":
                                        sharepeleList.baseid = values.Value;
                                        break;
                                    case "id":
                                        sharepeleList.id = values.Value;
                                        break;
                                    case "name":
                                        sharepeleList.name = values.Value;
                                        break;
                                    case "plugged":
                                        if (values.Value == "false")
                                        {
                                            sharepeleList.plugged = false;

                                        }
                                        else if(values.Value=="true") 
                                            sharepeleList.plugged = true;
                                        break;
                                    case "sealed":
                                        if (values.Value == "false")
                                        {
                                            sharepeleList.Sealed = false;
                                        }
                                        else if (values.Value == "true")
                                            sharepeleList.Sealed = true;
                                        break;
                                    case "pintype":
                                        sharepeleList.pintype = values.Value;
                                        break;


                                }

                            }

                            foreach (XmlElement semisubnode in subnode)
                            {
                                if (semisubnode.Name == "property")
                                {
                                    property prop = new property();
                                    foreach (XmlAttribute value in semisubnode.Attributes)
                                    {
                                        switch (value.Name)
                                        {
                                            case "name":
                                                prop.name = value.Value;
                                                break;
                                            case "val":
                                                prop.val = value.Value;
                                                break;
                                            case "type":
                                                prop.type = value.Value;
                                                break;


                                        }

                                    }
                                    sharepeleList.propertyList.Add(prop);
                                }
                            }
                            // A repeated pin id within one list throws ArgumentException here as
                            // well.
                            splist.dic_SharedPin.Add(sharepeleList.id, sharepeleList);
                        }

                    }
                    // Lists whose id equals the empty string are dropped before insertion;
                    // duplicate list ids throw.
                    if (splist.id != "")
                        sharedPinEntire.dic_sharepinlist.Add(splist.id, splist);
                }
                // Assigning null clears only this method's copy of the reference. The foreach
                // evaluated ProjectElement once and holds its own enumerator, so iteration over
                // the children continues unchanged, and the caller's variable still refers to its
                // element.
                ProjectElement = null;


            }
            // The returned manager holds only the lists; its baseid and id are whatever the
            // SharedPinMgr constructor sets.
            return sharedPinEntire;
        }

        /// <summary>
        /// Reads the first sharedconductormgr child of ProjectElement: its baseid and id, then each
        /// sharedconductor child into dic_sharedConductor and each sharedmulticore child into
        /// dic_sharedMulticore, keyed by id.
        /// </summary>
        public SharedConductorMgr ArrangeSharedConductorMgr(XmlElement ProjectElement)
        {
            SharedConductorMgr sharedConductorElement = new SharedConductorMgr();
            // tmp keeps the section found below. Without a sharedconductormgr child, it stays null
            // and the second loop throws NullReferenceException.
            XmlElement tmp =null;
            List<XmlElement> sharedConductorMgrList = new List<XmlElement>();
            foreach (XmlElement node in ProjectElement)
            {
                if (node.Name == "sharedconductormgr")
                {
                    tmp = node;
                    // Only baseid and id are read from the section element; the break after this
                    // loop keeps the first section found.
                    foreach (XmlAttribute value in node.Attributes)
                    {
                        if (value.Name == "baseid")
                        {
                            sharedConductorElement.baseid = value.Value;

                        }
                        if (value.Name == "id")
                        {
                            sharedConductorElement.id = value.Value;

                        }

                    }
                    break;
                }

            }
            // Children other than sharedconductor and sharedmulticore fall through both branches
            // and are ignored.
            foreach (XmlElement node in tmp)
            {
                if (node.Name == "sharedconductor")
                {
                    SharedConductor ShaElement = new SharedConductor();
                    // Conductor attributes map by exact name, and unlisted names are dropped.
                    // Field spellings differ in places, as with customerpartnumber feeding
                    // customerpartNumber and revision feeding revsion.
                    foreach (XmlAttribute subnodevlue in node.Attributes)
                    {
                        switch (subnodevlue.Name)
                        {
                            case "baseid":
                                ShaElement.baseid = subnodevlue.Value;
                                break;
                            case "id":
                                ShaElement.id = subnodevlue.Value;
                                break;
                            case "name":
                                ShaElement.name = subnodevlue.Value;
                                break;
                            case "groupname":
                                ShaElement.groupname = subnodevlue.Value;
                                break;
                            case "typecodedesc":
                                ShaElement.typecodedesc = subnodevlue.Value;
                                break;
                            case "typecode":
                                ShaElement.typecode = subnodevlue.Value;
                                break;
                            case "matcodedesc":
                                ShaElement.matcodedesc = subnodevlue.Value;
                                break;
                            case "colordesc":
                                ShaElement.colordesc = subnodevlue.Value;
                                break;
                            case "partdesc":
                                ShaElement.partdesc = subnodevlue.Value;
                                break;
                            case "suppliername":
                                ShaElement.suppliername = subnodevlue.Value;
                                break;
                            case "supplierpartnumber":
                                ShaElement.supplierpartnumber = subnodevlue.Value;
                                break;
                            case "customername":
                                ShaElement.customername = subnodevlue.Value;
                                break;
                            case "customerpartnumber":
                                ShaElement.customerpartNumber = subnodevlue.Value;
                                break;
                            case "partnumber":
                                ShaElement.partnumber = subnodevlue.Value;
                                break;
                            case "type":
                                ShaElement.type = subnodevlue.Value;
                                break;
                            case "outsidediameter":
                                ShaElement.outsidediameter = Convert.ToDouble(subnodevlue.Value);
                                break;
                            case "wirecsa":
                                ShaElement.wirecsa =Convert.ToDouble(subnodevlue.Value);
                                break;
                            case "wirespec":
                                ShaElement.wirespec = subnodevlue.Value;
                                break;
                            case "wirematerial":
                                ShaElement.wirematerial = subnodevlue.Value;
                                break;
                            case "wirecolor":
                                ShaElement.wirecolor = subnodevlue.Value;
                                break;
                            case "optionexpression":
                                ShaElement.optionexpression = subnodevlue.Value;
                                break;
                            case "revision":
                                ShaElement.revsion = subnodevlue.Value;
                                break;
                            // wirelength is kept as text here, while outsidediameter and wirecsa
                            // are converted to double.
                            case "wirelength":
                                ShaElement.wirelength = subnodevlue.Value;
                                break;
                            case "harness":
                                ShaElement.harness = subnodevlue.Value;
                                break;
                        }
                    }
                    // Only property children are read. Each gets name, type and val and is
                    // appended to propertyList in document order, with no filter on an empty name.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "property")
                        {
                            property prop = new property();
                            foreach (XmlAttribute value in node1.Attributes)
                            {
                                switch (value.Name)
                                {
                                    case "name":
                                        prop.name = value.Value;
                                        break;
                                    case "type":
                                        prop.type = value.Value;
                                        break;
                                    case "val":
                                        prop.val = value.Value;
                                        break;


                                }

                            }
                           ShaElement.propertyList.Add(prop);
                        }

                    }
                    // Conductors are kept only when their id differs from the empty string, and a
                    // repeated id throws ArgumentException.
                    if (ShaElement.id != "")
                        sharedConductorElement.dic_sharedConductor.Add(ShaElement.id, ShaElement);

                }
                else if (node.Name == "sharedmulticore")
                {
                    sharedmulticore sharedmulticoreElement = new sharedmulticore();
                    foreach (XmlAttribute subnodevalue in node.Attributes)
                    {
                        switch (subnodevalue.Name)
                        {
                            case "baseid":
                                sharedmulticoreElement.baseid = subnodevalue.Value;
                                break;
                            case "id":
                                sharedmulticoreElement.id = subnodevalue.Value;
                                break;
                            case "name":
                                sharedmulticoreElement.name = subnodevalue.Value;
                                break;
                            case "suppliername":
                                sharedmulticoreElement.suppliername = subnodevalue.Value;
                                break;
                            case "supplierpartnumber":
                                sharedmulticoreElement.supplierpartnumber = subnodevalue.Value;
                                break;
                            case "customername":
                                sharedmulticoreElement.customername = subnodevalue.Value;
                                break;
                            case "customerpartnumber":
                                sharedmulticoreElement.customerpartnumber = subnodevalue.Value;
                                break;
                            case "partnumber":
                                sharedmulticoreElement.partnumber = subnodevalue.Value;
                                break;
                            case "revision":
                                sharedmulticoreElement.revision = subnodevalue.Value;
                                break;
                            case "weight":
                                sharedmulticoreElement.weight = Convert.ToDouble(subnodevalue.Value);
                                break;
                            case "sheathtype":
                                sharedmulticoreElement.sheathtype = subnodevalue.Value;
                                break;




                        }
                    }
                    // Two child kinds are read, sharedconductormember and sharedindicatortype, and
                    // any other child is skipped.
                    foreach (XmlElement node1 in node)
                    {

                        // Each sharedconductormember adds its ref value to sharedconductmember in
                        // document order. A multicore with members ref=C1 then ref=C2 ends with
                        // the list C1, C2.
                        if (node1.Name == "sharedconductormember")
                        {
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "ref")
                                {
                                    sharedmulticoreElement.sharedconductmember.Add(values.Value);
                                }
                            }

                        }
                        else if (node1.Name == "sharedindicatortype")
                        {
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "type")
                                {
                                    sharedmulticoreElement.sharedindicatortype = values.Value;
                                }
                            }
                        }


                    }
                    // Multicores are added without the empty-id check used for conductors; a
                    // repeated id throws ArgumentException.
                    sharedConductorElement.dic_sharedMulticore.Add(sharedmulticoreElement.id,sharedmulticoreElement);

                }
            }
            // The result carries the section's baseid and id and both dictionaries, either of
            // which may be empty.
            return sharedConductorElement;
        }
        /// <summary>
        /// Parses sharedconductor and sharedmulticore elements that are direct children of
        /// ProjectElement, with the same attribute and child rules as ArrangeSharedConductorMgr. No
        /// section element is looked up, so the result's baseid and id stay at SharedConductorMgr's
        /// defaults.
        /// </summary>
        public SharedConductorMgr PartArrangeSharedConductorMgr(XmlElement ProjectElement)
        {
            SharedConductorMgr sharedConductorElement = new SharedConductorMgr();
            
            foreach (XmlElement node in ProjectElement)
            {
                // Direct children with any other tag are ignored, so the argument can mix
                // conductors, multicores and other elements.
                if (node.Name == "sharedconductor")
                {
                    SharedConductor ShaElement = new SharedConductor();
                    foreach (XmlAttribute subnodevlue in node.Attributes)
                    {
                        switch (subnodevlue.Name)
                        {
                            case "baseid":
                                ShaElement.baseid = subnodevlue.Value;
                                break;
                            case "id":
                                ShaElement.id = subnodevlue.Value;
                                break;
                            case "name":
                                ShaElement.name = subnodevlue.Value;
                                break;
                            case "groupname":
                                ShaElement.groupname = subnodevlue.Value;
                                break;
                            case "typecodedesc":
                                ShaElement.typecodedesc = subnodevlue.Value;
                                break;
                            case "typecode":
                                ShaElement.typecode = subnodevlue.Value;
                                break;
                            case "matcodedesc":
                                ShaElement.matcodedesc = subnodevlue.Value;
                                break;
                            case "colordesc":
                                ShaElement.colordesc = subnodevlue.Value;
                                break;
                            case "partdesc":
                                ShaElement.partdesc = subnodevlue.Value;
                                break;
                            case "suppliername":
                                ShaElement.suppliername = subnodevlue.Value;
                                break;
                            case "supplierpartnumber":
                                ShaElement.supplierpartnumber = subnodevlue.Value;
                                break;
                            case "customername":
                                ShaElement.customername = subnodevlue.Value;
                                break;
                            case "customerpartnumber":
                                ShaElement.customerpartNumber = subnodevlue.Value;
                                break;
                            case "partnumber":
                                ShaElement.partnumber = subnodevlue.Value;
                                break;
                            case "type":
                                ShaElement.type = subnodevlue.Value;
                                break;
                            case "outsidediameter":
                                ShaElement.outsidediameter = Convert.ToDouble(subnodevlue.Value);
                                break;
                            case "wirecsa":
                                ShaElement.wirecsa = Convert.ToDouble(subnodevlue.Value);
                                break;
                            case "wirespec":
                                ShaElement.wirespec = subnodevlue.Value;
                                break;
                            case "wirematerial":
                                ShaElement.wirematerial = subnodevlue.Value;
                                break;
                            case "wirecolor":
                                ShaElement.wirecolor = subnodevlue.Value;
                                break;
                            case "optionexpression":
                                ShaElement.optionexpression = subnodevlue.Value;
                                break;
                            case "revision":
                                ShaElement.revsion = subnodevlue.Value;
                                break;
                            case "wirelength":
                                ShaElement.wirelength = subnodevlue.Value;
                                break;
                            case "harness":
                                ShaElement.harness = subnodevlue.Value;
                                break;
                        }
                    }
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "property")
                        {
                            property prop = new property();
                            foreach (XmlAttribute value in node1.Attributes)
                            {
                                switch (value.Name)
                                {
                                    case "name":
                                        prop.name = value.Value;
                                        break;
                                    case "type":
                                        prop.type = value.Value;
                                        break;
                                    case "val":
                                        prop.val = value.Value;
                                        break;


                                }

                            }
                            ShaElement.propertyList.Add(prop);
                        }

                    }
                    // As before, only conductors whose id differs from the empty string are
                    // stored, and a duplicate id throws.
                    if (ShaElement.id != "")
                        sharedConductorElement.dic_sharedConductor.Add(ShaElement.id, ShaElement);

                }
                else if (node.Name == "sharedmulticore")
                {
                    // Multicore parsing here is the same as in the full parser, including member
                    // refs kept in document order.
                    sharedmulticore sharedmulticoreElement = new sharedmulticore();
                    foreach (XmlAttribute subnodevalue in node.Attributes)
                    {
                        switch (subnodevalue.Name)
                        {
                            case "baseid":
                                sharedmulticoreElement.baseid = subnodevalue.Value;
                                break;
                            case "id":
                                sharedmulticoreElement.id = subnodevalue.Value;
                                break;
                            case "name":
                                sharedmulticoreElement.name = subnodevalue.Value;
                                break;
                            case "suppliername":
                                sharedmulticoreElement.suppliername = subnodevalue.Value;
                                break;
                            case "supplierpartnumber":
                                sharedmulticoreElement.supplierpartnumber = subnodevalue.Value;
                                break;
                            case "customername":
                                sharedmulticoreElement.customername = subnodevalue.Value;
                                break;
                            case "customerpartnumber":
                                sharedmulticoreElement.customerpartnumber = subnodevalue.Value;
                                break;
                            case "partnumber":
                                sharedmulticoreElement.partnumber = subnodevalue.Value;
                                break;
                            case "revision":
                                sharedmulticoreElement.revision = subnodevalue.Value;
                                break;
                            case "weight":
                                sharedmulticoreElement.weight = Convert.ToDouble(subnodevalue.Value);
                                break;
                            case "sheathtype":
                                sharedmulticoreElement.sheathtype = subnodevalue.Value;
                                break;




                        }
                    }
                    foreach (XmlElement node1 in node)
                    {

                        if (node1.Name == "sharedconductormember")
                        {
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "ref")
                                {
                                    sharedmulticoreElement.sharedconductmember.Add(values.Value);
                                }
                            }

                        }
                        else if (node1.Name == "sharedindicatortype")
                        {
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "type")
                                {
                                    sharedmulticoreElement.sharedindicatortype = values.Value;
                                }
                            }
                        }


                    }
                    // A multicore is added without any id filter, so a repeated id throws
                    // ArgumentException.
                    sharedConductorElement.dic_sharedMulticore.Add(sharedmulticoreElement.id, sharedmulticoreElement);

                }

            }
            // Clearing the parameter affects only this method's copy; the caller's element is
            // untouched and the result is already complete.
            ProjectElement = null;
            return sharedConductorElement;
        }
        /// <summary>
        /// Parses one connectivity section into a connectivity model, sorting its children by tag
        /// into separate dictionaries: devices and grounddevices into dic_device, connectors into
        /// dic_conn, and splices, wires, multicores, nets and shields into their own dictionaries.
        /// The argument may be the connectivity element itself or an element that contains it.
        /// </summary>
        public connectivity Arrangeconnectivity(XmlElement logicaldesign)
        {
            connectivity connectivityElement = new connectivity();
            XmlElement tmp = null;
            // The method dispatches on the argument's own tag, so a null argument throws
            // NullReferenceException here. When the tag is not connectivity, the children are
            // scanned without a break, so the last connectivity child wins. With none, tmp stays
            // null and the main loop throws NullReferenceException.
            if(logicaldesign.Name!="connectivity")
            {
            foreach (XmlElement node in logicaldesign)
                {
                    if (node.Name == "connectivity")
                    {
                        tmp = node;

                    }

                }
            }
            else if(logicaldesign.Name=="connectivity")
            {
                // When the caller already passes the connectivity element, it is used directly and
                // no child search happens.
                tmp = logicaldesign;
            }
            foreach (XmlElement node in tmp)
            {
                // grounddevice is matched here together with device, so both go through the same
                // parsing and land in dic_device, keyed by id.
                if (node.Name == "device" || node.Name=="grounddevice")
                {
                    // xmlconnectorDevice serves devices and connectors alike. This branch reads a
                    // smaller attribute set than the connector branch; matcodedesc, materialcode,
                    // colordesc, partdesc, type and owner are not read for devices.
                    xmlconnectorDevice DeviceElement = new xmlconnectorDevice();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "baseid":
                                DeviceElement.baseid = values.Value;
                                break;
                            case "name":
                                DeviceElement.name = values.Value;
                                break;
                            case "id":
                                DeviceElement.id = values.Value;
                                break;
                            case "groupname":
                                DeviceElement.groupName = values.Value;
                                break;
                            case "typecodedesc":
                                DeviceElement.typecdedesc = values.Value;
                                break;
                            case "typecode":
                                DeviceElement.typecode = values.Value;
                                break;
                            case "suppliername":
                                DeviceElement.suppliername = values.Value;
                                break;
                            case "supplierpartnumber":
                                DeviceElement.supplierpartnumber = values.Value;
                                break;
                            case "customername":
                                DeviceElement.customername = values.Value;
                                break;
                            case "customerpartnumber":
                                DeviceElement.customerpartnumber = values.Value;
                                break;
                            case "partnumber":
                                DeviceElement.partnumber = values.Value;
                                break;
                            case "weight":
                                DeviceElement.weight = Convert.ToDouble(values.Value);
                                break;
                            case "sharedsource":
                                DeviceElement.sharedsource = values.Value;
                                break;
                            case "harness":
                                DeviceElement.harness = values.Value;
                                break;

                        }
                    }
                    // Three child kinds are read, pin, property and symbolref, and other tags are
                    // skipped.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "pin")
                        {
                            // Each pin gets its own xmlpin, so property lists and references are
                            // not shared between pins.
                            xmlpin pintopicElement = new xmlpin();
                            foreach (XmlAttribute values1 in node1.Attributes)
                            {
                                switch (values1.Name)
                                {
                                    case "baseid":
                                        pintopicElement.baseid = values1.Value;
                                        break;
                                    case "name":
                                        pintopicElement.name = values1.Value;
                                        break;
                                    case "id":
                                        pintopicElement.id = values1.Value;
                                        break;
                                    // connectedpin and sharedpin are stored as raw reference
                                    // strings. No lookup into other dictionaries happens here, so
                                    // resolving them is left to whoever consumes the model.
                                    case "connectedpin":
                                        pintopicElement.connectedpin = values1.Value;
                                        break;
                                    case "sharedpin":
                                        pintopicElement.sharedpin = values1.Value;
                                        break;

                                }
                            }

                            // Pin properties are read from name, type and val and appended without
                            // any filter, in document order.
                            foreach (XmlElement bottomElement in node1)
                            {
                                if (bottomElement.Name == "property")
                                {
                                    property prop = new property();
                                    foreach (XmlAttribute value in bottomElement.Attributes)
                                    {
                                        if (value.Name == "name")
                                        {
                                            prop.name = value.Value;
                                        }
                                        if (value.Name == "type")
                                        {
                                            prop.type = value.Value;
                                        }
                                        if (value.Name == "val")
                                        {
                                            prop.val = value.Value;
                                        }
                                    }
                                    pintopicElement.propertyList.Add(prop);

                                }

                            }
                            // A device pin is skipped when its id is null or empty, and when the
                            // id is already present the first pin is kept. Duplicate pins
                            // therefore never throw in this branch, unlike the connector branch
                            // below.
                            if (!string.IsNullOrEmpty(pintopicElement.id) && !DeviceElement.dic_pin.ContainsKey(pintopicElement.id))
                            {

                                DeviceElement.dic_pin.Add(pintopicElement.id, pintopicElement);
                            }
                        }
                        else if (node1.Name == "property")
                        {
                            // Device-level properties use the same three attribute names as pin
                            // properties but are stored in PropertyList.
                            property prop = new property();
                            foreach (XmlAttribute value in node1.Attributes)
                            {
                                if (value.Name == "name")
                                {
                                    prop.name = value.Value;
                                }
                                if (value.Name == "type")
                                {
                                    prop.type = value.Value;
                                }
                                if (value.Name == "val")
                                {
                                    prop.val = value.Value;
                                }
                            }

                            // Device-level properties whose name equals the empty string are
                            // dropped, while pin-level properties above are kept whatever their
                            // name.
                            if (prop.name != "")
                            {
                                DeviceElement.PropertyList.Add(prop);
                            }

                        }
                        else if (node1.Name == "symbolref")
                        {
                            // The first symbol attribute is taken and the break ends the attribute
                            // scan. A second symbolref child would overwrite the value.
                            foreach (XmlAttribute value in node1.Attributes)
                            {
                                if (value.Name == "symbol")
                                {
                                    DeviceElement.symbolref = value.Value;
                                    break;
                                }
                            }

                        }
                    }
                    // Devices are keyed by id with no guard, so two devices or grounddevices
                    // sharing an id throw ArgumentException.
                    connectivityElement.dic_device.Add(DeviceElement.id, DeviceElement);
                }
                else if (node.Name == "connector")
                {
                    // A connector is read into the same xmlconnectorDevice type as a device but
                    // with the fuller attribute set, including owner and type.
                    xmlconnectorDevice DeviceElement = new xmlconnectorDevice();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "baseid":
                                DeviceElement.baseid = values.Value;
                                break;
                            case "name":
                                DeviceElement.name = values.Value;
                                break;
                            case "id":
                                DeviceElement.id = values.Value;
                                break;
                            case "groupname":
                                DeviceElement.groupName = values.Value;
                                break;
                            case "typecodedesc":
                                DeviceElement.typecdedesc = values.Value;
                                break;
                            case "typecode":
                                DeviceElement.typecode = values.Value;
                                break;
                            case "matcodedesc":
                                DeviceElement.matcodedesc = values.Value;
                                break;
                            case "materialcode":
                                DeviceElement.materialcode = values.Value;
                                break;
                            case "colordesc":
                                DeviceElement.colordesc = values.Value;
                                break;
                            case "partdesc":
                                DeviceElement.partdesc = values.Value;
                                break;
                            case "suppliername":
                                DeviceElement.suppliername = values.Value;
                                break;
                            case "supplierpartnumber":
                                DeviceElement.supplierpartnumber = values.Value;
                                break;
                            case "customername":
                                DeviceElement.customername = values.Value;
                                break;
                            case "customerpartnumber":
                                DeviceElement.customerpartnumber = values.Value;
                                break;
                            case "partnumber":
                                DeviceElement.partnumber = values.Value;
                                break;
                            case "type":
                                DeviceElement.type = values.Value;
                                break;
                            // owner is read only for connectors; devices leave it at its default.
                            case "owner":
                                DeviceElement.owner = values.Value;
                                break;
                            case "weight":
                                DeviceElement.weight = Convert.ToDouble(values.Value);
                                break;
                            case "sharedsource":
                                DeviceElement.sharedsource = values.Value;
                                break;
                            case "harness":
                                DeviceElement.harness = values.Value;
                                break;



                        }
                    }
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "pin")
                        {
                            xmlpin pintopicElement = new xmlpin();
                            foreach (XmlAttribute values1 in node1.Attributes)
                            {
                                switch (values1.Name)
                                {
                                    case "baseid":
                                        pintopicElement.baseid = values1.Value;
                                        break;
                                    case "name":
                                        pintopicElement.name = values1.Value;
                                        break;
                                    case "id":
                                        pintopicElement.id = values1.Value;
                                        break;
                                    case "connectedpin":
                                        pintopicElement.connectedpin = values1.Value;
                                        break;
                                    case "sharedpin":
                                        pintopicElement.sharedpin = values1.Value;
                                        break;

                                }
                            }

                            foreach (XmlElement bottomElement in node1)
                            {
                                if (bottomElement.Name == "property")
                                {
                                    property prop = new property();
                                    foreach (XmlAttribute value in bottomElement.Attributes)
                                    {
                                        if (value.Name == "name")
                                        {
                                            prop.name = value.Value;
                                        }
                                        if (value.Name == "type")
                                        {
                                            prop.type = value.Value;
                                        }
                                        if (value.Name == "val")
                                        {
                                            prop.val = value.Value;
                                        }
                                    }
                                    pintopicElement.propertyList.Add(prop);

                                }

                            }
                            // Connector pins are filtered only on an id that equals the empty
                            // string. A repeated pin id throws ArgumentException, because there is
                            // no ContainsKey check as in the device branch.
                            if (pintopicElement.id != "")
                            {
                                DeviceElement.dic_pin.Add(pintopicElement.id, pintopicElement);

                            }
                        }
                        else if (node1.Name == "property")
                        {
                            property prop = new property();
                            foreach (XmlAttribute value in node1.Attributes)
                            {
                                if (value.Name == "name")
                                {
                                    prop.name = value.Value;
                                }
                                if (value.Name == "type")
                                {
                                    prop.type = value.Value;
                                }
                                if (value.Name == "val")
                                {
                                    prop.val = value.Value;
                                }
                            }

                            // Connector-level properties are dropped when their name equals the
                            // empty string, matching the device rule.
                            if (prop.name != "")
                            {
                                DeviceElement.PropertyList.Add(prop);
                            }

                        }
                        else if (node1.Name == "symbolref")
                        {
                            foreach (XmlAttribute value in node1.Attributes)
                            {
                                if (value.Name == "symbol")
                                {
                                    DeviceElement.symbolref = value.Value;
                                    break;
                                }
                            }

                        }
                    }
                    // Connectors are keyed by id in dic_conn; a repeated id throws
                    // ArgumentException.
                    connectivityElement.dic_conn.Add(DeviceElement.id, DeviceElement);
                }
                else if (node.Name == "splice")
                {
                    // A splice reads identity and part attributes plus splicetype; unlike devices
                    // and connectors, its weight is stored as the raw string, with no numeric
                    // conversion.
                    xmlsplice Splice = new xmlsplice();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "baseid":
                                Splice.baseid = values.Value;
                                break;
                            case "name":
                                Splice.name = values.Value;
                                break;
                            case "id":
                                Splice.id = values.Value;
                                break;
                            case "suppliername":
                                Splice.suppliername = values.Value;
                                break;
                            case "supplierpartnumber":
                                Splice.supplierpartnumber = values.Value;
                                break;
                            case "customername":
                                Splice.customername = values.Value;
                                break;
                            case "customerpartnumber":
                                Splice.customerpartnumber = values.Value;
                                break;
                            case "partnumber":
                                Splice.partnumber = values.Value;
                                break;
                            case "weight":
                                Splice.weight = values.Value;
                                break;
                            case "splicetype":
                                Splice.splicetype = values.Value;
                                break;


                        }
                    }
                    // Only pin children of a splice are collected, and other child tags are
                    // skipped at this level.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "pin")
                        {
                            xmlpin pintopicElement = new xmlpin();
                            foreach (XmlAttribute values1 in node1.Attributes)
                            {
                                switch (values1.Name)
                                {
                                    case "baseid":
                                        pintopicElement.baseid = values1.Value;
                                        break;
                                    case "name":
                                        pintopicElement.name = values1.Value;
                                        break;
                                    case "id":
                                        pintopicElement.id = values1.Value;
                                        break;
                                    // Splice pins read a sealed flag, which device and connector
                                    // pins do not. It changes only on the exact strings false or
                                    // true.
                                    case "sealed":
                                        if (values1.Value == "false")
                                        {
                                            pintopicElement.Sealed = false;

                                        }
                                        else if (values1.Value == "true")
                                        {
                                            pintopicElement.Sealed = true;
                                        }


                                        break;

                                }
                            }

                            foreach (XmlElement bottomElement in node1)
                            {
                                // Each property child of a splice pin is appended to that pin's
                                // propertyList in document order.
                                if (bottomElement.Name == "property")
                                {
                                    property prop = new property();
                                    foreach (XmlAttribute value in bottomElement.Attributes)
                                    {
                                        if (value.Name == "name")
                                        {
                                            prop.name = value.Value;
                                        }
                                        if (value.Name == "type")
                                        {
                                            prop.type = value.Value;
                                        }
                                        if (value.Name == "val")
                                        {
                                            prop.val = value.Value;
                                        }
                                    }
                                    pintopicElement.propertyList.Add(prop);

                                }
                                else if (node1.Name == "symbolref")
                                {
                                    foreach (XmlAttribute value in node1.Attributes)
                                    {
                                        if (value.Name == "symbol")
                                        {
                                            Splice.symbolref = value.Value;
                                            break;
                                        }
                                    }

                                }

                            }
                            // Splice pins whose id equals the empty string are dropped; a repeated
                            // id throws ArgumentException.
                            if (pintopicElement.id != "")
                            {
                                Splice.dic_pin.Add(pintopicElement.id, pintopicElement);

                            }
                        }

                    }
                    // Splices are keyed by id with no guard.
                    connectivityElement.dic_splice.Add(Splice.id, Splice);

                }
                else if (node.Name == "wire")
                {
                    // Wire attributes include links to other objects, startpinref and
                    // sharedconductor, kept as plain strings. outsidediameter, wirecsa and weight
                    // become doubles, while wirelength stays text.
                    xmlwire wire = new xmlwire();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "baseid":
                                wire.baseid = values.Value;
                                break;
                            case "name":
                                wire.name = values.Value;
                                break;
                            case "id":
                                wire.id = values.Value;
                                break;
                            case "typecodedesc":
                                wire.typecodedesc = values.Value;
                                break;
                            case "typecode":
                                wire.typecode = values.Value;
                                break;
                            case "matcodedesc":
                                wire.matcodedesc = values.Value;
                                break;
                            case "colordesc":
                                wire.colordesc = values.Value;
                                break;
                            case "partdesc":
                                wire.partdesc = values.Value;
                                break;
                            case "suppliername":
                                wire.suppliername = values.Value;
                                break;
                            case "supplierpartnumber":
                                wire.supplierpartnumber = values.Value;
                                break;
                            case "customername":
                                wire.customername = values.Value;
                                break;
                            case "customerpartnumber":
                                wire.customerpartNumber = values.Value;
                                break;
                            case "partnumber":
                                wire.partnumber = values.Value;
                                break;
                            case "outsidediameter":
                                wire.outsidediameter = Convert.ToDouble(values.Value);
                                break;
                            case "wirecsa":
                                wire.wirecsa = Convert.ToDouble(values.Value);
                                break;
                            case "wirespec":
                                wire.wirespec = values.Value;
                                break;
                            case "wirematerial":
                                wire.wirematerial = values.Value;
                                break;
                            case "wirecolor":
                                wire.wirecolor = values.Value;
                                break;
                            case "optionexpression":
                                wire.optionexpression =values.Value;
                                break;
                            case "weight":
                                wire.weight = Convert.ToDouble(values.Value);
                                break;
                            // startpinref names a pin by reference only; nothing here checks that
                            // the pin exists in any device, connector or splice.
                            case "startpinref":
                                wire.startpinref = values.Value;
                                break;
                            case "sharedconductor":
                                wire.sharedconductor = values.Value;
                                break;
                            case "wirelength":
                                wire.wirelength = values.Value;
                                break;
                            case "harness":
                                wire.harness = values.Value;
                                break;

                        }
                    }
                    foreach (XmlElement node1 in node)
                    {
                        // Each centerstripsplice adds its spliceref to splicerefs, and each
                        // connection adds its pinref to connectionPin, both in document order. A
                        // wire with connections to P1 then P2 gets connectionPin holding P1, P2,
                        // so list position follows the file.
                        if(node1.Name=="centerstripsplice")
                        {
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "spliceref")
                                {
                                    wire.splicerefs.Add(values.Value);
                                }
                            }

                        }
                        else if (node1.Name == "connection")
                        {
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "pinref")
                                {
                                    wire.connectionPin.Add(values.Value);
                                }

                            }

                        }
                        else if(node1.Name=="property")
                        {
                            // Wire properties are appended without the empty-name filter used for
                            // device and connector properties.
                            property prop = new property();
                            foreach (XmlAttribute value in node1.Attributes)
                            {
                                if (value.Name == "name")
                                {
                                    prop.name = value.Value;
                                }
                                if (value.Name == "type")
                                {
                                    prop.type = value.Value;
                                }
                                if (value.Name == "val")
                                {
                                    prop.val = value.Value;
                                }
                            }
                            wire.PropertyList.Add(prop);
                        }
                    }
                    // Wires are keyed by id; a repeated id throws ArgumentException.
                    connectivityElement.dic_wire.Add(wire.id, wire);
                }
                else if (node.Name == "multicore")
                {
                    // A multicore reads sheathtype, nameindex, sharedsource and shieldconductor as
                    // text; no numeric attributes are parsed for it.
                    xmlmulticore xmlMultiTop = new xmlmulticore();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "baseid":
                                xmlMultiTop.baseid = values.Value;
                                break;
                            case "name":
                                xmlMultiTop.name = values.Value;
                                break;
                            case "id":
                                xmlMultiTop.id = values.Value;
                                break;
                            case "sheathtype":
                                xmlMultiTop.sheathtype = values.Value;
                                break;
                            case "nameindex":
                                xmlMultiTop.nameindex = values.Value;
                                break;
                            case "sharedsource":
                                xmlMultiTop.sharedsource = values.Value;
                                break;
                            case "shieldconductor":
                                xmlMultiTop.shieldconductor = values.Value;
                                break;


                        }
                    }
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "indicator")
                        {
                            // Each indicator child produces a new indicator built from baseid,
                            // name, id, type and nameindex.
                            indicator xmlIndicator = new indicator();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "baseid")
                                {
                                    xmlIndicator.baseid = values.Value;

                                }
                                else if (values.Name == "name")
                                {
                                    xmlIndicator.name = values.Value;

                                }
                                else if (values.Name == "id")
                                {
                                    xmlIndicator.id = values.Value;

                                }
                                else if (values.Name == "type")
                                {
                                    xmlIndicator.type = values.Value;

                                }
                                else if (values.Name == "nameindex")
                                {
                                    xmlIndicator.nameindex = values.Value;

                                }
                            }
                            // The multicore holds one indicator, so each indicator child replaces
                            // the previous one and the last is kept.
                            xmlMultiTop.xmlindicator = xmlIndicator;
                        }
                        else if(node1.Name=="member")
                        {
                            foreach (XmlAttribute value in node1.Attributes)
                            {
                                if (value.Name == "ref")
                                {
                                    xmlMultiTop.memberList.Add(value.Value);
                                }
                            }
                        }
                        

                    }
                    // Multicores are keyed by id with no guard.
                    connectivityElement.dic_multicore.Add(xmlMultiTop.id, xmlMultiTop);
                }
                else if(node.Name=="net")
                {
                    // Only a net's attributes are read; child elements of a net are not visited.
                    xmlnet xmlnetTop = new xmlnet();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "baseid":
                                xmlnetTop.baseid = values.Value;
                                break;
                            case "name":
                                xmlnetTop.baseid = values.Value;
                                break;
                            case "id":
                                xmlnetTop.baseid = values.Value;
                                break;
                            case "suppliername":
                                xmlnetTop.suppliername = values.Value;
                                break;
                            case "supplierpartnumber":
                                xmlnetTop.supplierpartnumber = values.Value;
                                break;
                            case "customername":
                                xmlnetTop.customername = values.Value;
                                break;
                            case "customerpartnumber":
                                xmlnetTop.customerpartNumber = values.Value;
                                break;
                            case "partnumber":
                                xmlnetTop.partnumber = values.Value;
                                break;
                            case "outsidediameter":
                                xmlnetTop.outsidediameter =Convert.ToDouble(values.Value);
                                break;
                            case "wirecsa":
                                xmlnetTop.wirecsa = Convert.ToDouble(values.Value);
                                break;
                            case "wirespec":
                                xmlnetTop.wirespec = values.Value;
                                break;
                            case "wirematerial":
                                xmlnetTop.wirematerial = values.Value;
                                break;
                            case "wirecolor":
                                xmlnetTop.wirecolor = values.Value;
                                break;
                            case "sharedconductor":
                                xmlnetTop.sharedconductor = values.Value;
                                break;


                        }
                    }
                    // Nets are keyed by the value left in baseid after the attribute loop, not by
                    // the id field; a repeated key throws ArgumentException.
                    connectivityElement.dic_net.Add(xmlnetTop.baseid, xmlnetTop);
                }
                else if(node.Name=="shield")
                {
                    // Shield attributes include shieldbody as text and weight as a double.
                    xmlshield xmlShield = new xmlshield();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "baseid":
                                xmlShield.baseid = values.Value;
                                break;
                            case "name":
                                xmlShield.name = values.Value;
                                break;
                            case "id":
                                xmlShield.id = values.Value;
                                break;
                            case "suppliername":
                                xmlShield.suppliername = values.Value;
                                break;
                            case "supplierpartnumber":
                                xmlShield.supplierpartnumber = values.Value;
                                break;
                            case "customername":
                                xmlShield.customername = values.Value;
                                break;
                            case "customerpartnumber":
                                xmlShield.customerpartnumber = values.Value;
                                break;
                            case "partnumber":
                                xmlShield.partnumber = values.Value;
                                break;
                            case "weight":
                                xmlShield.weight = Convert.ToDouble(values.Value);
                                break;
                            // Unlike a wire, a shield's wirelength is converted to double, so a
                            // non-numeric length throws FormatException here.
                            case "wirelength":
                                xmlShield.wirelength = Convert.ToDouble(values.Value);
                                break;
                            case "shieldbody":
                                xmlShield.shieldbody = values.Value;
                                break;




                        }
                    }
                    // Each connection child adds its pinref to the shield's connection list in
                    // document order; other children are skipped.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "connection")
                        {
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "pinref")
                                {
                                    xmlShield.connection.Add(values.Value);
                                }
                            }
                        }
                    }
                    // Shields are keyed by baseid; two shields with the same baseid throw
                    // ArgumentException.
                    connectivityElement.dic_shield.Add(xmlShield.baseid, xmlShield);
                }
                else if(node.Name=="grounddevice")
                {
                    // xmlGroundDevice stores only baseid, name and id from the element, and its
                    // pins go into a list.
                    xmlGroundDevice groundDeviceElement = new xmlGroundDevice();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        if (values.Name == "baseid")
                        {
                            groundDeviceElement.baseid = values.Value;
                        }
                        else if (values.Name == "name")
                        {
                            groundDeviceElement.name = values.Value;
                        }
                        else if (values.Name == "id")
                        {
                            groundDeviceElement.id = values.Value;
                        }

                    }
                    // Only pin children are read, each with baseid, id, name and its property
                    // children.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "pin")
                        {
                            xmlpin xmlInfo = new xmlpin();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "baseid")
                                {
                                    xmlInfo.baseid = values.Value;
                                }
                                else if (values.Name == "id")
                                {
                                    xmlInfo.id = values.Value;
                                }
                                else if (values.Name == "name")
                                {
                                    xmlInfo.name = values.Value;
                                }
                            }
                            foreach (XmlElement node2 in node1)
                            {
                                if (node2.Name == "property")
                                {
                                    property prop = new property();
                                    foreach (XmlAttribute value in node2.Attributes)
                                    {
                                        if (value.Name == "name")
                                        {
                                            prop.name = value.Value;
                                        }
                                        if (value.Name == "type")
                                        {
                                            prop.type = value.Value;
                                        }
                                        if (value.Name == "val")
                                        {
                                            prop.val = value.Value;
                                        }
                                    }
                                    xmlInfo.propertyList.Add(prop);
                                }


                            }

                            // Pins are appended to List_pin with no id filter, so pins with
                            // repeated or empty ids are all kept.
                            groundDeviceElement.List_pin.Add(xmlInfo);
                        }
                    }
                    // Ground devices are keyed by id in dic_ground.
                    connectivityElement.dic_ground.Add(groundDeviceElement.id,groundDeviceElement);

                }


            }
            // The returned model may have some dictionaries empty when the section lacks that kind
            // of element.
            return connectivityElement;

        }
        /// <summary>
        /// Walks the first "diagram" → first "diagramcontent" of a logical design and builds
        /// graphic objects for schematic indicators, connectors, wires, devices and property
        /// graphics into that diagram, keyed by its id in the result. A design without a diagram
        /// gives no diagram, and a diagram without content an empty one.
        /// </summary>
        public logicaldesign ArrangeLogicalDesign(XmlElement Logicaldesign)
        {
            // A fresh logicaldesign per call; a single diagram entry goes into its dic_diargram
            // when a diagram child exists.
            logicaldesign ChilListElement = new logicaldesign();
            XmlElement tmp = null;
            XmlElement tmpsub = null;
            // These instances only give the variables a starting value. Each branch below assigns
            // a new object before filling it, so values read for one XML element are never carried
            // over into the next.
            schemindicator SchemindicatorElement =new schemindicator();
            xmlarc arcElement = new xmlarc();
            xmlLine lineElement = new xmlLine();
            schemconnector schemConnectorElement = new schemconnector();
            attributetext attTextElement = new attributetext();
            schempin schempinElement = new schempin();
            xmlpolyline polylineElement = new xmlpolyline();
            xmlPoint PointElement = new xmlPoint();
            schemwire schemwireElement = new schemwire();
            schemsegment schemSegmentElement = new schemsegment();
            schemdevice SchemDevicetElement = new schemdevice();
            propertiedgraphic PropertyGraphicElement = new propertiedgraphic();
            propertiedtext propertiedtextElement = new propertiedtext();
            xmlpolygon xmlPolygonElement = new xmlpolygon();
            xmlcircle xmlCircleElement = new xmlcircle();
            xmlRectangle xmlRecatangleElement = new xmlRectangle();
            gfxgroup gfxgroupElement = new gfxgroup();
            // diagramElement is the one object that collects every graphic parsed below, in the
            // lists that match each element kind.
            xmlDiagram diagramElement = new xmlDiagram();

            // The first diagram child is used and later diagram children are ignored; the break
            // stops the scan.
            foreach (XmlElement node in Logicaldesign)
            {
                if (node.Name == "diagram")
                {
                     tmp = node;
                    break;
                }
            }
            if (tmp == null) return ChilListElement;
            // GetAttribute returns an empty string for a missing attribute, so a diagram without
            // id or name gets empty values, and that empty id becomes its dictionary key.
            diagramElement.id = tmp.GetAttribute("id");
            diagramElement.name = tmp.GetAttribute("name");
            ChilListElement.dic_diargram.Add(diagramElement.id, diagramElement);
            // Likewise, the first diagramcontent child is the one read.
            foreach (XmlElement node in tmp)
            {
                if (node.Name == "diagramcontent")
                {
                    tmpsub = node;
                    break;
                }
            }
            if (tmpsub == null) return ChilListElement;
            // Dispatches each content child by tag. Only schemindicator, schemconnector,
            // schemwire, schemdevice and propertiedgraphic are parsed, and anything else is
            // skipped.
            foreach (XmlElement node in tmpsub)
            {
                // A schemindicator is stored in the diagram's list_twistShield, with its arc and
                // line children as geometry.
                if (node.Name == "schemindicator")
                {
                     SchemindicatorElement = new schemindicator();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "id":
                                SchemindicatorElement.id = values.Value;
                                break;
                            case "y":
                                SchemindicatorElement.y = Convert.ToDouble(values.Value);
                                break;
                            case "x":
                                SchemindicatorElement.x = Convert.ToDouble(values.Value);
                                break;
                            // visibility changes only on the exact strings false or true; other
                            // text leaves the default.
                            case "visibility":
                                if (values.Value == "false")
                                {
                                    SchemindicatorElement.visibility = false;

                                }
                                else if (values.Value == "true")
                                {
                                    SchemindicatorElement.visibility = true;

                                }
                                break;
                            case "transform":
                                SchemindicatorElement.transform = values.Value;
                                break;
                            case "connref":
                                SchemindicatorElement.connref = values.Value;
                                break;


                        }
                    }
                    // Arc and line children are appended to list_arc and list_line in document
                    // order; other children are ignored.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "arc")
                        {
                            arcElement = new xmlarc();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "y":
                                        arcElement.y = Convert.ToDouble(values.Value);
                                        break;
                                    case "x":
                                        arcElement.x = Convert.ToDouble(values.Value);
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            arcElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            arcElement.visibility = true;

                                        }
                                        break;
                                    case "travelangle":
                                        arcElement.travelangle = Convert.ToDouble(values.Value);
                                        break;
                                    case "startangle":
                                        arcElement.startangle = Convert.ToDouble(values.Value);
                                        break;
                                    case "radius":
                                        arcElement.radius = Convert.ToDouble(values.Value);
                                        break;
                                }

                               
                            }
                            // Each arc keeps its centre x and y, radius, startangle and
                            // travelangle exactly as written, without unit conversion.
                            SchemindicatorElement.list_arc.Add(arcElement);

                        }
                        else if (node1.Name == "line")
                        {
                            lineElement = new xmlLine();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "y2":
                                        lineElement.y2 = Convert.ToDouble(values.Value);
                                        break;
                                    case "x2":
                                        lineElement.x2 = Convert.ToDouble(values.Value);
                                        break;
                                    case "y1":
                                        lineElement.y1 = Convert.ToDouble(values.Value);
                                        break;
                                    case "x1":
                                        lineElement.x1 = Convert.ToDouble(values.Value);
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            lineElement.visibility = false;
                                        }
                                        else if (values.Value == "true")
                                        {
                                            lineElement.visibility = true;
                                        }


                                        break;
                                }
                            }
                            SchemindicatorElement.list_line.Add(lineElement);


                        }
                    }
                    // Indicators are kept in a list, so repeated ids are allowed here, unlike
                    // keyed collections.
                    diagramElement.list_twistShield.Add(SchemindicatorElement);
                }
                else if (node.Name == "schemconnector")
                {
                    // A schemconnector carries its position, transform and connref, the last kept
                    // as a plain reference string.
                    schemConnectorElement = new schemconnector();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        switch (values.Name)
                        {
                            case "id":
                                schemConnectorElement.id = values.Value;
                                break;
                            case "y":
                                schemConnectorElement.y = Convert.ToDouble(values.Value);
                                break;
                            case "x":
                                schemConnectorElement.x = Convert.ToDouble(values.Value);
                                break;
                            case "visibility":
                                if (values.Value == "false")
                                {
                                    schemConnectorElement.visibility = false;

                                }
                                else if (values.Value == "true")
                                {
                    schemConnectorElement.visibility = true;

                                }
                                break;
                            case "transform":
                                schemConnectorElement.transform = values.Value;
                                break;
                            case "connref":
                                schemConnectorElement.connref = values.Value;
                                break;


                        }
                    }
                    // A connector's children can be attributetext, schempin, arc, line or
                    // polyline. Each goes into its own collection, and lists keep document order.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "attributetext")
                        {
                            attTextElement = new attributetext();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "id":
                                        attTextElement.id = values.Value;
                                        break;
                                    case "height":
                                        attTextElement.height = Convert.ToDouble(values.Value);
                                        break;
                                    case "y":
                                        attTextElement.y = Convert.ToDouble(values.Value);
                                        break;
                                    case "x":
                                        attTextElement.x = Convert.ToDouble(values.Value);
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            attTextElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            attTextElement.visibility = true;

                                        }
                                        break;
                                    case "rotation":
                                        attTextElement.rotation = Convert.ToDouble(values.Value);
                                        break;
                                    case "nameref":
                                        attTextElement.nameref = values.Value;
                                        break;
                                }
                            }
                            // Connector attribute texts are collected in a list, so every
                            // attributetext child is kept.
                            schemConnectorElement.List_attributetext.Add(attTextElement);
                        }
                        else if (node1.Name == "schempin")
                        {
                            // Each schempin gets a new object with position, transform and
                            // connref, plus one attribute text.
                            schempinElement = new schempin();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "id":
                                        schempinElement.id = values.Value;
                                        break;
                                    case "y":
                                        schempinElement.y = Convert.ToDouble(values.Value);
                                        break;
                                    case "x":
                                        schempinElement.x = Convert.ToDouble(values.Value);
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            schempinElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            schempinElement.visibility = true;

                                        }
                                        break;
                                    case "transform":
                                        schempinElement.transform = values.Value;
                                        break;
                                    case "connref":
                                        schempinElement.connref = values.Value;
                                        break;


                                }
                            }
                            // A pin keeps one AttributeText, so with several attributetext
                            // children the last one replaces the earlier ones.
                            foreach (XmlElement node2 in node1)
                            {
                                if (node2.Name == "attributetext")
                                {
                                    attTextElement = new attributetext();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        switch (values.Name)
                                        {
                                            case "id":
                                                attTextElement.id = values.Value;
                                                break;
                                            case "height":
                                                attTextElement.height = Convert.ToDouble(values.Value);
                                                break;
                                            case "y":
                                                attTextElement.y = Convert.ToDouble(values.Value);
                                                break;
                                            case "x":
                                                attTextElement.x = Convert.ToDouble(values.Value);
                                                break;
                                            case "visibility":
                                                if (values.Value == "false")
                                                {
                                                    attTextElement.visibility = false;

                                                }
                                                else if (values.Value == "true")
                                                {
                                                    attTextElement.visibility = true;

                                                }
                                                break;
                                            case "rotation":
                                                attTextElement.rotation = Convert.ToDouble(values.Value);
                                                break;
                                            case "nameref":
                                                attTextElement.nameref = values.Value;
                                                break;
                                        }
                                    }
                                    schempinElement.AttributeText = attTextElement;

                                }
                            }
                            // Pins are keyed by id; two pins with the same id under one connector
                            // throw ArgumentException.
                            schemConnectorElement.dic_pin.Add(schempinElement.id, schempinElement);
                        }
                        else if (node1.Name == "arc")
                        {
                            arcElement = new xmlarc();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "y":
                                        arcElement.y = Convert.ToDouble(values.Value);
                                        break;
                                    case "x":
                                        arcElement.x = Convert.ToDouble(values.Value);
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            arcElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            arcElement.visibility = true;

                                        }

                                        break;
                                    case "travelangle":
                                        arcElement.travelangle = Convert.ToDouble(values.Value);
                                        break;
                                    case "startangle":
                                        arcElement.startangle = Convert.ToDouble(values.Value);
                                        break;
                                    case "radius":
                                        arcElement.radius = Convert.ToDouble(values.Value);
                                        break;
                                }
                            }
                            schemConnectorElement.list_arc.Add(arcElement);

                        }
                        else if (node1.Name == "line")
                        {
                            // Line attributes are the two endpoints x1, y1 and x2, y2 plus
                            // visibility; the order of cases in the switch does not matter.
                            lineElement = new xmlLine();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            lineElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            lineElement.visibility = true;

                                        }
                                        break;
                                    case "y2":
                                        lineElement.y2 = Convert.ToDouble(values.Value);
                                        break;
                                    case "x2":
                                        lineElement.x2 = Convert.ToDouble(values.Value);
                                        break;
                                    case "y1":
                                        lineElement.y1 = Convert.ToDouble(values.Value);
                                        break;
                                    case "x1":
                                        lineElement.x1 = Convert.ToDouble(values.Value);
                                        break;

                                }
                            }
                            schemConnectorElement.list_line.Add(lineElement);

                        }
                        else if(node1.Name=="polyline")
                        {
                            // A polyline reads only visibility from its own attributes, while its
                            // shape comes from point children.
                            polylineElement = new xmlpolyline();
                            foreach(XmlAttribute values in node1.Attributes)
                            {
                                if(values.Name=="visibility")
                                {
                                    if(values.Value =="false")
                                    {
                                        polylineElement.visibility = false;


                                    }
                                    else if(values.Value =="true")
                                    {
                                        polylineElement.visibility = true;

                                    }
                                }
                            }
                            // Points are appended in document order, which is the drawing order.
                            // Points at (0,0), (10,0) and (10,5) produce a list with those three
                            // points in that sequence.
                            foreach(XmlElement node2 in node1)
                            {
                                if(node2.Name=="point")
                                {
                                    PointElement = new xmlPoint();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if(values.Name=="y")
                                        {
                                            PointElement.y = Convert.ToDouble(values.Value);

                                        }
                                        else if(values.Name=="x")
                                        {
                                            PointElement.x = Convert.ToDouble(values.Value);

                                        }
                                    } 
                                    polylineElement.list_point.Add(PointElement);
                                }
                            }
                            // Connectors collect every polyline in list_polyline.
                            schemConnectorElement.list_polyline.Add(polylineElement);

                        }

                    }
                    // The filled connector is appended to list_connector.
                    diagramElement.list_connector.Add(schemConnectorElement);
                }
                else if(node.Name=="schemwire")
                {
                    // A schemwire reads id, visibility and connref; its geometry comes entirely
                    // from schemsegment children.
                    schemwireElement = new schemwire();
                    foreach(XmlAttribute values in node.Attributes)
                    {
                        switch(values.Name)
                        {
                            case "id":
                                schemwireElement.id = values.Value;
                                break;
                            case "visibility":
                                if(values.Value =="false")
                                {
                                    schemwireElement.visibility = false;

                                }
                                else if(values.Value =="true")
                                {
                                    schemwireElement.visibility = true;

                                }
                                break;
                            case "connref":
                                schemwireElement.connref = values.Value;
                                break;

                        }
                    }
                    // Each schemsegment carries its own endpoints. A wire drawn from (0,0) to
                    // (5,0) to (5,8) is two segments kept in that order, and attribute texts under
                    // a segment stay with that segment.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "schemsegment")
                        {
                            schemSegmentElement = new schemsegment();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "id":
                                        schemSegmentElement.id = values.Value;
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            schemSegmentElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            schemSegmentElement.visibility = true;

                                        }
                                        break;
                                    case "y2":
                                        schemSegmentElement.y2 = Convert.ToDouble(values.Value);
                                        break;
                                    case "x2":
                                        schemSegmentElement.x2 = Convert.ToDouble(values.Value);
                                        break;
                                    case "y1":
                                        schemSegmentElement.y1 = Convert.ToDouble(values.Value);
                                        break;
                                    case "x1":
                                        schemSegmentElement.x1 = Convert.ToDouble(values.Value);
                                        break;

                                }
                            }
                            foreach (XmlElement node2 in node1)
                            {
                                if (node2.Name == "attributetext")
                                {
                                    attTextElement = new attributetext();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        switch (values.Name)
                                        {
                                            case "id":
                                                attTextElement.id = values.Value;
                                                break;
                                            case "height":
                                                attTextElement.height = Convert.ToDouble(values.Value);
                                                break;
                                            case "y":
                                                attTextElement.y = Convert.ToDouble(values.Value);
                                                break;
                                            case "x":
                                                attTextElement.x = Convert.ToDouble(values.Value);
                                                break;
                                            case "visibility":
                                                if (values.Value == "false")
                                                {
                                                    attTextElement.visibility = false;

                                                }
                                                else if (values.Value == "true")
                                                {
                                                    attTextElement.visibility = true;

                                                }
                                                break;
                                            case "rotation":
                                                attTextElement.rotation = Convert.ToDouble(values.Value);
                                                break;
                                            case "nameref":
                                                attTextElement.nameref = values.Value;
                                                break;
                                        }
                                    }
                                    schemSegmentElement.list_atttitext.Add(attTextElement);

                                }
                            }
                            // Segments are appended in file order.
                            schemwireElement.list_segment.Add(schemSegmentElement);


                           
                        }
                    }
                    // Wires are appended to list_wire, so repeated ids are kept.
                    diagramElement.list_wire.Add(schemwireElement);
                }
                else if(node.Name=="schemdevice")
                {
                    // Device attributes are matched with an if-else chain instead of a switch,
                    // which has the same effect: id, x, y, visibility and connref are read and
                    // other names ignored.
                    SchemDevicetElement = new schemdevice();
                    foreach (XmlAttribute values in node.Attributes)
                    {
                        if(values.Name=="id")
                        {
                            SchemDevicetElement.id = values.Value;

                        }
                        else if (values.Name == "y")
                        {
                            SchemDevicetElement.y = Convert.ToDouble(values.Value);
                        }
                        else if (values.Name == "x")
                        {
                            SchemDevicetElement.x = Convert.ToDouble(values.Value);
                        }
                        else if(values.Name=="visibility")
                        {
                            if(values.Value =="false")
                            {
                                SchemDevicetElement.visibility = false;
                            }
                            else if(values.Value =="true")
                            {
                                SchemDevicetElement.visibility = true;
                            }
                        }
                        else if(values.Name =="connref")
                        {
                            SchemDevicetElement.connref =  values.Value;
                        }
                    }
                    // A device's children can be attributetext, schempin or polyline.
                    foreach (XmlElement node1 in node)
                    {
                        if (node1.Name == "attributetext")
                        {
                            attTextElement = new attributetext();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "id":
                                        attTextElement.id = values.Value;
                                        break;
                                    case "height":
                                        attTextElement.height = Convert.ToDouble(values.Value);
                                        break;
                                    case "y":
                                        attTextElement.y = Convert.ToDouble(values.Value);
                                        break;
                                    case "x":
                                        attTextElement.x = Convert.ToDouble(values.Value);
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            attTextElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            attTextElement.visibility = true;

                                        }
                                        break;
                                    case "rotation":
                                        attTextElement.rotation = Convert.ToDouble(values.Value);
                                        break;
                                    case "nameref":
                                        attTextElement.nameref = values.Value;
                                        break;
                                }

                            }
                            // Device attribute texts are all kept in list_atttext, in document
                            // order.
                            SchemDevicetElement.list_atttext.Add(attTextElement);

                         

                            
                        }
                        else if (node1.Name == "schempin")
                        {
                            // Device pins follow the same attribute rules as connector pins.
                            schempinElement = new schempin();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                switch (values.Name)
                                {
                                    case "id":
                                        schempinElement.id = values.Value;
                                        break;
                                    case "y":
                                        schempinElement.y = Convert.ToDouble(values.Value);
                                        break;
                                    case "x":
                                        schempinElement.x = Convert.ToDouble(values.Value);
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            schempinElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            schempinElement.visibility = true;

                                        }

                                        break;
                                    case "transform":
                                        schempinElement.transform = values.Value;
                                        break;
                                    case "connref":
                                        schempinElement.connref = values.Value;
                                        break;


                                }
                            }
                            foreach(XmlElement node2 in node1)
                            {
                                if (node2.Name == "attributetext")
                                {
                                    attTextElement = new attributetext();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        switch (values.Name)
                                        {
                                            case "id":
                                                attTextElement.id = values.Value;
                                                break;
                                            case "height":
                                                attTextElement.height = Convert.ToDouble(values.Value);
                                                break;
                                            case "y":
                                                attTextElement.y = Convert.ToDouble(values.Value);
                                                break;
                                            case "x":
                                                attTextElement.x = Convert.ToDouble(values.Value);
                                                break;
                                            case "visibility":
                                                if (values.Value == "false")
                                                {
                                                    attTextElement.visibility = false;

                                                }
                                                else if (values.Value == "true")
                                                {
                                                    attTextElement.visibility = true;

                                                }
                                                break;
                                            case "rotation":
                                                attTextElement.rotation = Convert.ToDouble(values.Value);
                                                break;
                                        }

                                    }
                                    // As with connector pins, the last attributetext child of a
                                    // device pin is the one kept.
                                    schempinElement.AttributeText = attTextElement;
                                }
                            }
                            // Device pins are keyed by id; a repeated id under one device throws
                            // ArgumentException.
                            SchemDevicetElement.dic_pin.Add(schempinElement.id, schempinElement);
                        }
                        else if(node1.Name=="polyline")
                        {
                            // Device polylines are parsed the same way as connector polylines.
                            polylineElement = new xmlpolyline();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "visibility")
                                {
                                    if (values.Value == "false")
                                    {
                                        polylineElement.visibility = false;


                                    }
                                    else if (values.Value == "true")
                                    {
                                        polylineElement.visibility = true;

                                    }
                                }
                            }
                            foreach (XmlElement node2 in node1)
                            {
                                if (node2.Name == "point")
                                {
                                    PointElement = new xmlPoint();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if (values.Name == "y")
                                        {
                                            PointElement.y = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "x")
                                        {
                                            PointElement.x = Convert.ToDouble(values.Value);

                                        }
                                    }
                                    polylineElement.list_point.Add(PointElement);
                                }
                            }
                            // A device keeps a single polyline, so a later polyline child replaces
                            // an earlier one, whereas connectors collect all of theirs.
                            SchemDevicetElement.polyline = polylineElement;
                            
                        }

                            
                        
                    }
                    // Devices are appended to list_device in document order.
                    diagramElement.list_device.Add(SchemDevicetElement);

                }
                else if(node.Name=="propertiedgraphic")
                {
                    // Each direct graphic child fills a single slot on the propertiedgraphic, so
                    // only the last child of each kind survives: a propertiedgraphic with two line
                    // children keeps the second. Shapes inside a gfxgroup instead go into lists
                    // that keep every one.
                    PropertyGraphicElement = new propertiedgraphic();
                    foreach(XmlElement node1 in node)
                    {
                        if(node1.Name=="propertiedtext")
                        {
                            // A propertiedtext holds its id, the text in val, position, height,
                            // bounds, the paraH and paraW values and rotation, all numeric except
                            // id and val.
                            propertiedtextElement = new propertiedtext();
                            foreach(XmlAttribute values in node1.Attributes)
                            {
                                switch(values.Name)
                                {
                                    case "id":
                                        propertiedtextElement.id = values.Value;
                                        break;
                                    case "val":
                                        propertiedtextElement.val = values.Value;
                                        break;
                                    case "height":
                                        propertiedtextElement.height = Convert.ToDouble(values.Value);
                                        break;
                                    case "y":
                                        propertiedtextElement.y = Convert.ToDouble(values.Value);
                                        break;
                                    case "x":
                                        propertiedtextElement.x = Convert.ToDouble(values.Value);
                                        break;
                                    case "visibility":
                                        if (values.Value == "false")
                                        {
                                            propertiedtextElement.visibility = false;

                                        }
                                        else if (values.Value == "true")
                                        {
                                            propertiedtextElement.visibility = true;

                                        }

                                        break;
                                    case "boundsheight":
                                        propertiedtextElement.boundsheight = Convert.ToDouble(values.Value);
                                        break;
                                    case "boundswidth":
                                        propertiedtextElement.boundswidth = Convert.ToDouble(values.Value);
                                        break;
                                    case "paraH":
                                        propertiedtextElement.paraH = Convert.ToDouble(values.Value);
                                        break;
                                    case "paraW":
                                        propertiedtextElement.paraW = Convert.ToDouble(values.Value);
                                        break;
                                    case "rotation":
                                        propertiedtextElement.rotation = Convert.ToDouble(values.Value);
                                        break;




                                }
                            }
                            // One text per propertiedgraphic; a later propertiedtext replaces it.
                            PropertyGraphicElement.text = propertiedtextElement;
                        }
                        else if(node1.Name=="arc")
                        {
                            // For a direct arc, the attributes read are position, travelangle,
                            // startangle and radius.
                            arcElement = new xmlarc();
                            foreach(XmlAttribute values in node1.Attributes)
                            {
                                if(values.Name=="y")
                                {
                                    arcElement.y = Convert.ToDouble(values.Value);
                                }
                                else if (values.Name == "x")
                                {
                                    arcElement.x = Convert.ToDouble(values.Value);
                                }
                                else if (values.Name == "travelangle")
                                {
                                    arcElement.travelangle = Convert.ToDouble(values.Value);
                                }
                                else if (values.Name == "startangle")
                                {
                                    arcElement.startangle = Convert.ToDouble(values.Value);
                                }
                                else if (values.Name == "radius")
                                {
                                    arcElement.radius = Convert.ToDouble(values.Value);
                                }
                            }
                            // A direct arc fills the single Arc slot.
                            PropertyGraphicElement.Arc = arcElement;
                        }
                        else if(node1.Name=="line")
                        {
                            // A direct line reads visibility and both endpoints into a new
                            // xmlLine, which fills the single line slot.
                            lineElement = new xmlLine();
                            foreach(XmlAttribute values in node1.Attributes)
                            {
                                if(values.Name=="visibility")
                                {
                                    if(values.Value =="false")
                                    {
                                        lineElement.visibility = false;
                                    }
                                    else if(values.Value =="true")
                                    {
                                        lineElement.visibility = true;
                                    }
                                }
                                else if (values.Name == "y2")
                                {
                                    lineElement.y2 = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "x2")
                                {
                                    lineElement.x2 = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "y1")
                                {
                                    lineElement.y1 = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "x1")
                                {
                                    lineElement.x1 = Convert.ToDouble(values.Value);

                                }
                            }
                            PropertyGraphicElement.line = lineElement;
                        }
                        else if (node1.Name == "polygon")
                        {
                            xmlPolygonElement = new xmlpolygon();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "visibility")
                                {
                                    if (values.Value == "false")
                                    {
                                        xmlPolygonElement.visibility = false;
                                    }
                                    else if (values.Value == "true")
                                    {
                                        xmlPolygonElement.visibility = true;
                                    }
                                }
                            }
                            // Polygon vertices come from point children in document order; note
                            // that the polygon uses list_Point while the polyline uses list_point.
                            foreach(XmlElement node2 in node1)
                            {
                                if(node2.Name=="point")
                                {
                                    PointElement = new xmlPoint();
                                    foreach(XmlAttribute values in node2.Attributes)
                                    {
                                        if(values.Name=="x")
                                        {
                                            PointElement.x = Convert.ToDouble(values.Value);
                                        }
                                        else if (values.Name =="y")
                                        {
                                            PointElement.y = Convert.ToDouble(values.Value);
                                        }
                                    }
                                    xmlPolygonElement.list_Point.Add(PointElement);
                                }
                            }
                            // The polygon fills the single polygon slot.
                            PropertyGraphicElement.polygon = xmlPolygonElement;
                        }
                        else if (node1.Name == "polyline")
                        {
                            polylineElement = new xmlpolyline();
                            foreach (XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "visibility")
                                {
                                    if (values.Value == "false")
                                    {
                                        polylineElement.visibility = false;
                                    }
                                    else if (values.Value == "true")
                                    {
                                        polylineElement.visibility = true;
                                    }
                                }
                            }
                            foreach (XmlElement node2 in node1)
                            {
                                if (node2.Name == "point")
                                {
                                    PointElement = new xmlPoint();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if (values.Name == "y")
                                        {
                                            PointElement.y = Convert.ToDouble(values.Value);
                                        }
                                        else if (values.Name == "x")
                                        {
                                            PointElement.x = Convert.ToDouble(values.Value);
                                        }
                                    }
                                    polylineElement.list_point.Add(PointElement);
                                }
                            }
                            // The polyline fills the single polyline slot.
                            PropertyGraphicElement.polyline = polylineElement;
                        }
                        else if(node1.Name=="circle")
                        {
                            // A circle reads centre x and y, radius and visibility, the last
                            // stored in the field visivility.
                            xmlCircleElement = new xmlcircle();
                            foreach(XmlAttribute values in node1.Attributes)
                            {
                                if(values.Name=="y")
                                {
                                    xmlCircleElement.y = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "x")
                                {
                                    xmlCircleElement.x  = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "visibility")
                                {
                                    if(values.Value =="false")
                                    {
                                        xmlCircleElement.visivility = false;
                                    }
                                    else if(values.Value =="true")
                                    {
                                        xmlCircleElement.visivility = true;
                                    }

                                }
                                else if (values.Name == "radius")
                                {
                                    xmlCircleElement.radius= Convert.ToDouble(values.Value);

                                }

                            }
                            PropertyGraphicElement.circle = xmlCircleElement;

                        }
                        else if(node1.Name=="rectangle")
                        {
                            // A rectangle reads width, height, position, visibility and transform;
                            // transform stays text.
                            xmlRecatangleElement = new xmlRectangle();
                            foreach(XmlAttribute values in node1.Attributes)
                            {
                                if (values.Name == "height")
                                {
                                    xmlRecatangleElement.height = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "width")
                                {
                                    xmlRecatangleElement.width = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "y")
                                {
                                    xmlRecatangleElement.y = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "x")
                                {
                                    xmlRecatangleElement.x = Convert.ToDouble(values.Value);

                                }
                                else if (values.Name == "visibility")
                                {
                                    if(values.Value =="false")
                                    {
                                        xmlRecatangleElement.visibility = false;
                                    }
                                    else if (values.Value == "true")
                                    {
                                        xmlRecatangleElement.visibility = true;
                                    }
                                }
                                else if (values.Name == "transform")
                                {
                                    xmlRecatangleElement.transform = values.Value;
                                }

                            }
                            // The rectangle fills the single rectangle slot.
                            PropertyGraphicElement.rectangle = xmlRecatangleElement;


                        }
                        else if(node1.Name=="gfxgroup")
                        {
                            // A gfxgroup collects its shapes into per-kind lists, so three circles
                            // in one group all survive, in document order.
                            gfxgroupElement = new gfxgroup();
                            foreach(XmlElement node2 in node1)
                            {
                                // Group children are dispatched by the same tag names as direct
                                // children: propertiedtext, arc, line, polygon, polyline, circle
                                // and rectangle.
                                if(node2.Name=="propertiedtext")
                                {
                                    propertiedtextElement = new propertiedtext();
                                    foreach(XmlAttribute values in node2.Attributes)
                                    {
                                        switch (values.Name)
                                        {
                                            case "id":
                                                propertiedtextElement.id = values.Value;
                                                break;
                                            case "val":
                                                propertiedtextElement.id = values.Value;
                                                break;
                                            case "height":
                                                propertiedtextElement.height = Convert.ToDouble(values.Value);
                                                break;
                                            case "y":
                                                propertiedtextElement.y = Convert.ToDouble(values.Value);
                                                break;
                                            case "x":
                                                propertiedtextElement.x = Convert.ToDouble(values.Value);
                                                break;
                                            case "visibility":
                                                if (values.Value == "false")
                                                {
                                                    propertiedtextElement.visibility = false;

                                                }
                                                else if (values.Value == "true")
                                                {
                                                    propertiedtextElement.visibility = true;

                                                }

                                                break;
                                            case "boundsheight":
                                                propertiedtextElement.boundsheight = Convert.ToDouble(values.Value);
                                                break;
                                            case "boundswidth":
                                                propertiedtextElement.boundsheight = Convert.ToDouble(values.Value);
                                                break;
                                            case "paraH":
                                                propertiedtextElement.paraH = Convert.ToDouble(values.Value);
                                                break;
                                            case "paraW":
                                                propertiedtextElement.paraW = Convert.ToDouble(values.Value);
                                                break;
                                            case "rotation":
                                                propertiedtextElement.rotation = Convert.ToDouble(values.Value);
                                                break;




                                        }
                                    }
                                    // Each text in the group is appended to gfxgroupElement.text.
                                    gfxgroupElement.text.Add(propertiedtextElement);
                                 }
                                else if(node2.Name=="arc")
                                {
                                    arcElement = new xmlarc();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if (values.Name == "y")
                                        {
                                            arcElement.y = Convert.ToDouble(values.Value);
                                        }
                                        else if (values.Name == "x")
                                        {
                                            arcElement.x = Convert.ToDouble(values.Value);
                                        }
                                        else if (values.Name == "travelangle")
                                        {
                                            arcElement.travelangle = Convert.ToDouble(values.Value);
                                        }
                                        else if (values.Name == "startangle")
                                        {
                                            arcElement.startangle = Convert.ToDouble(values.Value);
                                        }
                                        else if (values.Name == "radius")
                                        {
                                            arcElement.radius = Convert.ToDouble(values.Value);
                                        }
                                    }

                                    // Group arcs are appended to the Arc list.
                                    gfxgroupElement.Arc.Add(arcElement);
                                }
                                else if(node2.Name=="line")
                                {
                                    lineElement = new xmlLine();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if (values.Name == "visibility")
                                        {
                                            if (values.Value == "false")
                                            {
                                                lineElement.visibility = false;
                                            }
                                            else if (values.Value == "true")
                                            {
                                                lineElement.visibility = true;
                                            }
                                        }
                                        else if (values.Name == "y2")
                                        {
                                            lineElement.y2 = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "x2")
                                        {
                                            lineElement.x2 = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "y1")
                                        {
                                            lineElement.y1 = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "x1")
                                        {
                                            lineElement.x1 = Convert.ToDouble(values.Value);

                                        }
                                    }
                                    gfxgroupElement.line.Add(lineElement);

                                }
                                else if (node2.Name == "polygon")
                                {
                                    xmlPolygonElement = new xmlpolygon();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if (values.Name == "visibility")
                                        {
                                            if (values.Value == "false")
                                            {
                                                xmlPolygonElement.visibility = false;
                                            }
                                            else if (values.Value == "true")
                                            {
                                                xmlPolygonElement.visibility = true;
                                            }
                                        }
                                    }
                                    foreach (XmlElement node3 in node2)
                                    {
                                        if (node3.Name == "point")
                                        {
                                            PointElement = new xmlPoint();
                                            foreach (XmlAttribute values in node3.Attributes)
                                            {
                                                if (values.Name == "x")
                                                {
                                                    PointElement.x = Convert.ToDouble(values.Value);
                                                }
                                                else if (values.Name == "y")
                                                {
                                                    PointElement.y = Convert.ToDouble(values.Value);
                                                }
                                            }
                                            xmlPolygonElement.list_Point.Add(PointElement);
                                        }
                                    }
                                    // Group polygons are appended with their vertices in document
                                    // order.
                                    gfxgroupElement.polygon.Add(xmlPolygonElement);
                                }
                                else if (node2.Name == "polyline")
                                {
                                    polylineElement = new xmlpolyline();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if (values.Name == "visibility")
                                        {
                                            if (values.Value == "false")
                                            {
                                                polylineElement.visibility = false;
                                            }
                                            else if (values.Value == "true")
                                            {
                                                polylineElement.visibility = true;
                                            }
                                        }
                                    }
                                    foreach (XmlElement node3 in node2)
                                    {
                                        if (node3.Name == "point")
                                        {
                                            PointElement = new xmlPoint();
                                            foreach (XmlAttribute values in node3.Attributes)
                                            {
                                                if (values.Name == "y")
                                                {
                                                    PointElement.y = Convert.ToDouble(values.Value);
                                                }
                                                else if (values.Name == "x")
                                                {
                                                    PointElement.x = Convert.ToDouble(values.Value);
                                                }
                                            }
                                            polylineElement.list_point.Add(PointElement);
                                        }
                                    }
                                    gfxgroupElement.polyline.Add(polylineElement);
                                }
                                else if (node2.Name == "circle")
                                {
                                    xmlCircleElement = new xmlcircle();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if (values.Name == "y")
                                        {
                                            xmlCircleElement.y = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "x")
                                        {
                                            xmlCircleElement.x = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "visibility")
                                        {
                                            if (values.Value == "false")
                                            {
                                                xmlCircleElement.visivility = false;
                                            }
                                            else if (values.Value == "true")
                                            {
                                                xmlCircleElement.visivility = true;
                                            }

                                        }
                                        else if (values.Name == "radius")
                                        {
                                            xmlCircleElement.radius = Convert.ToDouble(values.Value);

                                        }

                                    }
                                    // Group circles are appended to the circle list.
                                    gfxgroupElement.circle.Add(xmlCircleElement);
                                }
                                else if (node2.Name == "rectangle")
                                {
                                    xmlRecatangleElement = new xmlRectangle();
                                    foreach (XmlAttribute values in node2.Attributes)
                                    {
                                        if (values.Name == "height")
                                        {
                                            xmlRecatangleElement.height = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "width")
                                        {
                                            xmlRecatangleElement.width = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "y")
                                        {
                                            xmlRecatangleElement.y = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "x")
                                        {
                                            xmlRecatangleElement.x = Convert.ToDouble(values.Value);

                                        }
                                        else if (values.Name == "visibility")
                                        {
                                            if (values.Value == "false")
                                            {
                                                xmlRecatangleElement.visibility = false;
                                            }
                                            else if (values.Value == "true")
                                            {
                                                xmlRecatangleElement.visibility = true;
                                            }
                                        }
                                        else if (values.Name == "transform")
                                        {
                                            xmlRecatangleElement.transform = values.Value;
                                        }

                                    }
                                    // Group rectangles are appended to the rectangle list.
                                    gfxgroupElement.rectangle.Add(xmlRecatangleElement);


                                }
                            }
                            // The group fills a single slot, so a second gfxgroup child replaces
                            // the first.
                            PropertyGraphicElement.group = gfxgroupElement;
                        }
                    }
                    // Each propertiedgraphic is appended to list_orderFigure in document order.
                    diagramElement.list_orderFigure.Add(PropertyGraphicElement);
                }
            }
            // ChilListElement holds the one diagram registered earlier; everything parsed was
            // added to that diagram.
            return ChilListElement;
        }
        /// <summary>
        /// Collects every logicaldesign that is a grandchild through a designmgr child, across all
        /// designmgr children, in document order. logicaldesign elements at any other depth are not
        /// included, and an empty list means none were found.
        /// </summary>
        public List<XmlElement> ArrangeDesign(XmlElement ProjectElement)
        {
            List<XmlElement> tmp = new List<XmlElement>();
            foreach (XmlElement node in ProjectElement)
            {
                if (node.Name == "designmgr")
                {
                    foreach (XmlElement node1 in node)
                    {
                        if ( node1.Name == "logicaldesign")
                        {
                            tmp.Add(node1);

                        }
                    }

                }
            }
            return tmp;
        }
        /// <summary>
        /// Returns the logicaldesign elements that are direct children of ProjectElement, in
        /// document order, for an argument that already sits at the level where they appear.
        /// </summary>
        public List<XmlElement> PartrangeDesign(XmlElement ProjectElement)
        {
            List<XmlElement> tmp = new List<XmlElement>();
            foreach (XmlElement node in ProjectElement)
            {
                if (node.Name == "logicaldesign")
                {
                    tmp.Add(node);

                }
            }
            return tmp;
        }


        /// <summary>
        /// Builds a name-keyed table of nametemplate entries from the objecttypeinfomgr child whose
        /// name attribute equals HARNESS-DESIGN. This search is on the attribute's value, unlike
        /// ArrangeharnessCode, which looks for an attribute with that name.
        /// </summary>
        public Dictionary<string, nametemplate> ArrangeNameTemplate(XmlElement ProjectElement)
        {

            Dictionary<string, nametemplate> objectTypeInfoElementList = new Dictionary<string, nametemplate>();
            XmlElement tmp = null;
            XmlElement tmpvar = null;
            // There is no break, so with several objecttypeinfomgr children the last wins. With
            // none, tmp stays null and the next loop throws NullReferenceException.
            foreach (XmlElement node in ProjectElement)
            {

                if (node.Name == "objecttypeinfomgr")
                {

                    tmp = node;
                    
                }
            }
            // Likewise, the last child whose name attribute is exactly HARNESS-DESIGN is kept. If
            // none matches, tmpvar stays null and enumerating it throws NullReferenceException.
            foreach (XmlElement node in tmp)
            {
                foreach (XmlAttribute values in node.Attributes)
                {
                    if (values.Name == "name")
                    {
                        if (values.Value == "HARNESS-DESIGN")
                        {
                            tmpvar = node;
                        }

                    }


                }
            }
            // Every child of the matched element becomes one candidate entry, whatever its tag.
            foreach (XmlElement node1 in tmpvar)
            {
                nametemplate objelement = new nametemplate();
                foreach (XmlAttribute values in node1.Attributes)
                {
                    if (values.Name == "description")
                    {
                        // Replace removes every occurrence of WIRING HARNESS- anywhere in the
                        // text, then Trim drops surrounding whitespace. "WIRING HARNESS- BODY "
                        // becomes "BODY", and a description consisting only of that text becomes
                        // empty.
                        objelement.description = values.Value.Replace("WIRING HARNESS-","").Trim();

                    }
                    else if (values.Name == "name")
                    {
                        objelement.name = values.Value;

                    }
                }
                // Entries whose stripped description is empty are skipped. Otherwise Add by name
                // throws ArgumentException on a repeated name.
                if (objelement.description != "")
                {
                    objectTypeInfoElementList.Add(objelement.name, objelement);
                }

            }
            // Entries appear in the dictionary keyed by their name attribute value.
            return objectTypeInfoElementList;
        }
    }
}
