/*
 * Imports a component library from XML: a file is picked with a dialog, loaded with DTD processing
 * ignored, and only the direct children of a root element named "chssystem" are sorted into lists
 * by element name. Lookup tables (user properties, suppliers, colors, materials, wire specs) are
 * built first, because GetPart and GetWire resolve id attributes against them. Parts and wires are
 * then matched against database records by a "PARTNo/SerialNo" key: unmatched items are returned
 * as new, and changed matches are appended to the caller's update list with an incremented
 * revision. An optional symbol match table is written to a CSV file through a save dialog.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Windows.Forms;
using System.IO;

using NetDataPkg;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Codes;

namespace CircuitDesignPresentor.Helper.Circuit
{
    public class XmlHelper
    {
        /// <summary>
        /// Shows an open-file dialog and returns the short name and the full path of the chosen
        /// file; when the dialog is cancelled both outputs stay empty, so callers must test for an
        /// empty path before passing it to GetDocument.
        /// </summary>
        public static void FilePath(out string safeFileName, out string filePath)
        {
            // Out parameters must be assigned on every path, so both start empty and are
            // overwritten only on OK.
            safeFileName = string.Empty;
            filePath = string.Empty;

            OpenFileDialog dlg = new OpenFileDialog();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                safeFileName = dlg.SafeFileName;
                filePath = dlg.FileName;
            }
        }

        /// <summary>
        /// Reads the file read-only into an in-memory XmlDocument; a missing file or malformed XML
        /// surfaces as the exception thrown by File.Open or Load, since nothing here catches it.
        /// </summary>
        public static XmlDocument GetDocument (string filePath)
        {
            XmlDocument doc = new XmlDocument();

            XmlReaderSettings settings = new XmlReaderSettings();

            using (Stream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                // DtdProcessing.Ignore skips any DOCTYPE instead of failing on it, and a null
                // XmlResolver keeps the reader from fetching any external resource the document
                // references.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                XmlReader _reader = XmlReader.Create(stream, settings);
                // Load runs inside the using block because the stream must stay open while the
                // reader consumes it; the returned document no longer depends on the file.
                doc.Load(_reader);
            }
            return doc;
        }

        /// <summary>
        /// Returns the new parts followed by the new wires; updated existing items go into uptLis,
        /// which the caller owns and must pass non-null. A null return means a database lookup
        /// returned null; if that happens on the wire lookup, uptLis has already received the
        /// updated parts. With saveSymbolXmlMatchTable set, a row is recorded for each new or
        /// updated part and the CSV export dialog is shown before the method returns.
        /// </summary>
        public static List<LibraryInfo> GetLibraryInfosFromXML(XmlDocument doc, List<LibraryInfo> uptLis
            , out bool valid, bool saveSymbolXmlMatchTable = false)
        {
            List<UserPropertyElement> userproperties = new List<UserPropertyElement>();
            List<SupplierElement> suppliers = new List<SupplierElement>();
            List<ColorCodeElement> colors = new List<ColorCodeElement>();
            List<MaterialCodes> mats = new List<MaterialCodes>();
            List<WireSpecs> specs = new List<WireSpecs>();
            List<XmlElement> propertyElements = new List<XmlElement>();
            List<XmlElement> supplierElements = new List<XmlElement>();
            List<XmlElement> colorCodeElements = new List<XmlElement>();
            List<XmlElement> materialElements = new List<XmlElement>();
            List<XmlElement> wireSpecsElements = new List<XmlElement>();
            List<XmlElement> partElements = new List<XmlElement>();
            List<XmlElement> wireElements = new List<XmlElement>();
            // valid reflects only the last top-level element seen: a root not named "chssystem"
            // sets it false and contributes nothing, yet the method still runs with empty lists
            // and queries the database with no keys. Non-element nodes such as the XML declaration
            // are skipped and leave the flag untouched.
            valid = true;
            foreach (var n in doc.ChildNodes)
            {
                XmlElement element = n as XmlElement;
                if (element == null)
                    continue;
                if (element.Name != "chssystem")
                {
                    valid = false;
                    continue;
                }
                valid = true;

                // Only direct children of the root are collected; matching elements nested deeper
                // are not seen.
                foreach (var childNode in element.ChildNodes)
                {
                    XmlElement childEl = childNode as XmlElement;
                    if (childEl == null)
                        continue;
                    if (childEl.Name == "chsuserproperty")
                        propertyElements.Add(childEl);

                    if (childEl.Name == "supplierorganisation")
                        supplierElements.Add(childEl);

                    if (childEl.Name == "librarycolor")
                        colorCodeElements.Add(childEl);

                    if (childEl.Name == "librarymaterial")
                        materialElements.Add(childEl);

                    if (childEl.Name == "librarywirespec")
                        wireSpecsElements.Add(childEl);

                    // The five part element names share one list; GetPart tells them apart by the
                    // groupname attribute, not by the element name.
                    if (childEl.Name == "devicepart" || childEl.Name == "connectorpart" || childEl.Name == "terminalpart"
                         || childEl.Name == "clippart" || childEl.Name == "grommetpart")
                        partElements.Add(childEl);

                    if (childEl.Name == "wirepart")
                        wireElements.Add(childEl);
                }
            }

            List<LibraryInfo> parts = new List<LibraryInfo>();
            List<LibraryInfo> wires = new List<LibraryInfo>();
            List<LibraryInfo> libList = new List<LibraryInfo>();
            List<SymbolXmlMatchTable> xmatchTables = new List<SymbolXmlMatchTable>();
            // These tables must be complete before any part or wire is built. GetUserproperties
            // never returns null, so this null check matters only for the suppliers below.
            foreach(var ele in propertyElements)
            {
                UserPropertyElement prop = GetUserproperties(ele);
                if (prop == null)
                    continue;

                userproperties.Add(prop);
            }

            // Suppliers named "PART ID" or "ETC" are dropped here, so a supplierpartnumber that
            // points at them leaves Manufacturer unset.
            foreach (var ele in supplierElements)
            {
                SupplierElement supplier = GetSupplier(ele);
                if (supplier == null)
                    continue;

                suppliers.Add(supplier);
            }

            foreach (var ele in colorCodeElements)
            {
                ColorCodeElement color = GetColor(ele);
                if (color == null)
                    continue;

                colors.Add(color);
            }

            foreach (var ele in materialElements)
            {
                MaterialCodes mat = GetMaterial(ele);
                if (mat == null)
                    continue;

                mats.Add(mat);
            }

            foreach (var ele in wireSpecsElements)
            {
                WireSpecs spec = GetWireSpec(ele);
                if (spec == null)
                    continue;

                specs.Add(spec);
            }
            //커넥터, 터미널, 배선기구
            Dictionary<string, List<string>> specValues = new Dictionary<string, List<string>>();
            // The two lists are filled in step, so index i of each describes the same item in the
            // query sent to the database.
            specValues.Add("PartNumber", new List<string>());
            specValues.Add("SerialNumber", new List<string>());
            // This first pass only gathers keys for a single batched lookup. Each part is rebuilt
            // by GetPart in the second pass, so the objects created here are discarded.
            foreach (var ele in partElements)
            {
                XmlElement childEl = ele;
                LibraryInfo part = GetPart(childEl, userproperties, suppliers);
                if (part == null)
                    continue;

                specValues["PartNumber"].Add(part.LibBase.PARTNo);
                specValues["SerialNumber"].Add(part.LibBase.SerialNo);
            }

            // The lookups below expect the returned keys to be PARTNo + '/' + SerialNo. A null
            // result aborts the whole import with a null return.
            Dictionary<string, LibraryInfo> checkList = DBCommand.GetLibraryInfoByReference(specValues);
            if (checkList == null)
                return null;

            int rev;
            foreach (var ele in partElements)
            {
                XmlElement childEl = ele;
                LibraryInfo part = GetPart(childEl, userproperties, suppliers);
                if (part == null)
                    continue;

                // Example: PARTNo "A12" and SerialNo "778" give "A12/778". A null SerialNo
                // concatenates as empty, giving "A12/".
                string key = part.LibBase.PARTNo + '/' + part.LibBase.SerialNo;

                if (checkList.ContainsKey(key))
                {
                    LibraryInfo oldOne = checkList[key];

                    // A match whose existing record is obsolete is skipped entirely. It is neither
                    // new nor an update, and the continue also skips its match-table row.
                    if (oldOne.LibBase.Obsolete)
                        continue;

                    // The same skip applies when the cavity count differs from the existing
                    // record. A Terminal parsed with CavityNum 1 therefore only updates a record
                    // that also has 1.
                    if (oldOne.EtcData.CavityNum != part.EtcData.CavityNum)
                        continue;

                    // Taking the existing id makes the update target the stored record instead of
                    // creating a second one.
                    part.SetId(oldOne.LibBase.Id);

                    // CavityIds is rebuilt in CavityDatas order. A cavity whose CavityNo exists in
                    // the old record reuses the old id; any other cavity keeps its own fresh id.
                    // Example: old cavities 1 and 2, new cavities 1, 2 and 3 give ids old-1,
                    // old-2, new-3.
                    if (part.CavityDatas != null)
                    {
                        part.RelationData.CavityIds.Clear();
                        foreach (var cavityData in part.CavityDatas)
                        {
                            var cav = oldOne.CavityDatas.Find(cav_ => cav_.CavityNo == cavityData.CavityNo);
                            if (cav != null)
                            {
                                cavityData.Id = cav.Id;
                                part.RelationData.CavityIds.Add(cav.Id);
                            }
                            else
                            {
                                part.RelationData.CavityIds.Add(cavityData.Id);
                            }
                            // ParentId was captured from LibBase.Id during parsing, before SetId,
                            // so it is reset here to the adopted id.
                            cavityData.SetParentId(oldOne.LibBase.Id);
                        } 
                    }

                    // Pins are realigned the same way, matched by PinNo instead of CavityNo.
                    if (part.PinDatas != null)
                    {
                        part.RelationData.PinIds.Clear();
                        foreach (var pinData in part.PinDatas)
                        {
                            var pin = oldOne.PinDatas.Find(pin_ => pin_.PinNo == pinData.PinNo);
                            if (pin != null)
                            {
                                pinData.Id = pin.Id;
                                part.RelationData.PinIds.Add(pin.Id);
                            }
                            else
                            {
                                part.RelationData.PinIds.Add(pinData.Id);
                            }
                            pinData.SetParentId(oldOne.LibBase.Id);
                        } 
                    }

                    // Equal runs after the ids are aligned, so an unchanged part compares equal
                    // and is dropped without a revision bump or a match-table row.
                    if (oldOne.Equal(part))
                        continue;

                    // The stored revision must parse as an integer: "3" becomes "4". A non-numeric
                    // revision makes the changed part be skipped silently.
                    if (!int.TryParse(oldOne.LibBase.Rev, out rev))
                        continue;

                    part.LibBase.Rev = (rev + 1).ToString();
                    uptLis.Add(part);
                }
                else
                {
                    // With no match, the part keeps the id it was built with and is returned as a
                    // new library entry.
                    parts.Add(part);
                }

                // Only new parts and updated parts reach this point. Skipped, obsolete and
                // unchanged ones left the loop earlier through continue.
                if (saveSymbolXmlMatchTable)
                {
                    SymbolXmlMatchTable xmt = new SymbolXmlMatchTable();
                    xmt.LibraryId = part.LibBase.Id;
                    xmt.Series = part.LibBase.PARTNo;
                    xmt.VendorPartnumber = part.LibBase.SerialNo;
                    xmt.CustomerPartnumber = part.LibBase.CustomerNo;
                    xmt.Type = part.LibBase.Type;
                    xmt.SubType = part.LibBase.SubType;
                    xmatchTables.Add(xmt);

                    if (childEl.HasAttribute("libraryobject_id"))
                        xmt.XmlObjId = childEl.Attributes["libraryobject_id"].Value;
                
                    // FindNode searches the part's subtree depth-first, and only the first
                    // librarygraphic found supplies the symbol id.
                    var grNode = FindNode(childEl, "librarygraphic");
                    if (grNode != null)
                    {
                       foreach(XmlAttribute attr in grNode.Attributes)
                       {
                           if (attr.Name.Equals("symbol_id"))
                               xmt.XmlSymbolId = attr.Value;
                       }
                    }                           
                }
            }

            // The lists are cleared so the same dictionary can carry only wire keys in the second
            // database lookup.
            specValues["PartNumber"].Clear();
            specValues["SerialNumber"].Clear();

            //전선
            foreach (var ele in wireElements)
            {
                XmlElement childEl = ele;
                LibraryInfo wire = GetWire(childEl, mats, colors, specs, userproperties, suppliers);
                if (wire == null)
                    continue;

                specValues["PartNumber"].Add(wire.LibBase.PARTNo);
                specValues["SerialNumber"].Add(wire.LibBase.SerialNo);
            }

            checkList = DBCommand.GetLibraryInfoByReference(specValues);
            if (checkList == null)
                return null;

            foreach (var ele in wireElements)
            {
                XmlElement childEl = ele;
                LibraryInfo wire = GetWire(childEl, mats, colors, specs, userproperties, suppliers);
                if (wire == null)
                    continue;

                string key = wire.LibBase.PARTNo + '/' + wire.LibBase.SerialNo;

                if (checkList.ContainsKey(key))
                {
                    LibraryInfo oldOne = checkList[key];

                    if (oldOne.LibBase.Obsolete)
                        continue;

                    // As with parts, the existing id is adopted before Equal so that identical
                    // wires compare equal.
                    wire.SetId(oldOne.LibBase.Id);

                    if (oldOne.Equal(wire))
                        continue;

                    if (!int.TryParse(oldOne.LibBase.Rev, out rev))
                        continue;

                    wire.LibBase.Rev = (rev + 1).ToString();
                    uptLis.Add(wire);
                }
                else
                {
                    wires.Add(wire);
                }
            }

            // The result keeps parts ahead of wires, each in document order.
            if (parts.Count != 0)
                libList.AddRange(parts);
            if (wires.Count != 0)
                libList.AddRange(wires);

            // Called unconditionally; when saveSymbolXmlMatchTable is false the list is empty, so
            // the export returns without showing a dialog.
            ExportSymbolXmlMatchTable(xmatchTables);

            return libList;
        }

        /// <summary>
        /// Always returns an object. Unrecognised attributes are ignored and missing ones keep
        /// their defaults, so an element with no attributes yields an entry with no Id that no
        /// lookup will match.
        /// </summary>
        private static UserPropertyElement GetUserproperties(XmlElement element)
        {
            UserPropertyElement property = new UserPropertyElement();

            foreach (var ele in element.Attributes)
            {
                var e = (XmlAttribute)ele;

                if (e.Name == "chsuserproperty_id")
                    property.Id = e.Value;
                if (e.Name == "datatype")
                    property.Datatype = e.Value;
                if (e.Name == "propdesc")
                    property.Propdesc = e.Value;
                if (e.Name == "pinproperty")
                    property.Pinproperty = e.Value;
                if (e.Name == "propertystatus")
                    property.Propertystatus = e.Value;
                if (e.Name == "userpropertyname")
                    property.Userpropertyname = e.Value;
            }

            return property;
        }

        /// <summary>
        /// Returns null when the name attribute is "PART ID" or "ETC", discarding any fields
        /// already read from that element. Otherwise it copies the known attributes and ignores the
        /// rest.
        /// </summary>
        private static SupplierElement GetSupplier(XmlElement element)
        {
            SupplierElement supplier = new SupplierElement();

            foreach (var ele in element.Attributes)
            {
                var e = (XmlAttribute)ele;

                if (e.Name == "supplierorganisation_id")
                    supplier.Id = e.Value;
                if (e.Name == "address1")
                    supplier.Address1 = e.Value;
                if (e.Name == "address2")
                    supplier.Address2 = e.Value;
                if (e.Name == "address3")
                    supplier.Address3 = e.Value;
                if (e.Name == "address4")
                    supplier.Address4 = e.Value;
                if (e.Name == "contact")
                    supplier.Contact = e.Value;
                if (e.Name == "country")
                    supplier.Country = e.Value;
                if (e.Name == "faxnumber")
                    supplier.Faxnumber = e.Value;
                if (e.Name == "name")
                {
                    if (e.Value == "PART ID" || e.Value == "ETC")
                        return null;
                    supplier.Name = e.Value;
                }
                if (e.Name == "postcode")
                    supplier.Postcode = e.Value;
                if (e.Name == "telephonenumber")
                    supplier.Telephonenumber = e.Value;
            }

            return supplier;
        }

        /// <summary>
        /// colordefinition is parsed as a decimal Int32. Example: "16711680" is stored as is, while
        /// "FF0000", an empty value or a number beyond Int32 throws and is caught, leaving Argb as
        /// 0.
        /// </summary>
        private static ColorCodeElement GetColor(XmlElement element)
        {
            ColorCodeElement color = new ColorCodeElement();

            foreach (var ele in element.Attributes)
            {
                var e = (XmlAttribute)ele;

                if (e.Name == "librarycolor_id")
                    color.Id = e.Value;
                if (e.Name == "colorcode")
                    color.Abbreviation = e.Value;
                if (e.Name == "colordefinition")
                {
                    try { color.Argb = Convert.ToInt32(e.Value); }
                    catch (Exception) { color.Argb = 0; }
                }
                if (e.Name == "description")
                    color.Name = e.Value;
            }

            return color;
        }

        /// <summary>
        /// Id and Description are written through a cast to Code; GetWire reads them through the
        /// same cast, so the value stored here is the one later matched against librarymaterial_id.
        /// </summary>
        private static MaterialCodes GetMaterial(XmlElement element)
        {
            MaterialCodes mat = new MaterialCodes();

            foreach (var ele in element.Attributes)
            {
                var e = (XmlAttribute)ele;

                if (e.Name == "librarymaterial_id")
                    ((Code)mat).Id = e.Value;
                if (e.Name == "description")
                    ((Code)mat).Description = e.Value;
                if (e.Name == "materialcode")
                    mat.MaterialCode = e.Value;
            }

            return mat;
        }

        /// <summary>
        /// csa is kept as the raw string and is converted to a number only when SetAdditionalData
        /// applies it to a wire.
        /// </summary>
        private static WireSpecs GetWireSpec(XmlElement element)
        {
            WireSpecs spec = new WireSpecs();

            foreach (var ele in element.Attributes)
            {
                var e = (XmlAttribute)ele;

                if (e.Name == "librarywirespec_id")
                    spec.Id = e.Value;
                if (e.Name == "csa")
                    spec.csa = e.Value;
                if (e.Name == "wirespec")
                    spec.wirespec = e.Value;
                if (e.Name == "wirusual")
                    spec.wirusual = e.Value;
            }

            return spec;
        }

        /// <summary>
        /// connector, terminal, 배선기구
        /// </summary>
        private static LibraryInfo GetPart(XmlElement element, List<UserPropertyElement> userproperties, List<SupplierElement> suppliers)
        {
            LibraryInfo part = new LibraryInfo();

            var typeValue = string.Empty;

            // groupname decides the type: "Connector" becomes Housing/Plug, "Terminal" becomes
            // Housing/Mountable with one cavity, "Clip" becomes Exterior/Clip, and any other value
            // such as "Device" is stored as the Type unchanged. Without groupname, Type stays
            // unset and typeValue stays empty.
            if (element.HasAttribute("groupname"))
            {
                typeValue = element.Attributes["groupname"].Value;

                if (typeValue == "Connector")
                {
                    part.LibBase.Type = "Housing";
                    part.LibBase.SubType = "Plug";
                }
                else
                    if (typeValue == "Terminal")
                    {
                        part.LibBase.Type = "Housing";
                        part.LibBase.SubType = "Mountable";   // the plug kind's name (PlugType.Mountable in the older model)
                        part.EtcData.CavityNum = 1;
                    }
                    else
                        if (typeValue == "Clip")   // the exterior kind's name (ExteriorType.Clip in the older model)
                        {
                            part.LibBase.Type = "Exterior";
                            part.LibBase.SubType = "Clip";
                        }
                        else
                        {
                            part.LibBase.Type = typeValue;
                        }
            }
            if (element.HasAttribute("partnumber"))
                part.LibBase.PARTNo = element.Attributes["partnumber"].Value;
            // cavityqt fills CavityNum for connectors and PinNum for devices and is ignored for
            // other groups. An empty value gives 0, while non-numeric text throws FormatException
            // out of the whole import.
            if (element.HasAttribute("cavityqt"))
            {
                if (typeValue == "Connector")
                    part.EtcData.CavityNum = !string.IsNullOrEmpty(element.Attributes["cavityqt"].Value) ? Convert.ToInt32(element.Attributes["cavityqt"].Value) : 0;
                if (typeValue == "Device")
                    part.EtcData.PinNum = !string.IsNullOrEmpty(element.Attributes["cavityqt"].Value) ? Convert.ToInt32(element.Attributes["cavityqt"].Value) : 0;
            }

            if (element.HasAttribute("architecturalcost"))
                part.LibBase.Cost = !string.IsNullOrEmpty(element.Attributes["architecturalcost"].Value) ? Convert.ToDouble(element.Attributes["architecturalcost"].Value) : 0;
            if (element.HasAttribute("description"))
                part.LibBase.Description = element.Attributes["description"].Value;

            // A "latest" value of "0" is stored as revision "1"; any other value is copied
            // verbatim, and no revision is set when the attribute is absent.
            if (element.HasAttribute("latest"))
            {
                var value = element.Attributes["latest"].Value;
                if (value == "0")
                    value = "1";
                part.LibBase.Rev = value;
            }

            // Passing null for specs makes SetAdditionalData ignore librarywire children, which
            // only wires use.
            SetAdditionalData(part, element, null, userproperties, suppliers);

            return part;
        }

        private static LibraryInfo GetWire(XmlElement element, List<MaterialCodes> mats, List<ColorCodeElement> colors, List<WireSpecs> specs
            , List<UserPropertyElement> userproperties, List<SupplierElement> suppliers)
        {
            LibraryInfo wire = new LibraryInfo();
            wire.LibBase.Type = "Wire";

            string value = string.Empty;

            // The color id is resolved to its abbreviation through the color table; an id with no
            // entry leaves Color unset.
            if (element.HasAttribute("librarycolor_id"))
            {
                value = element.Attributes["librarycolor_id"].Value;
                var color = colors.Find(c => c.Id == value);
                if (color != null)
                    wire.EtcData.Color = color.Abbreviation;
            }
            if (element.HasAttribute("librarymaterial_id"))
            {
                value = element.Attributes["librarymaterial_id"].Value;
                var mat = mats.Find(c => ((Code)c).Id == value);
                if (mat != null)
                {
                    // A material code of "-" counts as no material, so both Material and
                    // MaterialCode stay unset.
                    if (mat.MaterialCode != "-")
                    {
                        wire.EtcData.Material = ((Code)mat).Description;
                        wire.EtcData.MaterialCode = mat.MaterialCode;
                    }
                }
            }
            if (element.HasAttribute("partnumber"))
                wire.LibBase.PARTNo = element.Attributes["partnumber"].Value;
            if (element.HasAttribute("description"))
                wire.LibBase.Description = element.Attributes["description"].Value;
            if (element.HasAttribute("striplength"))
            {
                value = element.Attributes["striplength"].Value;
                wire.PhysicalData.Strip = !string.IsNullOrEmpty(value) ? Convert.ToDouble(value) : 0;
            }
            if (element.HasAttribute("weight"))
            {
                value = element.Attributes["weight"].Value;
                wire.PhysicalData.Weight = !string.IsNullOrEmpty(value) ? Convert.ToDouble(value) : 0;
            }
            if (element.HasAttribute("width"))
            {
                value = element.Attributes["width"].Value;
                wire.PhysicalData.Width = !string.IsNullOrEmpty(value) ? Convert.ToDouble(value) : 0;
            }
            if (element.HasAttribute("outsidediameter"))
            {
                value = element.Attributes["outsidediameter"].Value;
                wire.PhysicalData.OutsideDiameter = !string.IsNullOrEmpty(value) ? Convert.ToDouble(value) : 0;
            }

            SetAdditionalData(wire, element, specs, userproperties, suppliers);

            return wire;
        }

        //include cavitydata, pindata
        private static void SetAdditionalData(LibraryInfo li, XmlElement element, List<WireSpecs> specs, List<UserPropertyElement> userproperties
            , List<SupplierElement> suppliers)
        {
            int supplierCompanyPreferred = 0;
            int customerPartNumberPreferred = 0;

            foreach (var node in element.ChildNodes)
            {
                XmlElement childEl = node as XmlElement;
                if (childEl == null)
                    continue;

                string value = string.Empty;

                if (childEl.Name == "librarycavity")
                {
                    // Only numeric cavity names create a cavity: "3" gives CavityNo 3, while "A1"
                    // is skipped. ParentId takes whatever LibBase.Id holds at parse time.
                    if (childEl.HasAttribute("cavityname")) //CavityData
                    {
                        int intValue = 0;
                        bool isInt;
                        value = childEl.Attributes["cavityname"].Value;

                        var cavityData = new NetDataPkg.LibBaseData.CavityData();
                        cavityData.ParentId = li.LibBase.Id;
                        isInt = int.TryParse(value, out intValue);
                        if (isInt)
                        {
                            cavityData.CavityNo = intValue;
                            li.RelationData.CavityIds.Add(cavityData.Id);
                            li.CavityDatas.Add(cavityData);
                        }
                    }
                }

                if (childEl.Name == "chsuserpropertypart") // userproperty
                {
                    var propertyName = string.Empty;
                    var propertyValue = string.Empty;

                    if (childEl.HasAttribute("chsuserproperty_id"))
                    {
                        value = childEl.Attributes["chsuserproperty_id"].Value;
                        var p = userproperties.Find(u => u.Id == value);
                        if (p != null)
                            propertyName = p.Userpropertyname;
                    }
                    if (childEl.HasAttribute("userpropertyvalue"))
                    {
                        value = childEl.Attributes["userpropertyvalue"].Value;
                        propertyValue = value;
                    }
                } 

                // The entry with the highest preferred value wins, and ties go to the later entry.
                // Example: preferred 1 followed by 0 keeps the first, while 0 followed by 1 keeps
                // the second.
                if (childEl.Name == "supplierpartnumber") // supplierpartnumber, 업체
                {
                    int preferred = 0;

                    // A missing or empty preferred counts as 0, while non-numeric text throws from
                    // Convert.ToInt32.
                    if (childEl.Attributes["preferred"] != null && childEl.Attributes["preferred"].Value.ToString() != null && childEl.Attributes["preferred"].Value.ToString() != "")
                        preferred = Convert.ToInt32(childEl.Attributes["preferred"].Value);

                    if (supplierCompanyPreferred > preferred)
                        continue;

                    if (childEl.HasAttribute("supplierpartnumber"))
                    {
                        supplierCompanyPreferred = preferred;

                        value = childEl.Attributes["supplierpartnumber"].Value;
                        li.LibBase.SerialNo = value;
                    }

                    // The manufacturer is updated for any entry that passes the preferred check,
                    // even one without a supplierpartnumber attribute, and such an entry does not
                    // raise supplierCompanyPreferred.
                    if (childEl.HasAttribute("supplierorganisation_id"))
                    {
                        value = childEl.Attributes["supplierorganisation_id"].Value;
                        var s = suppliers.Find(s_ => s_.Id == value);
                        if (s != null)
                            li.LibBase.Manufacturer = s.Name;
                    }
                }

                // The customer number uses the same highest-preferred, later-wins rule with its
                // own counter.
                if (childEl.Name == "customerpartnumber") //customerpartnumber
                {
                    int preferred = 0;

                    if (childEl.Attributes["preferred"] != null && childEl.Attributes["preferred"].Value.ToString() != null && childEl.Attributes["preferred"].Value.ToString() != "")
                        preferred = Convert.ToInt32(childEl.Attributes["preferred"].Value);

                    if (customerPartNumberPreferred > preferred)
                        continue;

                    if (childEl.HasAttribute("customerpartnumber"))
                    {
                        customerPartNumberPreferred = preferred;

                        value = childEl.Attributes["customerpartnumber"].Value;
                        li.LibBase.CustomerNo = value;
                    }
                }

                // specs is non-null only for wires. CSA comes from the referenced wire spec and is
                // 0 when that spec's csa is empty.
                if (specs != null)
                {
                    if (childEl.Name == "librarywire") //CSA값 //wire만 가지고 있는값
                    {
                        if (childEl.HasAttribute("librarywirespec_id"))
                        {
                            value = childEl.Attributes["librarywirespec_id"].Value;
                            var s = specs.Find(s_ => s_.Id == value);
                            if (s != null)
                                li.PhysicalData.CSA = !string.IsNullOrEmpty(s.csa) ? Convert.ToDouble(s.csa) : 0;
                        }
                    }
                }

                if (childEl.Name == "librarycavity")
                {
                    // For devices, each librarycavity also yields a pin, with PinNo from sortorder
                    // (empty gives 0) and PinName from cavityname. A numeric cavityname therefore
                    // produces both a cavity and a pin.
                    if (li.LibBase.Type == "Device") //pindata = cavitydata + sortorder
                    {
                        NetDataPkg.LibBaseData.PinData pinData = new NetDataPkg.LibBaseData.PinData();
                        if (childEl.HasAttribute("sortorder"))
                        {
                            value = childEl.Attributes["sortorder"].Value;
                            pinData.PinNo = !string.IsNullOrEmpty(value) ? Convert.ToInt32(value) : 0;
                        }

                        if (childEl.HasAttribute("cavityname"))
                        {
                            value = childEl.Attributes["cavityname"].Value;
                            pinData.PinName = value;
                        }
                        pinData.ParentId = li.LibBase.Id;
                        li.RelationData.PinIds.Add(pinData.Id);
                        li.PinDatas.Add(pinData);
                    }

                    if (li.LibBase.Type == "Plug") //cavitydata
                    {
                        var cavityData = new NetDataPkg.LibBaseData.CavityData();
                        if (childEl.HasAttribute("sortorder"))
                        {
                            value = childEl.Attributes["sortorder"].Value;
                            cavityData.CavityNo = !string.IsNullOrEmpty(value) ? Convert.ToInt32(value) : 0;
                        }
                        cavityData.ParentId = li.LibBase.Id;
                    }
                }
            }

            // The sub-records take the id and type of LibBase as they stand after parsing, so they
            // share the entry's identity.
            li.PhysicalData.Id = li.LibBase.Id;
            li.PhysicalData.Type = li.LibBase.Type;

            li.ElectricalData.Id = li.LibBase.Id;
            li.ElectricalData.Type = li.LibBase.Type;

            li.EtcData.Id = li.LibBase.Id;
            li.EtcData.Type = li.LibBase.Type;

            li.RelationData.Id = li.LibBase.Id;
        }

        /// <summary>
        /// Writes one CSV row per entry under a header line that starts with '#'. An empty list
        /// shows no dialog, and cancelling the dialog writes nothing and leaves the list uncleared.
        /// </summary>
        private static void ExportSymbolXmlMatchTable(List<SymbolXmlMatchTable> xmtList)
        {
            if (xmtList.Count == 0)
                return;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "Symbol xml match table";
            dlg.Filter = "Excel File (*.csv)|*.csv";
            if (DialogResult.Cancel == dlg.ShowDialog())
                return;

            // new StreamWriter(path) replaces an existing file at the chosen path rather than
            // appending to it.
            using (StreamWriter writer = new StreamWriter(dlg.FileName))
            {
                writer.WriteLine("#XmlObjId,XmlSymbolId,LibraryId,Series,VendorPartnumber,CustomerPartnumber,Type,SubType");
                foreach (var item in xmtList)
                {
                    writer.WriteLine("{0},{1},{2},{3},{4},{5},{6},{7}", item.XmlObjId, item.XmlSymbolId, item.LibraryId
                        , item.Series, item.VendorPartnumber, item.CustomerPartnumber, item.Type, item.SubType);
                }
            }

            xmtList.Clear();
        }

        /// <summary>
        /// Depth-first pre-order search with exact, case-sensitive name comparison. The starting
        /// node itself is returned if it matches, each child is checked and then searched before
        /// its next sibling, and null comes back for a null start or no match.
        /// </summary>
        public static XmlNode FindNode(XmlNode node, string nodeName)
        {
            if (node == null) return null;
            if (node.Name.Equals(nodeName)) return node;
            foreach (var ele in node.ChildNodes)
            {
                var item = ele as XmlNode;
                if (item == null)
                    continue;

                if (item.Name.Equals(nodeName))
                    return item;
                var found = FindNode(item, nodeName);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
