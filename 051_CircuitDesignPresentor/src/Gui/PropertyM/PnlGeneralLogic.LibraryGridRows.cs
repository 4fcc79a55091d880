// using CadControl; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
using Localization;
using LocalizationPackage;
using NetDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralLogic : XtraUserControl, IPropertyPnl
    {
        /// <summary>
        /// Builds the library-category rows for the selected entities and adds them to map, keyed
        /// by the libDic key. Library values are filled in only when every entity shares the first
        /// entity's LibraryId. Which rows are added, and whether each is visible, then depends on
        /// entityType. CONNECTOR, CABLE/WIRE, DEVICE and WSPLICE/MATERIAL each have a branch; any
        /// other type adds nothing. entities must be non-empty, and map must not already hold any
        /// of these keys, because Dictionary.Add throws on a duplicate.
        /// </summary>
        private void AddGridLibraryData(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities, EntityType entityType = EntityType.NONE)
        {
            string categoryCaption = _lcz.GetCaption(MenuStrings.Library);
            // Each key is the grid row key. FirstItem is the attribute name used by the
            // follow-text, follow-schematic and VisibleAttributes lookups, and it can differ from
            // the key (PartNumber looks up SerialNo, Series looks up PartNo, Symbol looks up
            // ObjSymbol). SecondItem starts as the localized category caption and is overwritten
            // with the library value below. Keys such as "Allowable Currnet" must match
            // GetCaption, CheckLibrarayData and the row-order method character for character.
            Dictionary<string, Pair<string, string>> libDic = new Dictionary<string, Pair<string, string>>()
            {
                { "LibraryId", new Pair<string, string>("LibraryId", categoryCaption) },
                { "Material", new Pair<string, string>("Material", categoryCaption) },
                { "CSA", new Pair<string, string>("CSA", categoryCaption) },
                { "Color", new Pair<string, string>("Color", categoryCaption) },
                { "PartNumber", new Pair<string, string>("SerialNo", categoryCaption) },
                { "Series", new Pair<string, string>("PartNo", categoryCaption) },
                { "CustomerNumber", new Pair<string, string>("CustomerNo", categoryCaption) },
                { "InternalNumber", new Pair<string, string>("InternalNumber", categoryCaption) },
                { "Manufacturer", new Pair<string, string>("Manufacturer", categoryCaption) },
                { "CavityCount", new Pair<string, string>(string.Empty, categoryCaption) },
                { "SubType", new Pair<string, string>(string.Empty, categoryCaption) },
                { "PartDescription", new Pair<string, string>("PartDescription", categoryCaption) },
                { "EMC", new Pair<string, string>("EMC", categoryCaption) },
                { "Symbol", new Pair<string, string>("ObjSymbol", categoryCaption) },
                { "Rated Voltage", new Pair<string, string>("Rated Voltage", categoryCaption) },
                { "Allowable Currnet", new Pair<string, string>("Allowable Currnet", categoryCaption) },
                { "Unit Resistance", new Pair<string, string>("Unit Resistance", categoryCaption) },
                { "Contact Resistance", new Pair<string, string>("Contact Resistance", categoryCaption) },
                { "Watt", new Pair<string, string>("Watt", categoryCaption) },
            };

            // First() throws InvalidOperationException on an empty list, so callers must pass at
            // least one entity; libId itself may be null or empty.
            string libId = entities.First().LibraryId;
            IEnumerable<EntityPack> c = entities.Where(e => e.LibraryId == libId);
            // Example: three entities with library ids A, A and B give a count of 2 against 3, so
            // no library values are loaded and every SecondItem keeps its initial value.
            if (c.Count() == entities.Count())
            {
                libDic["LibraryId"].SecondItem = libId;

                DataTable partDt = null;
                // The cached part table is chosen by entity type; wires share the cable table.
                // Types without a branch here leave partDt null.
                if (entityType == EntityType.CONNECTOR)
                    partDt = MemCachedPartLib.LstDt((int)EntityType.CONNECTOR);
                else if (entityType == EntityType.CABLE || entityType == EntityType.WIRE)
                    partDt = MemCachedPartLib.LstDt((int)EntityType.CABLE);
                else if (entityType == EntityType.WSPLICE)
                    partDt = MemCachedPartLib.LstDt((int)EntityType.WSPLICE);
                else if (entityType == EntityType.DEVICE)
                    partDt = MemCachedPartLib.LstDt(2000);

                // Returning here ends the method before any row is added to map, so a shared
                // library on a type with no part table yields no library rows at all.
                if (partDt == null)
                    return;

                // Rows.Find looks up by the table's primary key and returns null when libId is
                // absent; GetCellValue then turns every value below into an empty string.
                DataRow partDr = partDt.Rows.Find(libId);
                // Each column read yields an empty string rather than null when the row or the
                // cell has no value, so every SecondItem below is non-null.
                libDic["PartNumber"].SecondItem = GetCellValue(partDt, partDr, CommonCol.PartNumber);
                libDic["Series"].SecondItem = GetCellValue(partDt, partDr, CommonCol.Series);
                libDic["CustomerNumber"].SecondItem = GetCellValue(partDt, partDr, CommonCol.CustomerNumber);
                libDic["InternalNumber"].SecondItem = GetCellValue(partDt, partDr, CommonCol.InternalNumber);
                libDic["PartDescription"].SecondItem = GetCellValue(partDt, partDr, CommonCol.PartDescription);
                libDic["Manufacturer"].SecondItem = GetCellValue(partDt, partDr, CommonCol.Manufacturer);
                libDic["Material"].SecondItem = GetCellValue(partDt, partDr, CommonCol.Material);
                libDic["CSA"].SecondItem = GetCellValue(partDt, partDr, CommonCol.CSA);
                libDic["Color"].SecondItem = GetCellValue(partDt, partDr, CommonCol.Color);
                libDic["CavityCount"].SecondItem = GetCellValue(partDt, partDr, CommonCol.CavityCount);
                libDic["SubType"].SecondItem = GetCellValue(partDt, partDr, CommonCol.SubType);
                libDic["EMC"].SecondItem = GetCellValue(partDt, partDr, CommonCol.EMC);
                libDic["Rated Voltage"].SecondItem = GetCellValue(partDt, partDr, CommonCol.RatedVoltage);
                libDic["Allowable Currnet"].SecondItem = GetCellValue(partDt, partDr, CommonCol.AllowableCurrent);
                libDic["Unit Resistance"].SecondItem = GetCellValue(partDt, partDr, CommonCol.ConductorResistance);
                libDic["Contact Resistance"].SecondItem = GetCellValue(partDt, partDr, CommonCol.ContactResisTance);
                libDic["Watt"].SecondItem = GetCellValue(partDt, partDr, CommonCol.Watt);

                // The symbol flag is "O" when a symbol document exists for the library id and its
                // place-type main symbol id is set. It is "X" when the document is missing or that
                // id is empty, and empty when the part row itself was not found.
                if (partDr != null)
                {
                    // The symbol database name is derived from the configured access domain and
                    // the SymbolLib app name, and the document is looked up by libId in the
                    // completecode collection.
                    string symMongoDocName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolLib.ToString());
                    SymbolManager symDoc = NetObjGetter.FindDocument<SymbolManager>(symMongoDocName, NetDataPkg.CollectionNames.completecode, libId);

                    if (symDoc == null) //connector 실제 Symbol정보 유무
                    {
                        libDic["Symbol"].SecondItem = "X";
                    }
                    else
                    {
                        if (!symDoc.IsEmptyMainSymbolId(SymbolViewType.PlaceType))
                            libDic["Symbol"].SecondItem = "O";
                        else
                            libDic["Symbol"].SecondItem = "X";
                    }
                }
                else
                {
                    libDic["Symbol"].SecondItem = string.Empty;
                }
            }

            // Connector rows are walked in libDic insertion order. Within the loops below, visible
            // only ever turns from false to true, so one visible schematic is enough to show a
            // row.
            if (entityType == EntityType.CONNECTOR)
            {
                foreach(string s in libDic.Keys)
                {
                    bool visible = false;
                    if(s=="Symbol")
                    {
                        // The Symbol row is shown when any schematic's follow schematic for
                        // ObjSymbol is visible.
                        foreach (SchmConn schm in schms)
                        {
                            if (GetFollowSchmVisible(schm, libDic[s].FirstItem))
                                visible = true;
                        }
                    }   
                    else
                    {
                        // Keys the connector rules reject get no row at all, rather than a hidden
                        // row.
                        if (!CheckLibrarayData(s, "", entityType))
                            continue;

                        if (s == "Material")
                            continue;

                        foreach (SchmConn schm in schms)
                        {
                            // A row becomes visible when any schematic shows a follow text for the
                            // row's attribute name.
                            if (GetFollowTextVisible(schm, libDic[s].FirstItem))
                                visible = true;

                            // The part, series and customer number rows are also shown when a
                            // schematic lacks that follow text and the LibraryId value is empty.
                            // That happens only when all entities share an empty or null library
                            // id.
                            if((s=="PartNumber") || (s == "Series") || (s == "CustomerNumber") )
                            {
                                if (!schm.FollowTexts.ContainsKey(libDic[s].FirstItem) && string.IsNullOrEmpty(libDic["LibraryId"].SecondItem))
                                    visible = true;

                                // While DrawHelper.Instance.Open is true, any non-empty library
                                // value forces these three rows visible.
                                if (DrawHelper.Instance.Open)
                                {
                                    if (!string.IsNullOrEmpty(libDic[s].SecondItem))
                                    {
                                        visible = true;
                                    }
                                }
                            }
                        }
                    }

                    // LibraryId and PartDescription rows are still added, but always hidden,
                    // whatever the checks above decided.
                    if (s == "LibraryId" || s == "PartDescription")
                        visible = false;

                    string caption = GetCaption(s);
                    PropertyGridItem pgi = new PropertyGridItem(s, caption, libDic[s].SecondItem, visible);
                    map.Add(s, pgi);
                }
            }
            else if (entityType == EntityType.CABLE || entityType == EntityType.WIRE)
            {
                // Cables and wires both use the CABLE column rules; LibraryId passes as well,
                // because CheckLibrarayData accepts it for every type.
                foreach (KeyValuePair<string, Pair<string, string>> pair in libDic)
                {
                    bool visible = false;

                    if (CheckLibrarayData(pair.Key, "", EntityType.CABLE))
                    {
                        // Each pass overwrites visible, so only the last entity decides. A missing
                        // attribute or a value of 1 means visible; any other value means hidden.
                        // Example: entities with CSA=1 then CSA=0 leave the CSA row hidden.
                        foreach (EntityPack enty in entities)
                        {
                            if (enty.VisibleAttributes.ContainsKey(pair.Value.FirstItem))
                            {
                                if (enty.VisibleAttributes[pair.Value.FirstItem] == 1)
                                    visible = true;
                                else
                                    visible = false;
                            }
                            else
                            {
                                visible = true;
                            }
                        }
                    }
                    else
                        continue;

                    // These rows are kept in the grid data but always hidden for cables and wires.
                    if (pair.Key == "LibraryId" || pair.Key == "InternalNumber" || pair.Key == "Unit Resistance" || pair.Key == "Contact Resistance" || pair.Key == "PartDescription")
                        visible = false;

                    string caption = GetCaption(pair.Key);
                    PropertyGridItem pgi = new PropertyGridItem(pair.Key, caption, libDic[pair.Key].SecondItem, visible);
                    map.Add(pair.Key, pgi);
                }
            }
            else if (entityType == EntityType.DEVICE)
            {
                // libDic always holds SubType, so subType is whatever that entry holds: the
                // library value when it was loaded, or its initial second item otherwise.
                // CheckLibrarayData uses it to pick device columns.
                string subType = "";
                if (libDic.ContainsKey("SubType"))
                    subType = libDic["SubType"].SecondItem;

                foreach(KeyValuePair<string, Pair<string, string>> pair in libDic)
                {
                    bool visible = false;

                    // Devices never get a LibraryId row.
                    if(pair.Key != "LibraryId")
                    {
                        if (CheckLibrarayData(pair.Key, subType, entityType))
                        {
                            // Every device row that passes the column rules is added hidden; the
                            // loop only ever sets visible to false.
                            foreach (EntityPack enty in entities)
                            {
                                visible = false;
                            }
                        }
                        else
                            continue;

                        string caption = GetCaption(pair.Key);
                        PropertyGridItem pgi = new PropertyGridItem(pair.Key, caption, pair.Value.SecondItem, visible);
                        map.Add(pair.Key, pgi);
                    }
                }
            }
            else if (entityType == EntityType.WSPLICE || entityType == EntityType.MATERIAL)
            {
                // WSPLICE and MATERIAL rows follow the WSPLICE column rules. libDic has no "Name"
                // key, so every row added here is hidden.
                foreach (KeyValuePair<string, Pair<string, string>> pair in libDic)
                {
                    bool visible = false;

                    if (CheckLibrarayData(pair.Key, "", entityType))
                    {
                        foreach (EntityPack enty in entities)
                        {
                            if (pair.Key == "Name")
                            {
                                visible = true;
                            }
                            else
                                visible = false;
                        }
                    }
                    else
                        continue;

                    string caption = GetCaption(pair.Key);
                    PropertyGridItem pgi = new PropertyGridItem(pair.Key, caption, libDic[pair.Key].SecondItem, visible);
                    map.Add(pair.Key, pgi);
                }
            }
        }

        /// <summary>
        /// Reads one column of a part row as text and returns an empty string when the row is null
        /// or the value is null or empty. CavityCount is read as an int and formatted, so a count
        /// of 12 yields "12"; every other column is read as a string.
        /// </summary>
        private string GetCellValue(DataTable libDt, DataRow dr, string s)
        {
            if (dr == null) return string.Empty;
            string v = string.Empty;
            if (s.Equals(CommonCol.CavityCount))
            {
                v = MemCachedPartLib.CellValue<int>(libDt, dr, s).ToString();
            }
            else
            {
                v = MemCachedPartLib.CellValue<string>(libDt, dr, s);
            }

            if (string.IsNullOrEmpty(v)) return string.Empty;
            return v;
        }

        /// <summary>
        /// Decides whether a library column belongs in the grid for an entity type. LibraryId
        /// passes for every type. Connector, cable and WSPLICE/MATERIAL use fixed lists, and
        /// devices pick columns by their sub type. Every other type, including WIRE and NONE passed
        /// directly, gets only LibraryId.
        /// </summary>
        private bool CheckLibrarayData(string LibColumn, string SubType, EntityType entityType = EntityType.NONE)
        {
            if (LibColumn == "LibraryId")
                return true;
            else if (entityType == EntityType.CONNECTOR)
            {
                if (LibColumn == "PartNumber" || LibColumn == "Series" || LibColumn == "CustomerNumber" || LibColumn == "Manufacturer" ||
                    LibColumn == "CavityCount" || LibColumn == "SubType" || LibColumn == "PartDescription" || LibColumn == "Symbol")
                {
                    return true;
                }
                else if (LibColumn == "Unit Resistance")
                {
                    return true;
                }
                else
                    return false;
            }
            else if (entityType == EntityType.CABLE)
            {
                if (LibColumn == "Material" || LibColumn == "CSA" || LibColumn == "Color" || LibColumn == "Unit Resistance"
                    || LibColumn == "InternalNumber" || LibColumn == "PartDescription" || LibColumn == "Contact Resistance")
                    return true;
                else
                    return false;
            }
            else if (entityType == EntityType.WSPLICE || entityType == EntityType.MATERIAL)
            {
                if (LibColumn == "PartNumber" || LibColumn == "InternalNumber" || LibColumn == "Material" || LibColumn == "CSA" || LibColumn == "PartDescription")
                    return true;
                else
                    return false;
            }
            else if (entityType == EntityType.DEVICE)
            {
                // Spaces are removed and the text is upper-cased before matching, so a sub type of
                // "Power " matches "POWER". SubType must not be null, or Replace throws.
                string type = SubType.Replace(" ", "").ToUpper();
                if (LibColumn == "SubType")
                {
                    // SubType is accepted for every device, whatever its sub type.
                    return true;
                }
                else if (type == "FUSE")
                {
                    // 퓨즈인 경우 Allowable Current, Unit Resistance만
                    if (LibColumn == "Allowable Currnet" || LibColumn == "Unit Resistance")
                    {
                        return true;
                    }
                    else
                        return false;

                }
                else if (type == "MOTOR" || type == "SWITCH")
                {
                    // Motor, Switch인 경우 Watt, Unit Resistance만
                    if (LibColumn == "Watt" || LibColumn == "Unit Resistance")
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else if (type == "BATTERY" || type == "POWER")
                {
                    // Battery, Power 인 경우 Rated Voltage, Unit Resistance 만
                    if (LibColumn == "Rated Voltage" || LibColumn == "Unit Resistance")
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    // 해당사항 없는 경우 Unit Resistance
                    if (LibColumn == "Unit Resistance")
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Collects the non-empty library ids of cable and connector figures, in figure order, with
        /// duplicates kept. A cable figure finds its schematic by UniqueName and its wire entity
        /// through the schematic's ParentId. A connector figure finds its schematic from the figure
        /// itself and its entity through the schematic's Id. Other categories and any failed lookup
        /// are skipped.
        /// </summary>
        private List<string> GetLibraryIds(List<IFigure> figs)
        {
            List<string> libraryIds = new List<string>();

            foreach (IFigure fig in figs)
            {
                if (fig.Category == (int)EntityType.CABLE)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig.UniqueName);
                    if (schm == null)
                        continue;

                    WireEntity wireEnty = FindQueries.EntityBySchmId<WireEntity>(_design, schm.ParentId, (EntityType)schm.Type);
                    if (wireEnty == null)
                        continue;

                    if (string.IsNullOrEmpty(wireEnty.LibraryId))
                        continue;
                    else
                        libraryIds.Add(wireEnty.LibraryId);
                }
                else if (fig.Category == (int)EntityType.CONNECTOR)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig);
                    if (schm == null)
                        continue;

                    ConnectorEntity cnnEnty = FindQueries.EntityBySchmId<ConnectorEntity>(_design, schm.Id, (EntityType)schm.Type);
                    if (cnnEnty == null)
                        continue;

                    if (string.IsNullOrEmpty(cnnEnty.LibraryId))
                        continue;
                    else
                        libraryIds.Add(cnnEnty.LibraryId);
                }
            }
            return libraryIds;
        }

        /// <summary>
        /// Returns true when the schematic has a follow text for attr, the follow-text layer exists
        /// and the follow text's figure id is not in the presenter's set of hidden figure ids. A
        /// missing id or a missing layer gives false.
        /// </summary>
        private bool GetFollowTextVisible(SchmConn schm, string attr)
        {
            string id = schm.GetFollowTextId(attr);
            if (string.IsNullOrEmpty(id)) return false;
            ILayer layer = _design.GetLayer(CircuitLayerCategory.FLWTEXT);
            if (layer == null) return false;
            var unvisibleFigIds = _design.Presentor.FigureContainer.UnvisibleFigureIds;

            if (!unvisibleFigIds.ContainsKey(id))
                return true;
            else
                return false;
        }

        // For follow schema child
        private bool GetFollowSchmVisible(SchmConn schm, string attr)
        {
            // Returns true when the schematic has a follow schematic for attr, the
            // follow-schematic layer exists and that figure is not hidden. A null hidden-id set
            // counts as nothing hidden.
            string id = string.Empty;
            if (schm.FollowSchms.ContainsKey(attr))
                id = schm.FollowSchms[attr];

            if (string.IsNullOrEmpty(id)) return false;
            ILayer layer = _design.GetLayer(CircuitLayerCategory.FLWSCHM);
            if (layer == null) return false;

            var unvisibleFigIds = _design.Presentor.FigureContainer.UnvisibleFigureIds;

            if (unvisibleFigIds == null)
                return true;

            if (!unvisibleFigIds.ContainsKey(id))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Maps a row key to its localized caption. EMC uses a fixed literal, and an unknown key
        /// yields an empty caption. Description and Revision are not libDic keys but are handled
        /// here for other rows.
        /// </summary>
        private string GetCaption(string key)
        {
            string s = string.Empty;
            if (key == "LibraryId")
                s = _lcz.GetCaption(MenuStrings.LibraryId);
            else if (key == "PartNumber")
                s = _lcz.GetCaption(MenuStrings.PartNo);
            else if (key == "Series")
                s = _lcz.GetCaption(MenuStrings.SeriesNo);
            else if (key == "CustomerNumber")
                s = _lcz.GetCaption(MenuStrings.CustomerNo);
            else if (key == "InternalNumber")
                s = _lcz.GetCaption(MenuStrings.InternalNumber);
            else if (key == "Manufacturer")
                s = _lcz.GetCaption(MenuStrings.Manufacturer);
            else if (key == "CavityCount")
                s = _lcz.GetCaption(MenuStrings.Pin_설계);
            else if (key == "SubType")
                s = _lcz.GetCaption(MenuStrings.SubType);
            else if (key == "Description")
                s = _lcz.GetCaption(MenuStrings.Description);
            else if (key == "PartDescription")
                s = _lcz.GetCaption(MenuStrings.PartDescription);
            else if (key == "Revision")
                s = _lcz.GetCaption(MenuStrings.Revision);
            else if (key == "Symbol")
                s = _lcz.GetCaption(MenuStrings.ObjSymbol);
            else if (key == "Material")
                s = _lcz.GetCaption(MenuStrings.Material);
            else if (key == "CSA")
                s = _lcz.GetCaption(MenuStrings.CSA);
            else if (key == "Color")
                s = _lcz.GetCaption(MenuStrings.Color);
            else if (key == "EMC")
                s = "EMC";
            else if (key == "Rated Voltage")
                s = _lcz.GetCaption(MenuStrings.Rated_Voltage);
            else if (key == "Allowable Currnet")
                s = _lcz.GetCaption(MenuStrings.Allowable_Current);
            else if (key == "Unit Resistance")
                s = _lcz.GetCaption(MenuStrings.Unit_Resistance);
            else if (key == "Contact Resistance")
                s = _lcz.GetCaption(MenuStrings.Contact_Resistance);
            else if (key == "Watt")
                s = _lcz.GetCaption(MenuStrings.Watt);

            return s;
        }

        /// <summary>
        /// Appends rows to dtInfo in this fixed display order, regardless of the order in which the
        /// map was filled. Example: a map holding Watt and LibraryId gives a LibraryId row and then
        /// a Watt row. Map keys not listed here never reach the table.
        /// </summary>
        private void AddGridRow(DataTable dtInfo, Dictionary<string, PropertyGridItem> gridMap)
        {
            if (gridMap.ContainsKey("LibraryId"))
                AddGridRow(dtInfo, gridMap["LibraryId"]);
            if (gridMap.ContainsKey("Name"))
                AddGridRow(dtInfo, gridMap["Name"]);
            if (gridMap.ContainsKey("Library"))
                AddGridRow(dtInfo, gridMap["Library"]);
            if (gridMap.ContainsKey("DevLibrary"))
                AddGridRow(dtInfo, gridMap["DevLibrary"]);

            if (gridMap.ContainsKey("Material"))
                AddGridRow(dtInfo, gridMap["Material"]);
            if (gridMap.ContainsKey("CSA"))
                AddGridRow(dtInfo, gridMap["CSA"]);
            if (gridMap.ContainsKey("Color"))
                AddGridRow(dtInfo, gridMap["Color"]);
            if (gridMap.ContainsKey("EMC"))
                AddGridRow(dtInfo, gridMap["EMC"]);
            if (gridMap.ContainsKey("InternalNumber"))
                AddGridRow(dtInfo, gridMap["InternalNumber"]);
            if (gridMap.ContainsKey("PartNumber"))
                AddGridRow(dtInfo, gridMap["PartNumber"]);
            if (gridMap.ContainsKey("Series"))
                AddGridRow(dtInfo, gridMap["Series"]);
            if (gridMap.ContainsKey("CustomerNumber"))
                AddGridRow(dtInfo, gridMap["CustomerNumber"]);
            if (gridMap.ContainsKey("Manufacturer"))
                AddGridRow(dtInfo, gridMap["Manufacturer"]);
            if (gridMap.ContainsKey("SubType"))
                AddGridRow(dtInfo, gridMap["SubType"]);
            if (gridMap.ContainsKey("Description"))
                AddGridRow(dtInfo, gridMap["Description"]);
            if (gridMap.ContainsKey("PartDescription"))
                AddGridRow(dtInfo, gridMap["PartDescription"]);
            if (gridMap.ContainsKey("Revision"))
                AddGridRow(dtInfo, gridMap["Revision"]);
            if (gridMap.ContainsKey("CavityCount"))
                AddGridRow(dtInfo, gridMap["CavityCount"]);
            if (gridMap.ContainsKey("PinNumber"))
                AddGridRow(dtInfo, gridMap["PinNumber"]);
            if (gridMap.ContainsKey("Plate"))
                AddGridRow(dtInfo, gridMap["Plate"]);
            if (gridMap.ContainsKey("PinType"))
                AddGridRow(dtInfo, gridMap["PinType"]);
            if (gridMap.ContainsKey("HarnessCode"))
                AddGridRow(dtInfo, gridMap["HarnessCode"]);
            if (gridMap.ContainsKey("OptionCode"))
                AddGridRow(dtInfo, gridMap["OptionCode"]);
            if (gridMap.ContainsKey("Symbol"))
                AddGridRow(dtInfo, gridMap["Symbol"]);
            if (gridMap.ContainsKey("Length"))
                AddGridRow(dtInfo, gridMap["Length"]);
            if (gridMap.ContainsKey("Temperature"))
                AddGridRow(dtInfo, gridMap["Temperature"]);
            if (gridMap.ContainsKey("Rated Voltage"))
                AddGridRow(dtInfo, gridMap["Rated Voltage"]);
            if (gridMap.ContainsKey("Allowable Currnet"))
                AddGridRow(dtInfo, gridMap["Allowable Currnet"]);
            if (gridMap.ContainsKey("Unit Resistance"))
                AddGridRow(dtInfo, gridMap["Unit Resistance"]);
            if (gridMap.ContainsKey("Contact Resistance"))
                AddGridRow(dtInfo, gridMap["Contact Resistance"]);
            if (gridMap.ContainsKey("Watt"))
                AddGridRow(dtInfo, gridMap["Watt"]);
        }

        /// <summary>
        /// dt must already have Key, Name, Value and Visible columns, or the indexer throws
        /// ArgumentException.
        /// </summary>
        private void AddGridRow(DataTable dt, PropertyGridItem pgi)
        {
            DataRow row = dt.NewRow();
            row["Key"] = pgi.Key;
            row["Name"] = pgi.Caption;
            row["Value"] = pgi.Value;
            row["Visible"] = pgi.Visible;
            dt.Rows.Add(row);
        }

        /// <summary>
        /// Maps a pin sub type name to its EntityType integer value for the nine listed members.
        /// Matching is exact and case-sensitive, so "AF" gives (int)EntityType.AF while "af" gives
        /// -1.
        /// </summary>
        private int GetPinSubType(string subType)
        {
            if (subType == EntityType.AF.ToString()) return (int)EntityType.AF;
            if (subType == EntityType.BF.ToString()) return (int)EntityType.BF;
            if (subType == EntityType.CF.ToString()) return (int)EntityType.CF;
            if (subType == EntityType.DF.ToString()) return (int)EntityType.DF;
            if (subType == EntityType.EF.ToString()) return (int)EntityType.EF;
            if (subType == EntityType.FF.ToString()) return (int)EntityType.FF;
            if (subType == EntityType.GF.ToString()) return (int)EntityType.GF;
            if (subType == EntityType.HF.ToString()) return (int)EntityType.HF;
            if (subType == EntityType.JF.ToString()) return (int)EntityType.JF;
            return -1;
        }

        /// <summary>
        /// Finds the largest pin count needed across the current circuit figures. Every figure's
        /// schematics, cavities and entities are flattened first. The result is -1 on empty input
        /// or on a logged lookup failure, and 0 when any schematic has no cavity link or the first
        /// entity is not a connector. Otherwise it is, for each schematic's cavity, the larger of
        /// the highest pin number and the number of pins, maximized over all of them.
        /// </summary>
        private int GetPinCountOnPlug()
        {
            List<IFigure> figs = new List<IFigure>();
            List<SchmConn> schms = new List<SchmConn>();
            List<EntityConn> cvties = new List<EntityConn>();
            List<EntityPack> entys = new List<EntityPack>();
            foreach (var item in _circuitFiguresInfo.Values)
            {
                figs.Add(item.Figure);
                schms.AddRange(item.Schms.Values);
                cvties.Add(item.Cvty);
                entys.Add(item.Enty);
            }

            int max = 0;
            if (schms.Count == 0 || cvties.Count == 0 || entys.Count == 0)
                return -1;

            // The type is taken from the first figure only; the other figures are assumed to be of
            // the same kind.
            int type = _circuitFiguresInfo.First().Value.Enty.Type;
            if (type == (int)EntityType.CONNECTOR)
            {
                // Only the first cavity and the first entity are validated. An electric cavity's
                // entity is looked up by id in the entity manager; otherwise the packed entity
                // itself must be a ConnectorEntity.
                if (cvties[0].EntityChar == EntityCharacter.Electric)
                {
                    string entityKey = entys[0].Id;
                    if (_cpm.EntityMgr == null)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.EntityMgr이존재하지않음);
                        return -1;
                    }
                    if (_cpm.EntityMgr.Entities.ContainsKey(entityKey) == false)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.EntityMgr에Entity를찾을수없음);
                        return -1;
                    }
                    if (_cpm.EntityMgr.Entities[entityKey] is ConnectorEntity == false)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.ConnectorEntity가아님);
                        return -1;
                    }
                }
                else
                {
                    if (entys[0] is ConnectorEntity == false)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.ConnectorEntity가아님);
                        return -1;
                    }
                }

                // A single schematic without a cavity link makes the whole result 0, before any
                // pins are counted.
                if (schms.Any(s => string.IsNullOrEmpty(s.EntityConnId)))
                    return 0;

                foreach (SchmConn schm in schms)
                {
                    EntityConn cvty = FindQueries.Cvty(_design, schm.EntityConnId);
                    if (cvty == null)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.Cavity정보를찾을수없음);
                        return -1;
                    }
                    List<EntityPack> pinEntitys = FindQueries.AllDesignChildPinEntities<EntityPack>(_design, _cpm.EntityMgr, cvty);
                    List<PinEntity> pinEnties = pinEntitys.Select(x => x as PinEntity).ToList();

                    // A cavity with any child that is not a PinEntity is skipped entirely, as is a
                    // cavity with no pins.
                    if (pinEnties.Any(p => p == null))
                        continue;

                    if (pinEnties.Count == 0)
                        continue;

                    // Example: pins numbered 1, 2 and 7 give 7, more than the count of 3. Four
                    // pins all numbered 1 give 4 from the count.
                    int pinSubMax = pinEnties.Max(p => p.Number);
                    if (max < pinSubMax)
                        max = pinSubMax;

                    if (max < pinEnties.Count)
                        max = pinEnties.Count;
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the connector part rows offered for a given pin count. In the SymbolLib module
        /// it returns the cached rows for the symbol document's library ids, ignoring pinCnt, or
        /// null when none are found. Otherwise it returns the cached connector table, filtered and
        /// sorted by cavity count.
        /// </summary>
        private DataTable GetConnectorDataTableToPinCount(int pinCnt)
        {
            if(AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.SymbolLib.ToString())
            {
                List<string> libraryIds = new List<string>(_design.SymDocument.LibraryIds.Values);
                List<DataRow> connectors = new List<DataRow>();
                foreach(string libraryId in libraryIds)
                {
                    var skop = MemCachedPartLib.LstDtDr(libraryId, (int)EntityType.CONNECTOR);
                    if (skop == null)
                        continue;

                    var dataRow = skop.SecondItem;
                    if (dataRow == null)
                        continue;

                    connectors.Add(dataRow);
                }

                if (connectors.Count == 0)
                    return null;

                // CopyToDataTable builds a new table from the collected rows, taking its schema
                // from the first row's table.
                return connectors.CopyToDataTable();
            }
            else
            {
                DataTable targetDt = MemCachedPartLib.LstDt((int)EntityType.CONNECTOR);

                if (targetDt == null)
                    return null; ;

                string obsoleteColumnName = CommonCol.Obsolete;
                string cavityColumnName = CommonCol.CavityCount;

                List<DataRow> filteredDatas = new List<DataRow>();
                foreach (var row in targetDt.AsEnumerable())
                {
                    // Field<int> throws InvalidCastException on DBNull, so every row needs a
                    // cavity count. Rows with zero cavities are never offered.
                    int cavityCount = row.Field<int>(cavityColumnName);

                    if (cavityCount == 0)
                        continue;

                    // Example: with pinCnt 10, rows with cavity counts 0, 8, 12 and 24 keep 12 and
                    // 24. A pinCnt of -1 or 0 keeps every row with a non-zero count.
                    if (cavityCount >= pinCnt)
                        filteredDatas.Add(row);
                }

                // When no row fits, the whole cached table is returned unsorted, including
                // zero-cavity rows. Otherwise the matches come back in ascending cavity order in a
                // new table.
                if (filteredDatas.Count == 0)
                    return targetDt;
                else
                    return filteredDatas.OrderBy(r => r.Field<int>(cavityColumnName)).CopyToDataTable();
            }           
        }
    }
}
