/*
 * Gathers design-rule checks, lookup maps and import helpers for the FBD tools. DRCCircuit28 flags
 * length annotations sitting on segments. ConnectorCavityModelMap builds connector-name to
 * pin-to-cavity maps, which GetCavityUniquenameByWireinfo then reads for each wire end, while
 * ConnectorListByWireList collects the connector names the same wire filter admits. Jig images are
 * read from a chosen folder, stored in GridFS with a GridFileMatcher record pointing at the file,
 * and linked to a connector housing; GetImage follows the same matcher back to an Image. The
 * remaining helpers lay out rotated length and material text along a segment, load named symbols,
 * check numbers and read an Excel sheet into a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ErrorMessage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Collections; (no file declares this namespace)
// using Lemonade.ErrorHandling; (no file declares this namespace)
// using Lemonade.ErrorHandling.Exceptions; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Driver.GridFS;
using Newtonsoft.Json;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Management;
namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        /// <summary>
        /// Returns one entry per VirtualLength annotation that lies too close to a segment, keyed
        /// by the annotation's UniqueName. The test compares FitBox centres, not outlines.
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit28(IHarnessDesign design)
        {
            Dictionary<string, DRCErrorListDataGrid> resultMap = new Dictionary<string, DRCErrorListDataGrid>();
            ILayer layer_Annotation = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            ILayer layer_Segment = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            foreach (IFigure annoFigure in layer_Annotation.Figures)
            {
                // Annotations without a tag, or whose tag text is empty, cannot be VirtualLength
                // labels and are skipped.
                if (annoFigure.Tag == null)
                {
                    continue;
                }
                if (String.IsNullOrEmpty(annoFigure.Tag.ToString()))
                {
                    continue;
                }
                double annoX = annoFigure.FitBox.CenterX;
                double annoY = annoFigure.FitBox.CenterY;
                if (annoFigure.Tag.ToString().Equals(HarnessTags.VirtualLength))
                {
                    foreach (IFigure segFigure in layer_Segment.Figures)
                    {
                        double segX = segFigure.FitBox.CenterX;
                        double segY = segFigure.FitBox.CenterY;
                        double distance = GeometryUtil.GetDistance(annoX, annoY, segX, segY);
                        // Only a distance strictly below 5 model units counts. Annotation centre
                        // (0, 0) and segment centre (3, 4) are exactly 5 apart and are not
                        // flagged.
                        if (distance < 5)
                        {
                            // The key check keeps one error per annotation, and break stops
                            // scanning segments once a close one is found.
                            if (!resultMap.ContainsKey(annoFigure.UniqueName))
                            {
                                DRCErrorListDataGrid gridError = new DRCErrorListDataGrid(annoFigure.UniqueName, "Cavity", "", "", "세그먼트와 치수 간섭 체크", "Blue", "", "");
                                resultMap.Add(annoFigure.UniqueName, gridError);
                            }
                            break;
                        }
                    }
                }
            }
            return resultMap;
        }
        public static Dictionary<string, PointD> GetAllNodeCenterPointMapBydesign(IHarnessDesign design)
        {
            // Centres come from the figures on the Node layer, matched to topology nodes by node
            // Id.
            IList<Node> nodeList = design.Document.Topologies.GetItems<Node>();
            ILayer nodeLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            Dictionary<string, PointD> nodeCenterMap = new Dictionary<string, PointD>();
            foreach (Node node in nodeList)
            {
                IFigure nodeFigure = nodeLayer.FindFigure(node.Id);
                // A node id already in the map keeps its first centre.
                if (!nodeCenterMap.ContainsKey(node.Id))
                    nodeCenterMap.Add(node.Id, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY));
            }
            return nodeCenterMap;
        }
        /// <summary>
        /// type must be exactly "From" or "To" (case-sensitive) and picks which connector and pin
        /// of the wire are looked up in a map from ConnectorCavityModelMap. Any other type, an
        /// unknown connector or an unknown pin yields String.Empty.
        /// </summary>
        public static String GetCavityUniquenameByWireinfo(WireList wire, String type, Dictionary<String, Dictionary<String, CavityAssignment>> connectorCavityModelMap)
        {
            if (type.Equals("From"))
            {
                if (connectorCavityModelMap.ContainsKey(wire.FromConnectorId))
                {
                    Dictionary<String, CavityAssignment> cavityModelMap = connectorCavityModelMap[wire.FromConnectorId];
                    if (cavityModelMap.ContainsKey(wire.FromPinId))
                        return cavityModelMap[wire.FromPinId].Id;
                }
            }
            if (type.Equals("To"))
            {
                if (connectorCavityModelMap.ContainsKey(wire.ToConnectorId))
                {
                    Dictionary<String, CavityAssignment> cavityModelMap = connectorCavityModelMap[wire.ToConnectorId];
                    if (cavityModelMap.ContainsKey(wire.ToPinId))
                        return cavityModelMap[wire.ToPinId].Id;
                }
            }
            return String.Empty;
        }
        public static Dictionary<String, Dictionary<String, CavityAssignment>> ConnectorCavityModelMap(IHarnessDesign design, IList<WireList> wirelist, Dictionary<String, WireList> arrangeWireMap)
        {
            // The outer key is the connector name. The inner map is pin to cavity assignment, as
            // returned by FindHelper.GetCavityModelPinMapByConnectorModel.
            Dictionary<String, Dictionary<String, CavityAssignment>> connCavityMap = new Dictionary<String, Dictionary<String, CavityAssignment>>();
            IList<ConnectorAssignment> connCollection = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            foreach (WireList wire in wirelist)
            {
                // Connector ids containing ',', ':' or ';' are skipped, and so are ids that are
                // keys of arrangeWireMap. The arrangeWireMap test runs only for ids that pass the
                // delimiter test.
                if (!wire.FromConnectorId.Contains(",") && !wire.FromConnectorId.Contains(":") && !wire.FromConnectorId.Contains(";"))
                    if (!arrangeWireMap.ContainsKey(wire.FromConnectorId))
                    {
                        // Assignments are matched by Name. One whose pin map is empty is passed
                        // over so a later assignment with the same name can supply the map, and
                        // the loop stops at the first map stored.
                        foreach (ConnectorAssignment model in connCollection)
                        {
                            if (model.Name.Equals(wire.FromConnectorId))
                            {
                                Dictionary<String, CavityAssignment> cavityMap = FindHelper.GetCavityModelPinMapByConnectorModel(design, model);
                                if (cavityMap.Count == 0)
                                {
                                    continue;
                                }
                                // A connector already mapped from an earlier wire end is not
                                // replaced.
                                if (!connCavityMap.ContainsKey(wire.FromConnectorId))
                                {
                                    connCavityMap.Add(wire.FromConnectorId, cavityMap);
                                    break;
                                }
                            }
                        }
                    }
                // The To end gets the same treatment, so a connector reached only through To ends
                // is still mapped.
                if (!wire.ToConnectorId.Contains(",") && !wire.ToConnectorId.Contains(":") && !wire.ToConnectorId.Contains(";"))
                    if (!arrangeWireMap.ContainsKey(wire.ToConnectorId))
                    {
                        foreach (ConnectorAssignment model in connCollection)
                        {
                            if (model.Name.Equals(wire.ToConnectorId))
                            {
                                Dictionary<String, CavityAssignment> cavityMap = FindHelper.GetCavityModelPinMapByConnectorModel(design, model);
                                if (cavityMap.Count == 0)
                                {
                                    continue;
                                }
                                if (!connCavityMap.ContainsKey(wire.ToConnectorId))
                                {
                                    connCavityMap.Add(wire.ToConnectorId, cavityMap);
                                    break;
                                }
                            }
                        }
                    }
            }
            return connCavityMap;
        }
        public static List<String> ConnectorListByWireList(IHarnessDesign design, IList<WireList> wirelist, Dictionary<String, WireList> arrangeWireMap)
        {
            // Holds distinct connector names in first-seen order, with each wire's From end
            // considered before its To end.
            List<String> connList = new List<string>();
            foreach (WireList wire in wirelist)
            {
                if (!wire.FromConnectorId.Contains(",") && !wire.FromConnectorId.Contains(":") && !wire.FromConnectorId.Contains(";"))
                {
                    if (!arrangeWireMap.ContainsKey(wire.FromConnectorId))
                    {
                        // The part before the first '_' is also checked against arrangeWireMap.
                        // With a key "C12", the id "C12_A" is left out even though "C12_A" itself
                        // is not a key.
                        String[] temp = wire.FromConnectorId.Split('_');
                        if (temp.Length != 0)
                        {
                            if (!arrangeWireMap.ContainsKey(temp[0]))
                            {
                                if (!connList.Contains(wire.FromConnectorId))
                                    connList.Add(wire.FromConnectorId);
                            }
                        }
                        else
                        {
                            if (!connList.Contains(wire.FromConnectorId))
                                connList.Add(wire.FromConnectorId);
                        }
                    }
                }
                if (!wire.ToConnectorId.Contains(",") && !wire.ToConnectorId.Contains(":") && !wire.ToConnectorId.Contains(";"))
                {
                    if (!arrangeWireMap.ContainsKey(wire.ToConnectorId))
                    {
                        String[] temp = wire.ToConnectorId.Split('_');
                        if (temp.Length != 0)
                        {
                            if (!arrangeWireMap.ContainsKey(temp[0]))
                            {
                                if (!connList.Contains(wire.ToConnectorId))
                                    connList.Add(wire.ToConnectorId);
                            }
                        }
                        else
                        {
                            if (!connList.Contains(wire.ToConnectorId))
                                connList.Add(wire.ToConnectorId);
                        }
                    }
                }
            }
            return connList;
        }
        public static Image GetImage(String id)
        {
            // Stays null when no matcher exists for id or GridFS has no file with the matcher's
            // FileId.
            Image imageResult = null;
            // id is the image id stored on parts, and the GridFileMatcher maps it to the GridFS
            // file id.
            GridFileMatcher matcher = HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(id);
            if (matcher != null)
            {
                String fileId = matcher.FileId;
                // new ObjectId requires FileId to be a 24-digit hexadecimal string.
                MongoGridFSFileInfo fileinfo = HarnessAppSettings.BlobDB.GridFS.FindOne(Query.EQ("_id", new ObjectId(fileId)));
                if (fileinfo != null)
                {
                    // The using block closes the GridFS stream once the bytes are read, and the
                    // Image is built from that byte copy.
                    using (MongoGridFSStream streamInDb = fileinfo.OpenRead())
                    {
                        byte[] image = IO.StreamHelper.ReadToLength(streamInDb);
                        imageResult = ImageUtil.ByteArrayToImage(image);
                    }
                }
            }
            return imageResult;
        }
        public static String CavityContainsCheckByCircuitName(IHarnessDesign design, WireList wire, String cavityid)
        {
            // A fixed message is returned only when the cavity exists and has no circuit
            // references. A missing cavity and a cavity with circuits both give String.Empty.
            CavityAssignment cavMODEL = design.Document.Connectivities.FindItem<CavityAssignment>(cavityid);
            if (cavMODEL != null)
            {
                Dictionary<String, CircuitReference> testCavityMap = FindHelper.GetCircuitModelMapByCavityModel(design, cavMODEL);
                if (testCavityMap.Count == 0)
                    return "회로 누락";
            }
            return String.Empty;
        }

        public static void JigSpecificationAllImageUpload(Dictionary<string, ConnectorHousing> connDBMap)
        {
            // The dialog is modal, and nothing happens unless the user confirms a folder that
            // still exists.
            FolderBrowserDialog fdlg = new FolderBrowserDialog();
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                if (!Directory.Exists(fdlg.SelectedPath))
                    return;
                DirectoryInfo dir = new DirectoryInfo(fdlg.SelectedPath);

                foreach (FileInfo fileItem in dir.GetFiles())
                {
                    if (String.IsNullOrEmpty(fileItem.Name))
                    {
                        continue;
                    }
                    // File names must look like "<internal number>,<slot>.<extension>".
                    // "ABC,F.png" splits into "ABC" and "F.png", then into slot "F" and extension
                    // "png". Names with extra commas or dots, or without an extension, are
                    // skipped.
                    string[] names = fileItem.Name.Split(',');
                    if (!(names.Length == 2))
                    {
                        continue;
                    }
                    String iNumber = names[0];
                    String name = names[1];
                    String[] lastname = name.Split('.');
                    if (!(lastname.Length == 2))
                    {
                        continue;
                    }
                    if (String.IsNullOrEmpty(lastname[1]))
                    {
                        continue;
                    }
                    // Only internal numbers present as keys of connDBMap are processed.
                    if (!connDBMap.ContainsKey(iNumber))
                    {
                        continue;
                    }
                    //DB내의 값 뽑기
                    ConnectorHousing iconn = connDBMap[iNumber];
                    // The housing is reloaded from PartDB by Id, so the update below starts from
                    // the stored part rather than the map entry.
                    if (iconn != null)
                        iconn = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(connDBMap[iNumber].Id);
                    Image img = ImageFast.FromFile(fileItem.FullName);
                    byte[] file = ImageUtil.ImageToByteArray(img);
                    using (MemoryStream stream = new MemoryStream(file))
                    {
                        String filename = ObjectId.GenerateNewId().ToString();
                        String imgid = ObjectId.GenerateNewId().ToString();
                        Boolean isSettingImgOn = false;
                        // Slot F fills Imageid1 and R fills Imageid2, while 1 to 4 fill Imageid3
                        // to Imageid6. Any other slot leaves the part untouched and uploads
                        // nothing.
                        if (lastname[0].Equals("F"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid1 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("R"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid2 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("1"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid3 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("2"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid4 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("3"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid5 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("4"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid6 = imgid;
                            isSettingImgOn = true;
                        }
                        if (isSettingImgOn)
                        {
                            // The image is uploaded under a fresh random file name. The new
                            // matcher links imgid, already set on the part, to the GridFS file id,
                            // and only after that is the part saved. One message box appears per
                            // stored image.
                            MongoGridFSFileInfo imgdbinfo = HarnessAppSettings.BlobDB.GridFS.Upload(stream, filename);
                            GridFileMatcher matcher = new GridFileMatcher()
                            {
                                Id = imgid,
                                FileId = imgdbinfo.Id.ToString()
                            };
                            HarnessAppSettings.BlobManagerDB.Create(matcher);
                            HarnessAppSettings.PartDB.UpdatePart(iconn);
                            XtraMessageBox.Show("저장 완료");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same folder scan, name format and slot mapping as
        /// JigSpecificationAllImageUpload. Only files whose internal number equals
        /// currentConnDB.InternalNumber are used.
        /// </summary>
        public static void JigSpecificationImageUpload(ConnectorHousing currentConnDB)
        {
            FolderBrowserDialog fdlg = new FolderBrowserDialog();
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                if (!Directory.Exists(fdlg.SelectedPath))
                    return;
                DirectoryInfo dir = new DirectoryInfo(fdlg.SelectedPath);

                foreach (FileInfo fileItem in dir.GetFiles())
                {
                    if (String.IsNullOrEmpty(fileItem.Name))
                    {
                        continue;
                    }
                    string[] names = fileItem.Name.Split(',');
                    if (!(names.Length == 2))
                    {
                        continue;
                    }
                    String iNumber = names[0];
                    String name = names[1];
                    String[] lastname = name.Split('.');
                    if (!(lastname.Length == 2))
                    {
                        continue;
                    }
                    if (String.IsNullOrEmpty(lastname[1]))
                    {
                        continue;
                    }
                    if (currentConnDB.InternalNumber != iNumber)
                    {
                        continue;
                    }
                    // The part is not reloaded here, so the new image ids land on the caller's own
                    // object, which is then saved.
                    ConnectorHousing iconn = currentConnDB;
                    Image img = ImageFast.FromFile(fileItem.FullName);
                    byte[] file = ImageUtil.ImageToByteArray(img);
                    using (MemoryStream stream = new MemoryStream(file))
                    {
                        String filename = ObjectId.GenerateNewId().ToString();
                        String imgid = ObjectId.GenerateNewId().ToString();
                        Boolean isSettingImgOn = false;
                        if (lastname[0].Equals("F"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid1 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("R"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid2 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("1"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid3 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("2"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid4 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("3"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid5 = imgid;
                            isSettingImgOn = true;
                        }
                        else if (lastname[0].Equals("4"))
                        {
                            iconn.JigSpecification.SCImageInfo.Imageid6 = imgid;
                            isSettingImgOn = true;
                        }
                        if (isSettingImgOn)
                        {
                            MongoGridFSFileInfo imgdbinfo = HarnessAppSettings.BlobDB.GridFS.Upload(stream, filename);
                            GridFileMatcher matcher = new GridFileMatcher()
                            {
                                Id = imgid,
                                FileId = imgdbinfo.Id.ToString()
                            };
                            HarnessAppSettings.BlobManagerDB.Create(matcher);
                            HarnessAppSettings.PartDB.UpdatePart(iconn);
                            XtraMessageBox.Show("저장 완료");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// true gives "O", and false gives an empty string.
        /// </summary>
        public static String GetOXByBoolType(Boolean type)
        {
            String result = String.Empty;
            if (type)
                result = "O";
            return result;
        }
        /// <summary>
        /// True only when value parses as a double under the current culture and is not zero. "2.5"
        /// gives true, while "0.0" and "abc" give false.
        /// </summary>
        public static Boolean VariableCheck(String value)
        {
            String temp = value.ToString();
            double result;
            if (!double.TryParse(temp, out result))
                return false;
            if (result == 0)
                return false;
            return true;
        }
        /// <summary>
        /// The double is formatted and parsed back with the current culture, so the result is true
        /// for every non-zero value. NaN also yields true, because NaN never equals 0.
        /// </summary>
        public static Boolean VariableDoubleCheck(double value)
        {
            String temp = value.ToString();
            double result;
            if (!double.TryParse(temp, out result))
                return false;
            if (result == 0)
                return false;
            return true;
        }
        /// <summary>
        /// Scans in dictionary enumeration order, and the first part whose InternalNumber matches
        /// supplies the result. An empty internalNumber or no match gives String.Empty.
        /// </summary>
        public static String FindManufcturerNumberByEtcMap(Dictionary<String, EtcPart> allEtcDBMap, String internalNumber)
        {
            if (String.IsNullOrEmpty(internalNumber))
                return String.Empty;
            foreach (KeyValuePair<String, EtcPart> kvp in allEtcDBMap)
            {
                if (kvp.Value.InternalNumber.Equals(internalNumber))
                    return kvp.Value.ManufacturerNumber;
            }
            return String.Empty;
        }
        /// <summary>
        /// Re-keys the parts by InternalNumber. Parts with an empty number are dropped, and when
        /// two share a number the one enumerated first is kept; no ordering is applied to the keys.
        /// </summary>
        public static Dictionary<String, EtcPart> SortEtcMap(Dictionary<String, EtcPart> etcMap)
        {
            Dictionary<String, EtcPart> resultMap = new Dictionary<string, EtcPart>();
            foreach (KeyValuePair<String, EtcPart> kvp in etcMap)
            {
                if (String.IsNullOrEmpty(kvp.Value.InternalNumber))
                {
                    continue;
                }
                if (!resultMap.ContainsKey(kvp.Value.InternalNumber))
                    resultMap.Add(kvp.Value.InternalNumber, kvp.Value);
            }
            return resultMap;
        }
        public static ZenbeNex.CompoundFigure GetFBDETCSymbol(String symbolName)
        {
            ZenbeNex.CompoundFigure etcSymbol = null;
            // Symbol managers are matched by exact Name, and only the first match is used; no
            // match returns null.
            IList<HarnessDesignSymbolManager> symbolList = HarnessAppSettings.HarnessSymbolManagerDB.Items<HarnessDesignSymbolManager>(f => f.Name.Equals(symbolName));
            if (symbolList.Count != 0)
            {
                HarnessSymbol fbdSymbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolList[0].SymbolId);
                if (fbdSymbol == null)
                    return null;
                IFigureContainer fbdETCSymbol = JsonConvert.DeserializeObject<IFigureContainer>(fbdSymbol.Content,
                                                new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
                if (fbdETCSymbol == null) return null;
                List<IFigure> fbdETC = new List<IFigure>();
                // The deserialized figures are copied into a new list and wrapped in a
                // CompoundFigure tagged with the symbol name.
                etcSymbol = new ZenbeNex.CompoundFigure(new List<IFigure>(fbdETCSymbol.AllFigures));
                etcSymbol.Tag = symbolName;
                etcSymbol.SetBoundBoxes();
            }
            return etcSymbol;
        }
        public static ZenbeNex.TextFigure RearrangeVitualLengthText(IHarnessDesign design, ILineSegment ls, String virLenText, double margin)
        {
            // Empty or null text returns null.
            if (String.IsNullOrEmpty(virLenText))
                return null;
            double lineA = ls.X1;
            double lineB = ls.Y1;
            double lineC = ls.X2;
            double lineD = ls.Y2;
            // The text angle is the segment angle folded so the text never reads upside down, as
            // done in GetTextRotationAngleOnSegment.
            double rotationAngle = GetTextRotationAngleOnSegment(ls.X1, ls.Y1, ls.X2, ls.Y2);

            // Rotating the end point about the start by the negative angle lays the segment flat,
            // so the text can be centred on its midpoint in an unrotated frame.
            PointD newLinePoint = GeometryUtil.GetRotatePointByAngle(lineA, lineB, lineC, lineD, -rotationAngle);
            LineSegment newSegment = new LineSegment(lineA, lineB, newLinePoint.X, newLinePoint.Y);
            PointD newLength = new PointD(newSegment.X1, newSegment.Y1);
            PointD midPoint = GeometryUtil.GetCenterPoint(newSegment);

            double virLenTextSize;
            String virLenTextFont;
            double virLenFontThickness;
            virLenTextSize = 0.56;
            virLenTextFont = "굴림체";
            virLenFontThickness = 1;
            // This offset is 2 units along the text's own Y axis and is turned by the same angle
            // further down.
            PointD marginVector = new PointD(0, 2);
            // The text is created at the segment start with the VirtualLength tag and a height of
            // 0.56.
            ZenbeNex.TextFigure virLenTextFigure = AnnoTextCreator.SegmentTxt(design, newLength, virLenText, HarnessTags.VirtualLength, virLenTextSize, virLenTextFont, virLenFontThickness);
            virLenTextFigure.RotationAngle = rotationAngle;
            Vector2D rotateMargin = new Vector2D(0, marginVector.Y);
            PointD marginRotatePoint = GeometryUtil.GetRotatePointByAngle(0, 0, rotateMargin.X, rotateMargin.Y, rotationAngle);

            // In the flattened frame, the text centre is moved onto the midpoint and then shifted
            // by margin in Y.
            Vector2D moveMent = new Vector2D(midPoint.X - virLenTextFigure.FitBox.CenterX, midPoint.Y - virLenTextFigure.FitBox.CenterY + margin);
            // OptionExpression text is shifted right by half its width, so its left edge, not its
            // centre, lands on the midpoint.
            if (virLenText == HarnessTags.OptionExpression)//전선 마킹이 있을 경우 길이 마크라인이 오른쪽으로 긴다 왼쪽보다.
            {
                moveMent = new Vector2D(midPoint.X - virLenTextFigure.FitBox.CenterX + virLenTextFigure.FitBox.HalfWidth, midPoint.Y - virLenTextFigure.FitBox.CenterY + margin);
            }
            moveMent.X += marginVector.X;
            virLenTextFigure.Move(moveMent);

            // The placed anchor is rotated back about the segment start by the text angle, which
            // carries the flat layout onto the real segment, and the rotated margin is added on
            // top.
            PointD rotatedPosition = GeometryUtil.GetRotatePointByAngle(newLength.X, newLength.Y, virLenTextFigure.X, virLenTextFigure.Y, rotationAngle);
            virLenTextFigure.X = rotatedPosition.X;
            virLenTextFigure.Y = rotatedPosition.Y;
            virLenTextFigure.X += marginRotatePoint.X;
            virLenTextFigure.Y += marginRotatePoint.Y;

            // The bound box is measured again after rotation so FitBox matches the rotated text.
            IRectangle2D virLenTextRectangle = FigureItemUtil.GetTextBoundBox(virLenTextFigure, design.Presentor.View.ViewHandler);
            virLenTextFigure.SetBoundBoxes(virLenTextRectangle);
            return virLenTextFigure;
        }
        /// <summary>
        /// Uses the same layout as RearrangeVitualLengthText, but tagged TappingMaterial and
        /// without the OptionExpression shift.
        /// </summary>
        public static ZenbeNex.TextFigure RearrangeMatLengthText(IHarnessDesign design, ILineSegment ls, String matText, double margin)
        {
            if (String.IsNullOrEmpty(matText))
                return null;
            double lineA = ls.X1;
            double lineB = ls.Y1;
            double lineC = ls.X2;
            double lineD = ls.Y2;
            double rotationAngle = GetTextRotationAngleOnSegment(ls.X1, ls.Y1, ls.X2, ls.Y2);

            PointD newLinePoint = GeometryUtil.GetRotatePointByAngle(lineA, lineB, lineC, lineD, -rotationAngle);
            LineSegment newSegment = new LineSegment(lineA, lineB, newLinePoint.X, newLinePoint.Y);
            PointD newLength = new PointD(newSegment.X1, newSegment.Y1);
            PointD midPoint = GeometryUtil.GetCenterPoint(newSegment);

            double virLenTextSize = 0.56;
            String virLenTextFont = "굴림체";
            double virLenFontThickness = 1;

            PointD marginVector = new PointD(0, 2);
            ZenbeNex.TextFigure virLenTextFigure = AnnoTextCreator.SegmentTxt(design, newLength, matText, HarnessTags.TappingMaterial, virLenTextSize, virLenTextFont, virLenFontThickness);
            virLenTextFigure.RotationAngle = rotationAngle;
            Vector2D rotateMargin = new Vector2D(0, marginVector.Y);
            PointD marginRotatePoint = GeometryUtil.GetRotatePointByAngle(0, 0, rotateMargin.X, rotateMargin.Y, rotationAngle);

            Vector2D moveMent = new Vector2D(midPoint.X - virLenTextFigure.FitBox.CenterX, midPoint.Y - virLenTextFigure.FitBox.CenterY + margin);
            moveMent.X += marginVector.X;
            virLenTextFigure.Move(moveMent);

            PointD rotatedPosition = GeometryUtil.GetRotatePointByAngle(newLength.X, newLength.Y, virLenTextFigure.X, virLenTextFigure.Y, rotationAngle);
            virLenTextFigure.X = rotatedPosition.X;
            virLenTextFigure.Y = rotatedPosition.Y;
            virLenTextFigure.X += marginRotatePoint.X;
            virLenTextFigure.Y += marginRotatePoint.Y;
            IRectangle2D virLenTextRectangle = FigureItemUtil.GetTextBoundBox(virLenTextFigure, design.Presentor.View.ViewHandler);
            virLenTextFigure.SetBoundBoxes(virLenTextRectangle);
            return virLenTextFigure;
        }
        /// <summary>
        /// Folds the segment angle into readable ranges. Angles just above 90 up to 180 gain 180,
        /// and angles just above 180 up to 270 lose 180, so 135 becomes 315 and 200 becomes 20,
        /// while 45 and 300 stay.
        /// </summary>
        private static double GetTextRotationAngleOnSegment(double x1, double y1, double x2, double y2)
        {
            double lineA = x1;
            double lineB = y1;
            double lineC = x2;
            double lineD = y2;
            double length = GeometryUtil.GetDistance(lineA, lineB, lineC, lineD);
            double rotationAngle = GeometryUtil.GetCircularRotateAngle(lineA, lineB, length, lineC, lineD);

            if (rotationAngle > 90.0001 && rotationAngle < 180.0001)
            {
                double value = rotationAngle + 180.0;
                // Sums a hair over 360 wrap to near 0, so 180.00005 becomes 0.00005. 90 itself is
                // not above 90.0001 and stays 90.
                if (value + 0.0001 > 360)
                    return value - 360.0;

                return rotationAngle + 180.0;
            }
            else if (rotationAngle > 180.0001 && rotationAngle < 270.0001)
                return rotationAngle - 180.0;
            return rotationAngle;
        }
        public static ZenbeNex.IFigure CreateCircuitCheckTextF(IHarnessDesign design, String name)
        {
            List<IFigure> figs = new List<IFigure>();
            // The text height is 0.8 grid steps, and the yellow disc has a fixed radius of 6 at
            // the origin.
            double fontSizeByModelCoordinate = design.SheetInformation.GridStepX * 0.8;
            var textFigure = new TextFigure(name, "굴림체", new PointD(0, 0), fontSizeByModelCoordinate)
                      {
                          Category = (int)SystemCategory.SpecificationFigures,
                      };
            textFigure.FillColor = System.Drawing.Color.Red;
            textFigure.FontStyle = System.Drawing.FontStyle.Bold;
            FigureItemUtil.SetTextBoundBoxes(textFigure, design.Presentor.View.ViewHandler);

            var crossFigure = new FillCircleFigure(0, 0, 6, System.Drawing.Color.Yellow);
            crossFigure.SetBoundBoxes();

            // The text is centred on the disc, and the compound is left at the origin for the
            // caller to move.
            var moveVector = new Vector2D(crossFigure.FitBox.CenterX - textFigure.FitBox.CenterX, crossFigure.FitBox.CenterY - textFigure.FitBox.CenterY);
            textFigure.Move(moveVector);
            figs.Add(crossFigure);
            figs.Add(textFigure);
            CompoundFigure resultContainer = new CompoundFigure(figs);
            resultContainer.SetBoundBoxes();
            return resultContainer;
        }

        public static DataTable GetDataTableInExcelByFilename_OLEDB(String fileName, String sheetName = null)
        {
            // Returns null when the file does not exist.
            if (!File.Exists(fileName))
                return null;
            // HDR=NO makes the provider return the header row as data, and IMEX=1 reads mixed
            // columns as text. That first row is turned into column names below.
            String connectionString = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + fileName + ";Extended Properties='Excel 12.0;HDR=NO;IMEX=1'";
            System.Data.OleDb.OleDbConnection sqlConnection = new System.Data.OleDb.OleDbConnection(connectionString);
            sqlConnection.Open();
            DataTable schemaTable = sqlConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
            // Without a sheetName, the first table listed by the schema is read.
            if (String.IsNullOrEmpty(sheetName))
                sheetName = schemaTable.Rows[0]["TABLE_NAME"].ToString();
            // Closing brackets in the sheet name are doubled so the name stays inside the [...]
            // quoting.
            String query = "SELECT * FROM [" + sheetName.Replace("]", "]]") + "]";
            var dataAdapter = new System.Data.OleDb.OleDbCommand(query, sqlConnection);
            var adapter = new System.Data.OleDb.OleDbDataAdapter(dataAdapter);
            var table = new DataTable();
            adapter.Fill(table);
            int columnindex = 0;
            foreach (DataColumn col in table.Columns)
            {
                // Column names come from the first row. An empty cell falls back to the column
                // index, and a name already in use gets "|index" appended, so headers "A", "A", ""
                // become "A", "A|1" and "2".
                String resultString = table.Rows.Count > 0 ? table.Rows[0].ItemArray[columnindex].ToString() : String.Empty;
                if (String.IsNullOrEmpty(resultString))
                {
                    resultString = columnindex.ToString();
                }
                if (table.Columns.Contains(resultString))
                {
                    resultString = resultString + "|" + columnindex.ToString();
                }
                col.ColumnName = resultString;
                columnindex++;
            }
            //first Line Delete
            if (table.Rows.Count > 0)
                table.Rows.Remove(table.Rows[0]);
            // By this point the header row has been removed. The adapter, command and connection
            // are released before the table is returned.
            adapter.Dispose();
            dataAdapter.Dispose();
            sqlConnection.Close();
            sqlConnection.Dispose();
            return table;
        }
    }
}
