/*
 * Recolors CAD figures, flips a CadControl between black and white backgrounds, and finds and
 * focuses nodes in a project TreeList. FigureCopyAndColorChange and FigureColorChange set stroke
 * and fill colors on a figure and pass compound figures to CompoundFigureColorChange, which
 * recurses into nested children. When only white or black colors should change, isWhiteColor,
 * isBlackColor and isColorBlock decide which colors are replaced. CadControlBackColorChange runs
 * FigureColorChange over each figure in FigureContainer.AllFigures after flipping the background.
 * The tree methods walk ProjectTreeItem lists by ID and ParentID, while setProjectTreeByPartNumber
 * and setProjectTreeByPrjPath query MongoDB or take a typed path, reload the tree through
 * MainFormTreeInit.InitDataProject, then expand and focus one node per level.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ErrorMessage;
using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
using MongoRepository;
using MongoDB.Driver;
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WiringSystem.Presentor.Gui;
// using WiringSystem.Presentor.Gui.HarnessDesignPane; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;
using WiringSystem.Presentor.Management.UserAuthMgr;

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
        #region "Figure Color Change"
        /// <summary>
        /// Returns a recolored copy of figure, except that figures tagged TerminalDirection,
        /// TerminalColorBlock or CircuitBlock come back as the same instance with no change, so
        /// callers must not assume the result is a separate object. Every stroke, fill and segment
        /// color is set unconditionally, because CompoundFigureColorChange is called here with
        /// applyWhiteBlack false.
        /// </summary>
        public static IFigure FigureCopyAndColorChange(IFigure figure, Color color, bool tagNull)
        {
            IFigure fig;

            if (figure.Tag != null)
            {
                string tagType = figure.Tag.ToString();
                if (tagType == HarnessTags.TerminalDirection) return figure;
                else if (tagType == HarnessTags.TerminalColorBlock) return figure;
                else if (tagType == HarnessTags.CircuitBlock) return figure;
            }

            fig = figure.Copy();
            // The copy is given the source's UniqueName, so lookups by name find the recolored
            // copy just as they found the original.
            fig.UniqueName = figure.UniqueName;
            fig.StrokeColor = color;
            // When tagNull is true, the copy's Tag becomes "" and CompoundFigureColorChange blanks
            // the Tag of each nested child too, so the copy no longer matches any tag-based check
            // such as the early returns above.
            if (tagNull) fig.Tag = "";

            CompoundFigureColorChange(fig, color, tagNull, false);

            TextFigure textFigure = fig as TextFigure;
            if (textFigure != null) textFigure.FillColor = color;

            FillCircleFigure fillCircleFigure = fig as FillCircleFigure;
            if (fillCircleFigure != null)
            {
                fillCircleFigure.FillColor = color;
                fillCircleFigure.StrokeColor = color;
            }

            FillRectFigure fillRectFigure = fig as FillRectFigure;
            if (fillRectFigure != null)
            {
                fillRectFigure.FillColor = color;
                fillRectFigure.StrokeColor = color;
            }

            FillPolylineFigure fillPolylineFigure = fig as FillPolylineFigure;
            if (fillPolylineFigure != null)
            {
                fillPolylineFigure.FillColor = color;
                fillPolylineFigure.StrokeColor = color;
            }

            // A RichSegmentFigure's segments carry their own stroke colors, so each one in
            // AllSegments is set individually.
            RichSegmentFigure richSegmentFigure = fig as RichSegmentFigure;
            if (richSegmentFigure != null)
            {
                foreach (IFigure item in richSegmentFigure.AllSegments)
                {
                    item.StrokeColor = color;
                }
            }

            return fig;
        }

        /// <summary>
        /// Only a figure whose Category equals ConnectorType._CONNECTOR is handled. Its children
        /// come from GetChildFigureListByParentId with the connector's UniqueName. Only TextFigure
        /// children tagged Location, SeriesName, InternalNumber or ManufactureNumber get the new
        /// FillColor; other children and the connector's own stroke keep their colors.
        /// </summary>
        public static void ConnectorTextFigureColorChange(IHarnessDesign design, IFigure connF, Color color)
        {
            if (connF == null) return;

            if (connF.Category == (int)ConnectorType._CONNECTOR)
            {
                List<IFigure> connFigureList = GetChildFigureListByParentId(design, connF.UniqueName);

                foreach (IFigure nameF in connFigureList)
                {
                    if (nameF is TextFigure == false) continue;
                    if (nameF.Tag == null) continue;
                    string nameType = nameF.Tag.ToString();
                    if (nameType == HarnessTags.Location || nameType == HarnessTags.SeriesName || nameType == HarnessTags.InternalNumber || nameType == HarnessTags.ManufactureNumber)
                    {
                        ((TextFigure)nameF).FillColor = color;
                    }
                }
            }
        }

        /// <summary>
        /// Recolors a figure in place. With applyWhiteBlack false, every stroke and fill is set to
        /// color. With it true, only colors that isWhiteOrBlackColor accepts are replaced, so other
        /// colors survive a background switch. Example: with applyWhiteBlack true and color
        /// WhiteSmoke, a stroke of (10, 10, 10) becomes WhiteSmoke, while a red stroke stays red.
        /// </summary>
        public static void FigureColorChange(IFigure figure, Color color, bool applyWhiteBlack)
        {
            // TerminalColorBlock figures are never recolored. CircuitBlock figures are skipped
            // unless their Category is ConnectorType.TERMINAL_USER.
            if (figure.Tag != null)
            {
                string tagType = figure.Tag.ToString();
                if (tagType == HarnessTags.TerminalColorBlock) return;
                else if (figure.Category != (int)ConnectorType.TERMINAL_USER && tagType == HarnessTags.CircuitBlock) return;
            }

            if (applyWhiteBlack)
            {
                if (isWhiteOrBlackColor(figure.StrokeColor)) figure.StrokeColor = color;
            }
            else
            {
                figure.StrokeColor = color;
            }

            // Compound children follow the same applyWhiteBlack rule, and their tags are left as
            // they are because tagNull is passed as false.
            CompoundFigureColorChange(figure, color, false, applyWhiteBlack);

            TextFigure textFigure = figure as TextFigure;
            if (textFigure != null)
            {
                if (applyWhiteBlack)
                {
                    if (isWhiteOrBlackColor(textFigure.FillColor)) textFigure.FillColor = color;
                }
                else
                {
                    textFigure.FillColor = color;
                }
            }

            FillCircleFigure fillCircleFigure = figure as FillCircleFigure;
            if (fillCircleFigure != null)
            {
                if (applyWhiteBlack)
                {
                    if (isWhiteOrBlackColor(fillCircleFigure.FillColor)) fillCircleFigure.FillColor = color;
                }
                else
                {
                    fillCircleFigure.FillColor = color;
                }

                if (applyWhiteBlack)
                {
                    if (isWhiteOrBlackColor(fillCircleFigure.StrokeColor)) fillCircleFigure.StrokeColor = color;
                }
                else
                {
                    fillCircleFigure.StrokeColor = color;
                }
            }

            FillRectFigure fillRectFigure = figure as FillRectFigure;
            if (fillRectFigure != null)
            {
                if (applyWhiteBlack)
                {
                    // In white/black mode, a FillRectFigure whose Category equals
                    // TerminalColorSqText.CircuitBlock keeps its fill, although its stroke may
                    // still be switched below.
                    if (fillRectFigure.Category != (int)TerminalColorSqText.CircuitBlock)
                    {
                        if (isWhiteOrBlackColor(fillRectFigure.FillColor)) fillRectFigure.FillColor = color;
                    }
                }
                else
                {
                    fillRectFigure.FillColor = color;
                }

                if (applyWhiteBlack)
                {
                    if (isWhiteOrBlackColor(fillRectFigure.StrokeColor)) fillRectFigure.StrokeColor = color;
                }
                else
                {
                    fillRectFigure.StrokeColor = color;
                }
            }

            FillPolylineFigure fillPolylineFigure = figure as FillPolylineFigure;
            if (fillPolylineFigure != null)
            {
                if (applyWhiteBlack)
                {
                    if (isWhiteOrBlackColor(fillPolylineFigure.FillColor)) fillPolylineFigure.FillColor = color;
                }
                else
                {
                    fillPolylineFigure.FillColor = color;
                }

                if (applyWhiteBlack)
                {
                    if (isWhiteOrBlackColor(fillPolylineFigure.StrokeColor)) fillPolylineFigure.StrokeColor = color;
                }
                else
                {
                    fillPolylineFigure.StrokeColor = color;
                }
            }

            RichSegmentFigure richSegmentFigure = figure as RichSegmentFigure;
            if (richSegmentFigure != null)
            {
                foreach (IFigure item in richSegmentFigure.AllSegments)
                {
                    if (applyWhiteBlack)
                    {
                        if (isWhiteOrBlackColor(item.StrokeColor)) item.StrokeColor = color;
                    }
                    else
                    {
                        item.StrokeColor = color;
                    }
                }
            }
        }
        /// <summary>
        /// Recolors the direct children of a CompoundFigure and recurses into each child, so nested
        /// compounds at any depth get the same treatment; a non-compound figure returns at once.
        /// Each child runs its own compound check in the recursive call, so a nested "[ColorBlock]"
        /// or CircuitBlock compound can stop the descent for its own subtree only.
        /// </summary>
        public static void CompoundFigureColorChange(IFigure figure, Color color, bool tagNull, bool applyWhiteBlack)
        {
            CompoundFigure fig = figure as CompoundFigure;
            if (fig == null) return;

            if (fig.Tag != null)
            {
                // Compounds tagged "[ColorBlock]" or CircuitBlock keep their children's colors
                // unless color is exactly FromArgb(40, 40, 40) or WhiteSmoke, the two colors
                // CadControlBackColorChange gives to uneditable figures. Color equality also
                // compares the named state, so only Color.WhiteSmoke itself passes, not an unnamed
                // color built from the same ARGB values.
                if (fig.Tag.ToString() == "[ColorBlock]" || fig.Tag.ToString() == HarnessTags.CircuitBlock)
                {
                    if (color != Color.FromArgb(40, 40, 40) && color != Color.WhiteSmoke) return;
                }
            }

            foreach (IFigure item in fig.Figures)
            {
                // tagNull blanks each child's Tag before the checks below. In the calls in this
                // class, tagNull and applyWhiteBlack are never both true; if they were,
                // isColorBlock would see the blanked tag and would never exempt a fill.
                if (tagNull) item.Tag = "";

                if (applyWhiteBlack)
                {
                    if (isWhiteOrBlackColor(item.StrokeColor)) item.StrokeColor = color;
                }
                else
                {
                    item.StrokeColor = color;
                }

                TextFigure textFigure = item as TextFigure;
                if (textFigure != null)
                {
                    if (applyWhiteBlack)
                    {
                        if (isWhiteOrBlackColor(textFigure.StrokeColor)) textFigure.StrokeColor = color;
                    }
                    else
                    {
                        textFigure.StrokeColor = color;
                    }

                    if (applyWhiteBlack)
                    {
                        if (isWhiteOrBlackColor(textFigure.FillColor)) textFigure.FillColor = color;
                    }
                    else
                    {
                        textFigure.FillColor = color;
                    }
                }

                FillCircleFigure fillCircleFigure = item as FillCircleFigure;
                if (fillCircleFigure != null)
                {
                    if (applyWhiteBlack)
                    {
                        // In white/black mode, a FillCircleFigure tagged "[StandardColor]" or
                        // "[SqText]" keeps its fill even when the fill is white or black; only its
                        // stroke may change.
                        if (isWhiteOrBlackColor(fillCircleFigure.FillColor)) if (!isColorBlock(item.Tag)) fillCircleFigure.FillColor = color;
                    }
                    else
                    {
                        fillCircleFigure.FillColor = color;
                    }

                    if (applyWhiteBlack)
                    {
                        if (isWhiteOrBlackColor(fillCircleFigure.StrokeColor)) fillCircleFigure.StrokeColor = color;
                    }
                    else
                    {
                        fillCircleFigure.StrokeColor = color;
                    }
                }

                FillRectFigure fillRectFigure = item as FillRectFigure;
                if (fillRectFigure != null)
                {
                    if (applyWhiteBlack)
                    {
                        if (isWhiteOrBlackColor(fillRectFigure.FillColor)) fillRectFigure.FillColor = color;
                    }
                    else
                    {
                        fillRectFigure.FillColor = color;
                    }

                    if (applyWhiteBlack)
                    {
                        if (isWhiteOrBlackColor(fillRectFigure.StrokeColor)) fillRectFigure.StrokeColor = color;
                    }
                    else
                    {
                        fillRectFigure.StrokeColor = color;
                    }
                }

                FillPolylineFigure fillPolylineFigure = item as FillPolylineFigure;
                if (fillPolylineFigure != null)
                {
                    if (applyWhiteBlack)
                    {
                        // The same color-block exemption applies to FillPolylineFigure fills.
                        // FillRectFigure children above have no such exemption.
                        if (isWhiteOrBlackColor(fillPolylineFigure.FillColor)) if (!isColorBlock(item.Tag)) fillPolylineFigure.FillColor = color;
                    }
                    else
                    {
                        fillPolylineFigure.FillColor = color;
                    }

                    if (applyWhiteBlack)
                    {
                        if (isWhiteOrBlackColor(fillPolylineFigure.StrokeColor)) fillPolylineFigure.StrokeColor = color;
                    }
                    else
                    {
                        fillPolylineFigure.StrokeColor = color;
                    }
                }

                RichSegmentFigure richSegmentFigure = item as RichSegmentFigure;
                if (richSegmentFigure != null)
                {
                    foreach (IFigure richItem in richSegmentFigure.AllSegments)
                    {
                        if (applyWhiteBlack)
                        {
                            if (isWhiteOrBlackColor(richItem.StrokeColor)) richItem.StrokeColor = color;
                        }
                        else
                        {
                            richItem.StrokeColor = color;
                        }
                    }
                }

                // Recursion happens for every child, including those already recolored above; for
                // a non-compound child the call returns immediately.
                CompoundFigureColorChange(item, color, tagNull, applyWhiteBlack);
            }
        }
        /// <summary>
        /// True only for tags whose string form is exactly "[StandardColor]" or "[SqText]",
        /// compared case-sensitively. A null or empty tag gives false.
        /// </summary>
        public static bool isColorBlock(object tag)
        {
            if (tag != null)
            {
                string tagType = tag.ToString();
                if (!string.IsNullOrEmpty(tagType))
                {
                    if (tagType == "[StandardColor]" || tagType == "[SqText]")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// A color counts when either test below accepts it. Any other hue, and any pure gray from
        /// 30 to 200 per channel, gives false.
        /// </summary>
        public static bool isWhiteOrBlackColor(Color color)
        {
            if (isWhiteColor(color))
                return true;
            else if (isBlackColor(color))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Matches Color.White or Color.WhiteSmoke exactly, or any pure gray (R, G and B equal)
        /// with R above 200. Example: (201, 201, 201) is white, (200, 200, 200) is not, and (250,
        /// 250, 249) is not because its channels differ. The gray test ignores alpha.
        /// </summary>
        public static bool isWhiteColor(Color color)
        {
            if (color == Color.White)
                return true;
            else if (color == Color.WhiteSmoke)
                return true;
            else
            {
                if (color.R == color.G && color.R == color.B)
                {
                    if (color.R > 200) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Matches Color.Black or Color.BlanchedAlmond exactly, or a pure gray with R below 30.
        /// Example: (29, 29, 29) is black. (40, 40, 40), the color used for uneditable figures, is
        /// neither black nor white, so a later white/black pass leaves it unchanged.
        /// </summary>
        public static bool isBlackColor(Color color)
        {
            if (color == Color.Black)
                return true;
            else if (color == Color.BlanchedAlmond)//옛날 설정이 BlanchedAlmond black color
                return true;
            else
            {
                if (color.R == color.G && color.R == color.B)
                {
                    if (color.R < 30) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reports whether any figure in list is a FillPolylineFigure or FillCircleFigure whose
        /// fill isBlackColor accepts. Only the top level of the list is examined, so fills inside
        /// CompoundFigures and fills of FillRectFigures are not checked. A null or empty list gives
        /// false.
        /// </summary>
        public static bool isBlackFillColorInFigures(List<IFigure> list)
        {
            if (list == null) return false;

            foreach (var item in list)
            {
                FillPolylineFigure f2 = item as FillPolylineFigure;
                FillCircleFigure f3 = item as FillCircleFigure;
                if (f2 != null)
                {
                    if (isBlackColor(f2.FillColor))
                        return true;
                }
                else if (f3 != null)
                {
                    if (isBlackColor(f3.FillColor))
                        return true;
                }
            }

            return false;
        }
        #endregion

        #region CadControl 관련
        /// <summary>
        /// Returns the text under pt. A TextFigure returns its own Text without testing pt. For a
        /// CompoundFigure, children are scanned in order: the first TextFigure whose FitBox
        /// strictly contains pt wins, and nested compounds are searched depth-first and return
        /// their first non-empty hit. Any other figure, or no hit, gives "".
        /// </summary>
        public static string GetTextByPt(CadControl cadcontrol, IFigure figure, PointD pt)
        {
            string text = "";
            TextFigure t = figure as TextFigure;
            if (t != null) return t.Text;

            CompoundFigure cf = figure as CompoundFigure;
            if (cf != null)
            {
                foreach (IFigure item in cf.Figures)
                {
                    TextFigure t2 = item as TextFigure;
                    if (t2 != null)
                    {
                        // FitBox is tested with Top as the larger Y value (Bottom < Y < Top).
                        // Because the comparisons are strict, a point exactly on an edge does not
                        // match.
                        if (pt.X > t2.FitBox.Left && pt.X < t2.FitBox.Right && pt.Y > t2.FitBox.Bottom && pt.Y < t2.FitBox.Top)
                        {
                            return t2.Text;
                        }
                    }

                    CompoundFigure cf2 = item as CompoundFigure;
                    if (cf2 != null)
                    {
                        string text2 = GetTextByPt(cadcontrol, cf2, pt);
                        if (!string.IsNullOrEmpty(text2)) return text2;
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// A background that isBlackColor accepts becomes White, and editable figures are fully
        /// recolored Black. A background that isWhiteColor accepts becomes Black, and only the
        /// white or black colors on editable figures become WhiteSmoke, so other colors are kept.
        /// Any other background returns before anything changes.
        /// </summary>
        public static void CadControlBackColorChange(ref CadControl cadControl)
        {
            Color backColor = cadControl.BackColor;
            Color toColor = Color.WhiteSmoke;
            // These starting values are replaced in both branches that continue.
            bool applyWhiteBlack = false;

            if (isBlackColor(backColor))
            {
                cadControl.BackColor = Color.White;
                toColor = Color.Black;
                applyWhiteBlack = false;
            }
            else if (isWhiteColor(backColor))
            {
                cadControl.BackColor = Color.Black;
                toColor = Color.WhiteSmoke;
                applyWhiteBlack = true;
            }
            else
            {
                return;
            }


            IEnumerable<IFigure> allFigure = cadControl.FigureContainer.AllFigures;

            // Figures whose UniqueName is in SelectionService.UnEditableFigureIds are fully
            // recolored, ignoring the white/black rule. They get FromArgb(40, 40, 40) when the
            // background becomes black and WhiteSmoke when it becomes white. Editable figures get
            // toColor with the rule chosen above.
            foreach (IFigure item in allFigure)
            {
                if (cadControl.SelectionService.UnEditableFigureIds.ContainsKey(item.UniqueName))
                {
                    if (applyWhiteBlack)
                    {
                        Color color = Color.FromArgb(40, 40, 40);
                        FindHelper.FigureColorChange(item, color, false);
                    }
                    else
                    {
                        Color color = Color.WhiteSmoke;
                        FindHelper.FigureColorChange(item, color, false);
                    }
                }
                else
                {
                    FindHelper.FigureColorChange(item, toColor, true);
                }
            }
        }
        #endregion

        #region Tree 관련
        /// <summary>
        /// Appends to result the item whose ID is id and every descendant reached through ParentID
        /// links, depth-first. Items already in result are kept, and Contains stops the start item
        /// from being added twice. Each call scans all of datas, and ParentID links must not form a
        /// cycle, because each child triggers another call. Example: A (root), B (parent A) and C
        /// (parent B) with id A give [A, B, C]. The first scan adds A and B, the call for B adds C,
        /// and the call for C adds nothing new.
        /// </summary>
        public static void GetChildProjectTreeItemsById(IList<ProjectTreeItem> datas, string id, ref List<ProjectTreeItem> result)
        {
            List<ProjectTreeItem> items = new List<ProjectTreeItem>();
            foreach (ProjectTreeItem item in datas)
            {
                if (item.ParentID == id)
                {
                    result.Add(item);
                    items.Add(item);
                }

                if (item.ID == id)
                {
                    if (result.Contains(item) == false) result.Add(item);
                }
            }

            if (items.Count != 0)
            {
                foreach (ProjectTreeItem item in items)
                {
                    GetChildProjectTreeItemsById(datas, item.ID, ref result);
                }
            }
        }

        /// <summary>
        /// Returns the nearest "SectionItem" item at or above id. If the item named by id is itself
        /// a SectionItem, it is returned directly. Example: the id of a revision whose parent is a
        /// SectionItem returns that parent after one climb.
        /// </summary>
        public static ProjectTreeItem GetParentItemNodeByNodeId(IList<ProjectTreeItem> datas, string id)
        {
            ProjectTreeItem itemResult = null;
            string targetId = id;
            // Climbs ParentID links until a "SectionItem" node is reached, and returns null at a
            // root. If targetId matches no item in datas, the foreach finds nothing and null is
            // returned.
            while (itemResult == null)
            {
                // prevId detects a pass in which no item matched targetId; without it, a missing
                // ID would keep the while loop running forever.
                string prevId = targetId;
                foreach (ProjectTreeItem item in datas)
                {
                    if (item.ID == targetId)
                    {
                        if (item.Type.Equals("SectionItem"))
                        {
                            itemResult = item;
                            break;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(item.ParentID))
                            {
                                return null;
                            }
                            else
                            {
                                targetId = item.ParentID;
                                break;
                            }
                        }
                    }
                }
                if (itemResult == null && targetId == prevId) return null;
            }
            return itemResult;
        }

        /// <summary>
        /// Returns the nearest "Revision" item at or above id; an ID that already names a Revision
        /// is returned as is. Type is compared case-sensitively.
        /// </summary>
        public static ProjectTreeItem GetParentRevisionNodeByNodeId(IList<ProjectTreeItem> datas, string id)
        {
            ProjectTreeItem itemResult = null;
            string targetId = id;
            // Same climb as GetParentItemNodeByNodeId, stopping at a "Revision" node. An ID that
            // is not present in datas gives null.
            while (itemResult == null)
            {
                string prevId = targetId;
                foreach (ProjectTreeItem item in datas)
                {
                    if (item.ID == targetId)
                    {
                        if (item.Type.Equals("Revision"))
                        {
                            itemResult = item;
                            break;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(item.ParentID))
                            {
                                return null;
                            }
                            else
                            {
                                targetId = item.ParentID;
                                break;
                            }
                        }
                    }
                }
                if (itemResult == null && targetId == prevId) return null;
            }
            return itemResult;
        }

        /// <summary>
        /// inputText is a part number, optionally ending in "-" and a two-character manufacturing
        /// revision. Matching Revision records of revCategory are traced upward, record by record,
        /// to their project. The user picks one chain if several section items match. The tree is
        /// then reloaded for that project, and nodes are expanded and focused level by level.
        /// Returns the project name, or null after a message, a cancelled dialog or a missing
        /// top-level node.
        /// </summary>
        public static string setProjectTreeByPartNumber(TreeList tl_Project_MFG, string revCategory, UserMgr_M userInfo, string inputText, int _lv = 5)
        {
            // Any splash form already showing is closed before the loading panel opens. The panel
            // is closed again before each message box and before the dialog below.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Find Project by P/No");
            SplashScreenManager.Default.SetWaitFormDescription("Project DB analisys");

            List<string> revItemIDs = new List<string>();
            List<string> sectionItemIDs = new List<string>();
            List<string> projectStepIDs = new List<string>();
            List<string> projectModelYearIDs = new List<string>();

            string sectionItemName = ""; string step = ""; string modelYear = ""; string project = "";

            string strMongoDb = HarnessAppSettings.ProjectAddress;

            MongoRepository<Revision> revDB = new MongoRepository<Revision>(strMongoDb);
            MongoRepository<SectionItem> secDB = new MongoRepository<SectionItem>(strMongoDb);
            MongoRepository<ProjectStep> prjStepDB = new MongoRepository<ProjectStep>(strMongoDb);
            MongoRepository<ProjectModelYear> modelYearDB = new MongoRepository<ProjectModelYear>(strMongoDb);
            MongoRepository<Project> prjDB = new MongoRepository<Project>(strMongoDb);

            int txtLen = inputText.Length;
            string pNoText = inputText;
            string revText = "";

            // Example: "ABC123-01" has "-" three characters from the end, so pNoText is "ABC123"
            // and revText is "01". In "ABC123" or "AB-1" no dash sits at that place, so the whole
            // text is the part number. Inputs shorter than three characters skip the check.
            if (txtLen >= 3 && inputText.Substring(txtLen - 3, 1) == "-")
            {
                revText = inputText.Substring(txtLen - 2, 2);
                pNoText = inputText.Substring(0, txtLen - 3);
            }

            int cnt = 0;
            SplashScreenManager.Default.SetWaitFormDescription("Looking for revision... ");
            // Without a revision suffix, every revision of the category that lists the part
            // matches. With a suffix, ManufacturingRevision must also equal revText exactly.
            var rev = (string.IsNullOrEmpty(revText)) ?
                revDB.Where(r => r.Category.Equals(revCategory) && r.PartList.Any(p => p.PartNumber.Equals(pNoText))) :
                revDB.Where(r => r.Category.Equals(revCategory) && r.ManufacturingRevision == revText && r.PartList.Any(p => p.PartNumber.Equals(pNoText)));

            if (rev.Count() == 0)
            {
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show(pNoText + " 품번이 등록된 Revision을 찾을 수 없습니다.");
                return null;
            }
            else
            {
                // revItemIDs holds the distinct ParentSectionItemId values of the matched
                // revisions. Each loop below climbs one level: sectionItemIDs gets each section
                // item's ParentStepId, projectStepIDs gets each step's ParentModelYearId, and
                // projectModelYearIDs gets each model year's ParentProjectId, so the four lists
                // share one index.
                foreach (Revision r in rev)
                {
                    cnt++;
                    SplashScreenManager.Default.SetWaitFormDescription("Looking for revision. " + cnt.ToString() + "/" + rev.Count().ToString());
                    if (!revItemIDs.Contains(r.ParentSectionItemId)) revItemIDs.Add(r.ParentSectionItemId);
                }
                foreach (string revId in revItemIDs)
                {
                    SectionItem s = secDB.GetById(revId);
                    if (s == null) { sectionItemIDs.Add(null); continue; }
                    sectionItemIDs.Add(s.ParentStepId);
                }
                foreach (string secId in sectionItemIDs)
                {
                    ProjectStep p = (secId == null) ? null : prjStepDB.GetById(secId);
                    if (p == null) { projectStepIDs.Add(null); continue; }
                    projectStepIDs.Add(p.ParentModelYearId);
                }
                foreach (string stepId in projectStepIDs)
                {
                    ProjectModelYear my = (stepId == null) ? null : modelYearDB.GetById(stepId);
                    if (my == null) { projectModelYearIDs.Add(null); continue; }
                    projectModelYearIDs.Add(my.ParentProjectId);
                }

                SplashScreenManager.CloseForm();

                List<string> itemArr = new List<string>();
                List<int> itemRows = new List<int>();

                // Each complete chain is fetched again to build a "Project / ModelYear / Step /
                // Section" label from the record names. itemRows records the index in the ID lists
                // that each label came from.
                for (int i = 0; i < revItemIDs.Count(); i++)
                {
                    // Each lookup stage stores null for a missing record, so the ID lists stay
                    // aligned and rows with a missing record are skipped.
                    if (projectModelYearIDs[i] == null) continue;
                    Project p = prjDB.GetById(projectModelYearIDs[i]);
                    if (p == null) continue;
                    ProjectModelYear my = modelYearDB.GetById(projectStepIDs[i]);
                    if (my == null) continue;
                    ProjectStep s = prjStepDB.GetById(sectionItemIDs[i]);
                    if (s == null) continue;
                    SectionItem sec = secDB.GetById(revItemIDs[i]);
                    if (sec == null) continue;

                    itemArr.Add(p.Name + " / " + my.Name + " / " + s.Name + " / " + sec.Name);
                    itemRows.Add(i);
                }

                if (itemRows.Count == 0)
                {
                    XtraMessageBox.Show(pNoText + " 품번이 등록된 Revision을 찾을 수 없습니다.");
                    return null;
                }

                // The dialog appears whenever more than one section item matched, even if fewer
                // labels survived. Example: three section items where index 1 has no project give
                // two labels and itemRows [0, 2]; picking the second label yields f.selIndex 1 and
                // then index 2. With a single section item, selIndex stays 0.
                int selIndex = 0;
                if (revItemIDs.Count() > 1)
                {
                    selectProjectForm f = new selectProjectForm(itemArr, inputText);
                    f.ShowDialog();
                    if (f.DialogResult != System.Windows.Forms.DialogResult.OK) { return null; }
                    selIndex = f.selIndex;
                }
                selIndex = itemRows[selIndex];

                // selIndex is mapped through itemRows, so it refers to the same position as the
                // row the user picked in itemArr.
                project = prjDB.GetById(projectModelYearIDs[selIndex]).Name;
                modelYear = modelYearDB.GetById(projectStepIDs[selIndex]).Name;
                step = prjStepDB.GetById(sectionItemIDs[selIndex]).Name;
                sectionItemName = secDB.GetById(revItemIDs[selIndex]).Name;

                // The tree is rebuilt for the chosen project name at level _lv before any node is
                // searched, so the lookups below only see the nodes that call loads.
                MainFormTreeInit.InitDataProject(tl_Project_MFG, revCategory, userInfo, project, _lv);
                TreeListNode tln = null;

                // Top-level nodes are matched by their ID column against projectStepIDs[selIndex],
                // which holds the model-year ID of the chosen chain. The next two levels match the
                // step ID in sectionItemIDs and the section item ID in revItemIDs.
                foreach (TreeListNode node in tl_Project_MFG.Nodes)
                {
                    string id = (node.GetValue("ID") as string);
                    if (id == projectStepIDs[selIndex])
                    {
                        node.Expanded = true;
                        tl_Project_MFG.SetFocusedNode(node);
                        tl_Project_MFG.Refresh();
                        tln = node;
                        break;
                    }
                }

                // tln stays null when no top-level node matched the step ID, and then nothing
                // further is expanded.
                if (tln == null) return null;
                // If no child matches at this level or the next, tln stays on the last matched
                // node and the following search runs under it. Focus then ends at the deepest
                // level that matched, and the project name is still returned.
                foreach (TreeListNode node in tln.Nodes)
                {
                    string id = (node.GetValue("ID") as string);
                    if (id == sectionItemIDs[selIndex])
                    {
                        node.Expanded = true;
                        tl_Project_MFG.SetFocusedNode(node);
                        tln = node;
                        break;
                    }
                }

                foreach (TreeListNode node in tln.Nodes)
                {
                    string id = (node.GetValue("ID") as string);
                    if (id == revItemIDs[selIndex])
                    {
                        node.Expanded = true;
                        tl_Project_MFG.SetFocusedNode(node);
                        tln = node;
                        break;
                    }
                }

                // A revision node is matched by its Name column instead of its ID, and only when a
                // revision suffix was typed.
                if (!string.IsNullOrEmpty(revText))
                {
                    foreach (TreeListNode node in tln.Nodes)
                    {
                        string name = (node.GetValue("Name") as string);
                        if (name == revText)
                        {
                            node.Expanded = true;
                            tl_Project_MFG.SetFocusedNode(node);
                            tln = node;
                            break;
                        }
                    }
                }
                return project;
            }
        }

        /// <summary>
        /// txtSplit[0] is the project name passed to InitDataProject. Entries [1] to [3] are
        /// matched as names at the model-year, step and item levels, and an optional [4] is the
        /// revision name, so txtSplit needs at least four entries. Returns prj when the walk stops
        /// at the level given by _lv, or after the item when no revision was given. Returns null
        /// after a message when a level has no match.
        /// </summary>
        public static string setProjectTreeByPrjPath(TreeList tl_Project_MFG, string revCategory, UserMgr_M userInfo, string[] txtSplit, int _lv = 5)
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Find Project by Project path");
            SplashScreenManager.Default.SetWaitFormDescription("Project DB analisys");

            List<string> revItemIDs = new List<string>();
            List<string> sectionItemIDs = new List<string>();
            List<string> projectStepIDs = new List<string>();
            List<string> projectModelYearIDs = new List<string>();
            List<string> projectIDs = new List<string>();

            string prj = txtSplit[0];
            string MY = txtSplit[1];
            string step = txtSplit[2];
            string item = txtSplit[3];
            string rev = (txtSplit.Count() > 4) ? txtSplit[4] : null;

            MainFormTreeInit.InitDataProject(tl_Project_MFG, revCategory, userInfo, prj, _lv);
            // The loading panel is closed right after the tree loads, so none of the message boxes
            // below appear behind it.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            TreeListNode tln = null;
            bool found = false;

            // Node names are upper-cased before comparing but the segments are not, so a segment
            // matches only if it is already upper case. For example, segment "AB" finds a node
            // named "Ab", while "ab" finds nothing. Only this first level calls Refresh.
            foreach (TreeListNode node in tl_Project_MFG.Nodes)
            {
                string name = (node.GetValue("Name") as string);
                if (name.ToUpper() == MY)
                {
                    node.Expanded = true;
                    tl_Project_MFG.SetFocusedNode(node);
                    tl_Project_MFG.Refresh();
                    tln = node;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                XtraMessageBox.Show("MY 경로를 찾을 수 없습니다.");
                return null;
            }
            else if (_lv == (int)enumTreeLevel.ModelYear) return prj;

            found = false;
            foreach (TreeListNode node in tln.Nodes)
            {
                string name = (node.GetValue("Name") as string);
                if (name.ToUpper() == step)
                {
                    node.Expanded = true;
                    tl_Project_MFG.SetFocusedNode(node);
                    tln = node;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                XtraMessageBox.Show("STEP 경로를 찾을 수 없습니다.");
                return null;
            }
            else if (_lv == (int)enumTreeLevel.Step) return prj;

            found = false;
            foreach (TreeListNode node in tln.Nodes)
            {
                string name = (node.GetValue("Name") as string);
                if (name.ToUpper() == item)
                {
                    node.Expanded = true;
                    tl_Project_MFG.SetFocusedNode(node);
                    tln = node;
                    found = true;
                    break;
                }
            }

            // When _lv equals enumTreeLevel.Item, or no fifth segment was given, the walk ends at
            // the matched item node.
            if (!found)
            {
                XtraMessageBox.Show("ITEM 경로를 찾을 수 없습니다.");
                return null;
            }
            else if (_lv == (int)enumTreeLevel.Item) return prj;
            else if (rev == null) return prj;

            found = false;
            foreach (TreeListNode node in tln.Nodes)
            {
                string name = (node.GetValue("Name") as string);
                if (name.ToUpper() == rev)
                {
                    node.Expanded = true;
                    tl_Project_MFG.SetFocusedNode(node);
                    tln = node;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                XtraMessageBox.Show("REV 경로를 찾을 수 없습니다.");
                return null;
            }
            else if (_lv == (int)enumTreeLevel.Revision) return prj;

            found = false;
            // After a revision match with _lv beyond Revision, focus moves to the revision's first
            // child if it has one. With no children, focus stays on the revision node.
            foreach (TreeListNode node in tln.Nodes)
            {
                tl_Project_MFG.SetFocusedNode(node);
                break;
            }
            return prj;
        }
        #endregion
    }
}
