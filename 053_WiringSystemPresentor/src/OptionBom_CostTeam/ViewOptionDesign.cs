/*
 * Builds, for one harness design, a map from each option name to (cost code, figure id) pairs
 * taken from housing and wire option BOM items and from child figures found through FindHelper.
 * The three-argument constructor only fills OptionFigureIdMap. The UI constructor asks for a
 * design and colors in a dialog and loads that design. It then builds the same kind of map locally
 * and draws one CadControl per option, where figures named in that option's list get the option
 * color. The controls go into an OptionDesignPanel shown as a new tabbed document. The splash
 * screen is closed before every message box, before the dialog and at the end.
 */
using System.Collections.Generic;
using ZenbeNex;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.OptionBom;
using Lemonade;
// using WiringSystem.Presentor.Gui.OptionBom; (no file declares this namespace)
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    /// <summary>
    /// 옵션별 도면 보기 
    /// </summary>
    public class ViewOptionDesign
    {
        ///<summary>
        ///옵션별 도면보기로 넘겨줘야하는 옵션 도면id 정보
        ///</summary>
        public Dictionary<string, List<Pair<string, string>>> OptionFigureIdMap;


        /// <summary>
        /// Fills OptionFigureIdMap with no UI; either BOM list may be null, and that list then adds
        /// nothing to the map.
        /// </summary>
        public ViewOptionDesign(IHarnessDesign design, List<WireOptionBomItem> wireOptBom, List<HsgOptionBomItem> hsgOptBom)
        {
            OptionFigureIdMap = CreateOptionFigureIdMap(design, wireOptBom, hsgOptBom);
        }

        /// <summary>
        /// Runs the whole interactive flow inside the constructor; if the dialog is not confirmed
        /// with OK, nothing is loaded or shown, and OptionFigureIdMap stays null.
        /// </summary>
        public ViewOptionDesign(TabbedView tabbedView, TreeList tlProject)
        {
            #region LoadingPanel Hide
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(); //LoadingPanel이 떠 있으면 닫기

            // The loading panel covers construction of GenerateOptionDesignForm, which receives
            // the project tree list.
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Option Design");
            SplashScreenManager.Default.SetWaitFormDescription("Loading..");
            #endregion

            GenerateOptionDesignForm generateOptionDesignForm = new GenerateOptionDesignForm(tlProject);

            // Closed before ShowDialog so the wait form does not stay up while the modal dialog
            // waits for input.
            SplashScreenManager.CloseForm();
            if (generateOptionDesignForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                #region LoadingPanel Hide
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(); //LoadingPanel이 떠 있으면 닫기

                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormCaption("Generate Option Design");
                SplashScreenManager.Default.SetWaitFormDescription("Loading..");
                #endregion

                // DesignLoad returns null on any exception, so a failed load and a missing design
                // both end here with the same message.
                IHarnessDesign originalDesign = DesignLoad(generateOptionDesignForm.DesignId);
                if (originalDesign == null)
                {
                    SplashScreenManager.CloseForm();
                    #region mb
                    DialogResult resultDialog = new MessBox("서버에서 도면을 찾을 수 없습니다.").ShowDialog();

                    #endregion
                    return;
                }

                // The map comes from the wire and housing lists chosen in the dialog; it is kept
                // in a local, not in OptionFigureIdMap.
                var result = CreateOptionFigureIdMap(originalDesign, generateOptionDesignForm.m_wireList, generateOptionDesignForm.m_hsgList);

                // An empty map means no option produced any pair, so there would be no tab to
                // draw.
                if (result.Count == 0)
                {
                    SplashScreenManager.CloseForm();
                    #region mb
                    DialogResult resultDialog = new MessBox("Figure가 존재하지 않습니다.").ShowDialog();

                    #endregion
                    return;
                }

                // Holds a recolored copy of every figure in the loaded design, all in the
                // non-option color; the per-option controls below are built from this control, not
                // from the original design.
                CadControl cad = new CadControl();

                foreach (var figure in originalDesign.Presentor.FigureContainer.AllFigures)
                {
                    IFigure copyfigure = FiureCopyAndColorChange(figure, generateOptionDesignForm.colorPickEditNonOption.Color);

                    cad.FigureContainer.AddFigure(copyfigure);
                }

                // Keys are the option names from the map, so Add cannot meet a duplicate key.
                Dictionary<string, CadControl> optionCadMap = new Dictionary<string, CadControl>();

                foreach (var item in result)
                {
                    // 옵션별 도면
                    CadControl cc = new CadControl();
                    // Each option gets its own control with the chosen background color.
                    cc.BackColor = generateOptionDesignForm.colorPickEditBackGround.Color;

                    foreach (IFigure figure in cad.FigureContainer.AllFigures)
                    {
                        // Matches on UniqueName only, which works because FiureCopyAndColorChange
                        // copies the unique name onto each copy.
                        if (PairSecondCotains(item.Value, figure.UniqueName))
                        {
                            // A figure listed for the option is copied again, this time in the
                            // option color; for example, with options A and B, a figure listed
                            // only for A gets the option color in A's control and keeps the
                            // non-option color in B's.
                            IFigure copyfigure = FiureCopyAndColorChange(figure, generateOptionDesignForm.colorPickEditOption.Color);
                            cc.FigureContainer.AddFigure(copyfigure);
                        }
                        else
                        {
                            // Figures not listed for this option are added as they are, keeping
                            // the non-option color given while filling cad.
                            cc.FigureContainer.AddFigure(figure);

                        }
                    }

                    optionCadMap.Add(item.Key, cc);
                }

                // The design info string is built from the design id with "/" as separator, and
                // the panel receives the option-to-control map.
                OptionDesignPanel optDesignPanel = new OptionDesignPanel(generateOptionDesignForm.colorPickEditBackGround.Color, HarnessProjectHelper.GetDesignInfoByDsnID(generateOptionDesignForm.DesignId, "/"), optionCadMap);

                optDesignPanel.Dock = DockStyle.Fill;
                // BeginUpdate and EndUpdate bracket adding the document and setting its caption.
                tabbedView.BeginUpdate();
                var document = tabbedView.AddDocument(optDesignPanel);

                document.Caption = "옵션별 도면 보기";

                tabbedView.EndUpdate();

                // Closes the loading panel opened after the dialog once the tab has been added.
                SplashScreenManager.CloseForm();
            }

        }

        /// <summary>
        /// Leaves OptionFigureIdMap null.
        /// </summary>
        public ViewOptionDesign()
        {
        }


        /// <summary>
        /// Returns a recolored copy and leaves the passed figure unchanged; compound children, fill
        /// figures and rich segment parts also get the color, so grouped or filled parts match the
        /// outline.
        /// </summary>
        private IFigure FiureCopyAndColorChange(IFigure figure, System.Drawing.Color color)
        {
            IFigure copyfigure = figure.Copy();
            // Keeps the source's UniqueName on the copy, which the per-option loop needs to match
            // the copy against the map's figure ids.
            copyfigure.UniqueName = figure.UniqueName;
            copyfigure.StrokeColor = color;

            //그룹핑 된거 자식까지 뚫고 지나가면서 바꿔줌
            CompoundFigureColorChange(copyfigure, color);

            // A top-level text figure already got the stroke color above, so only the fill is
            // added here.
            TextFigure text = copyfigure as TextFigure;
            if (text != null)
                text.FillColor = color;

            FillCircleFigure fillCircle = copyfigure as FillCircleFigure;
            if (fillCircle != null)
            {
                fillCircle.FillColor = color;
                fillCircle.StrokeColor = color;
            }

            FillRectFigure fillRectFigure = copyfigure as FillRectFigure;
            if (fillRectFigure != null)
            {
                fillRectFigure.FillColor = color;
                fillRectFigure.StrokeColor = color;
            }

            FillPolylineFigure fillPolylineFigure = copyfigure as FillPolylineFigure;
            if (fillPolylineFigure != null)
            {
                fillPolylineFigure.FillColor = color;
                fillPolylineFigure.StrokeColor = color;
            }

            // For a rich segment figure each part in AllSegments gets the stroke color.
            RichSegmentFigure reusePathFigure = copyfigure as RichSegmentFigure;
            if (reusePathFigure != null)
            {
                foreach (IFigure item in reusePathFigure.AllSegments)
                {
                    item.StrokeColor = color;
                }


            }

            return copyfigure;
        }

        /// <summary>
        /// 그룹핑 된 도면의 자식까지 색 바꾸기
        /// </summary>
        /// <param name="figure">조회할 피규어</param>
        /// <param name="color">바꾸고 싶은 컬러</param>
        private void CompoundFigureColorChange(IFigure figure, System.Drawing.Color color)
        {
            // A figure that is not a CompoundFigure is left as it is; this is also where the
            // recursion stops.
            CompoundFigure com = figure as CompoundFigure;
            if (com == null)
                return;

            // Each child in com.Figures is changed in place, with the same per-type rules as
            // FiureCopyAndColorChange.
            foreach (IFigure item in com.Figures)
            {
                item.StrokeColor = color;
                TextFigure text = item as TextFigure;
                if (text != null)
                {
                    text.StrokeColor = color;
                    text.FillColor = color;
                }


                FillCircleFigure fillCircle = item as FillCircleFigure;
                if (fillCircle != null)
                {
                    fillCircle.FillColor = color;
                    fillCircle.StrokeColor = color;
                }

                FillRectFigure fillRectFigure = item as FillRectFigure;
                if (fillRectFigure != null)
                {
                    fillRectFigure.FillColor = color;
                    fillRectFigure.StrokeColor = color;
                }

                FillPolylineFigure fillPolylineFigure = item as FillPolylineFigure;
                if (fillPolylineFigure != null)
                {
                    fillPolylineFigure.FillColor = color;
                    fillPolylineFigure.StrokeColor = color;
                }

                RichSegmentFigure reusePathFigure = item as RichSegmentFigure;
                if (reusePathFigure != null)
                {
                    foreach (IFigure itemt in reusePathFigure.AllSegments)
                    {
                        itemt.StrokeColor = color;
                    }
                }

                // Recursing on each child handles compounds nested at any depth.
                CompoundFigureColorChange(item, color);

            }

        }




        /// <summary>
        /// 도면 로드
        /// </summary>
        private IHarnessDesign DesignLoad(string designId)
        {
            // A new CadControl is used for every load and passed to DesignLoader.
            CadControl cc = new CadControl();
            try
            {
                Helper.DesignLoader designLoader = new Helper.DesignLoader(cc, designId, null);
                IHarnessDesign design = designLoader.Create();
                return design;
            }
            catch
            {
                return null;
            }


        }

        /// <summary>
        /// Housing items are processed first, then wires, and pairs are only appended, so one
        /// figure id can appear more than once under an option. For example, a wire with Option
        /// "A", CostCode "C1" and segments s1 and s2 adds (C1,s1), (C1,s2), (C1,first circuit
        /// reference) and (C1,second circuit reference) to "A".
        /// </summary>
        private Dictionary<string, List<Pair<string, string>>> CreateOptionFigureIdMap(IHarnessDesign design, List<WireOptionBomItem> wireList, List<HsgOptionBomItem> hsgList)
        {
            Dictionary<string, List<Pair<string, string>>> result = new Dictionary<string, List<Pair<string, string>>>();

            if (hsgList != null)
            {
                foreach (var hsg in hsgList)
                {
                    // An ETC-category housing item whose two-character VenCode ends in 'W' is
                    // skipped; its figures are expected to come from the wire list instead.
                    if (hsg.Category == CostCategory.ETC.ToString() && hsg.VenCode.Length == 2)
                    {
                        if (hsg.VenCode[1] == 'W') // Wire는 아래에서 처리하므로 빼기
                        {
                            continue;
                        }
                    }
                    // 존재하면 
                    if (result.ContainsKey(hsg.Option))
                    {
                        // The option already has a list, so the housing figure id is appended to
                        // it.
                        result[hsg.Option].Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = hsg.FigureID });

                        // Called only after the option key exists, which AddHsgChildTextItem needs
                        // because it indexes result[hsg.Option] directly.
                        AddHsgChildTextItem(ref result, design, hsg);
                    }
                    else//없으면 
                    {
                        List<Pair<string, string>> newOptionFigureInfo = new List<Pair<string, string>>();

                        newOptionFigureInfo.Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = hsg.FigureID });

                        result.Add(hsg.Option, newOptionFigureInfo);

                        AddHsgChildTextItem(ref result, design, hsg);
                    }
                }
            }

            // Wire pairs come from each segment id and from both circuit reference ids, then from
            // circuit-block children added by AddWireChildItem.
            if (wireList != null)
            {
                foreach (var wire in wireList)
                {
                    if (result.ContainsKey(wire.Option))
                    {
                        foreach (var segmentId in wire.segmentIdList)
                        {
                            result[wire.Option].Add(new Pair<string, string> { FirstItem = wire.CostCode, SecondItem = segmentId });
                        }

                        result[wire.Option].Add(new Pair<string, string> { FirstItem = wire.CostCode, SecondItem = wire.FirstCircuitReferenceId });
                        result[wire.Option].Add(new Pair<string, string> { FirstItem = wire.CostCode, SecondItem = wire.SecondCircuitReferenceId });
                        AddWireChildItem(ref result, design, wire);
                    }
                    else
                    {
                        List<Pair<string, string>> newOptionFigureInfo = new List<Pair<string, string>>();

                        foreach (var segmentId in wire.segmentIdList)
                        {
                            newOptionFigureInfo.Add(new Pair<string, string> { FirstItem = wire.CostCode, SecondItem = segmentId });
                        }

                        // The key must be added before the reference ids and children, because
                        // those lines and AddWireChildItem index result[wire.Option] directly.
                        result.Add(wire.Option, newOptionFigureInfo);
                        result[wire.Option].Add(new Pair<string, string> { FirstItem = wire.CostCode, SecondItem = wire.FirstCircuitReferenceId });
                        result[wire.Option].Add(new Pair<string, string> { FirstItem = wire.CostCode, SecondItem = wire.SecondCircuitReferenceId });
                        AddWireChildItem(ref result, design, wire);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Adds child figures only for designs whose Category is "FBD"; for any other category it
        /// adds nothing. wire.Option must already be a key in result.
        /// </summary>
        private void AddWireChildItem(ref Dictionary<string, List<Pair<string, string>>> result, IHarnessDesign design, WireOptionBomItem wire)
        {
            if (design.Category == "FBD")
            {
                var childCircuit = FindHelper.GetChildFigureListByParentId(design, wire.FirstCircuitReferenceId);

                foreach (var item in childCircuit)
                {
                    // Children with an empty tag string are skipped; only children tagged
                    // HarnessTags.CircuitBlock are added, by UniqueName.
                    if (string.IsNullOrEmpty(item.Tag.ToString()))
                        continue;
                    if (item.Tag.ToString() == HarnessTags.CircuitBlock)
                    {
                        result[wire.Option].Add(new Pair<string, string> { FirstItem = wire.CostCode, SecondItem = item.UniqueName });
                    }

                }

                // Does the same for the second circuit reference, so circuit blocks under either
                // end of the wire are included.
                var childCircuit2 = FindHelper.GetChildFigureListByParentId(design, wire.SecondCircuitReferenceId);

                foreach (var item in childCircuit2)
                {
                    if (string.IsNullOrEmpty(item.Tag.ToString()))
                        continue;
                    if (item.Tag.ToString() == HarnessTags.CircuitBlock)
                    {
                        result[wire.Option].Add(new Pair<string, string> { FirstItem = wire.CostCode, SecondItem = item.UniqueName });
                    }

                }
            }
        }

        /// <summary>
        /// Adds child figure ids of the housing figure for the seven IntCategory values checked
        /// below; any other value adds nothing. hsg.Option must already be a key in result.
        /// </summary>
        public void AddHsgChildTextItem(ref Dictionary<string, List<Pair<string, string>>> result, IHarnessDesign design, HsgOptionBomItem hsg)
        {
            if (hsg.IntCategory == -9998)
            {
                // For this value the ids come from the connector's child text figures, and the
                // strings are added directly.
                var children = FindHelper.GetConnectorChildTextFigureIdListByConnectorId(design, hsg.FigureID, false);

                foreach (var item in children)
                {
                    result[hsg.Option].Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = item });
                }
            }

            if (hsg.IntCategory == -9989)
            {
                // This and the five blocks after it all add the children found by parent id, by
                // UniqueName. Since IntCategory holds one value, at most one block runs.
                var children = FindHelper.GetChildFigureListByParentId(design, hsg.FigureID);

                foreach (var item in children)
                {
                    result[hsg.Option].Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = item.UniqueName });
                }
            }
            if (hsg.IntCategory == -9973)
            {
                var children = FindHelper.GetChildFigureListByParentId(design, hsg.FigureID);

                foreach (var item in children)
                {
                    result[hsg.Option].Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = item.UniqueName });
                }
            }
            if (hsg.IntCategory == -9997)
            {
                var children = FindHelper.GetChildFigureListByParentId(design, hsg.FigureID);

                foreach (var item in children)
                {
                    result[hsg.Option].Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = item.UniqueName });
                }
            }
            if (hsg.IntCategory == -9988)
            {
                var children = FindHelper.GetChildFigureListByParentId(design, hsg.FigureID);

                foreach (var item in children)
                {
                    result[hsg.Option].Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = item.UniqueName });
                }
            }
            if (hsg.IntCategory == -9985)
            {
                var children = FindHelper.GetChildFigureListByParentId(design, hsg.FigureID);

                foreach (var item in children)
                {
                    result[hsg.Option].Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = item.UniqueName });
                }
            }
            if (hsg.IntCategory == -9979)
            {
                var children = FindHelper.GetChildFigureListByParentId(design, hsg.FigureID);

                foreach (var item in children)
                {
                    result[hsg.Option].Add(new Pair<string, string> { FirstItem = hsg.CostCode, SecondItem = item.UniqueName });
                }
            }
        }
        /// <summary>
        /// Scans the list in order and compares only SecondItem, the figure id, ignoring the cost
        /// code; an empty list gives false.
        /// </summary>
        private bool PairSecondCotains(List<Pair<string, string>> pairList, string secondItem)
        {
            foreach (var item in pairList)
            {
                if (item.SecondItem == secondItem)
                    return true;
            }

            return false;
        }
    }
}
