/*
 * Compares the figures of two harness design revisions and returns recoloured figures that show
 * what changed. Compare runs circuitCompare first, which builds a text signature for every circuit
 * figure in both designs and records the figures whose signature has no match on the other side.
 * compareFigureAdd and compareFigureDel read those two lists, so they must run after it.
 * compareFigureAdd returns the after design's figures coloured blue, white or purple, and
 * compareFigureDel appends before-design figures whose name is gone from the after design, in red
 * or purple. DistingFigure and setFigureColor apply the chosen colour, recursing into compound
 * figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using System.Drawing;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using Lemonade;

namespace WiringSystem.Presentor.Bom
{
    public class CompareDesignFigure
    {
        private readonly IHarnessDesign aftDesign;
        private readonly IHarnessDesign bfrDesign;

        /// <summary>
        /// Name lists supplied by the caller; either may be null, and every membership test below
        /// checks for that first.
        /// </summary>
        private readonly List<string> AddFigures;
        private readonly List<string> DelFigures;

        private readonly bool _isConv;
        /// <summary>
        /// Read only in compareFigureAdd, and only when _isConv is set.
        /// </summary>
        private readonly List<string> _RwFigures;

        /// <summary>
        /// Holds the fixed offset applied to new SPEC_ figures in compareFigureAdd.
        /// </summary>
        private Vector2D vector;

        /// <summary>
        /// Filled by circuitCompare on each Compare call; they hold figure UniqueNames rather than
        /// circuit names, and they stay null until Compare has run.
        /// </summary>
        private List<string> addCirList;
        private List<string> delCirList;

        /// <summary>
        /// One PenStyle is shared by every instance; setFigureColor overwrites its Color before
        /// each SetStrokeStyle call.
        /// </summary>
        private static readonly PenStyle m_ps = new PenStyle();

        /// <summary>
        /// 두 BOM의 도면을 비교하는 클래스 생성자.
        /// 사상전개를 하면, 바뀐 부분을 색칠해줌(라인별 컬러 표시 > 뷰상세에서 체크 시, 컬러화 됨)
        /// </summary>
        /// <param name="beforeDesign">변경 전 BOM 리비전</param>
        /// <param name="afterDesign">변경 된 BOM 리비전</param>
        /// <param name="delfigures">V-Revision등에서 삭제한 리스트</param>
        /// <param name="addfigures">V-Revision등에서 추가한 리스트</param>
        /// <param name="isConversion">Conversion여부(변경이력에서 제외처리)</param>
        /// <param name="reworkFigures">변경이력에서 추가된 부위는 흰색(도면에서 전개시킨 부위(추가 or 제외(제외는 reworkData를 보냄))</param>
        public CompareDesignFigure(IHarnessDesign beforeDesign, IHarnessDesign afterDesign, List<string> delfigures, List<string> addfigures, bool isConversion, List<string> reworkFigures)
        {
            bfrDesign = beforeDesign;
            aftDesign = afterDesign;
            DelFigures = delfigures;
            AddFigures = addfigures;
            _isConv = isConversion;
            _RwFigures = reworkFigures;
        }

        public List<IFigure> Compare()
        {
            IEnumerable<IFigure> bfrFigures = bfrDesign.Presentor.FigureContainer.AllFigures;
            IEnumerable<IFigure> aftFigures = aftDesign.Presentor.FigureContainer.AllFigures;
            circuitCompare();
            var aftAdd = compareFigureAdd(aftFigures, bfrFigures);
            // The before-only figures are appended after the after-design figures, so they come
            // last in the returned list.
            aftAdd.AddRange(compareFigureDel(bfrFigures, aftFigures));
            return aftAdd;
        }

        /// <summary>
        /// Matches circuits by signature value, not by figure name: an after figure counts as added
        /// when no before figure has an identical signature, and the reverse holds for deleted
        /// figures. Example: a before signature "C1|A|CN1|3" against an after signature
        /// "C1|A|CN1|4" puts the after figure in addCirList and the before figure in delCirList. A
        /// renamed figure with an unchanged signature lands in neither list.
        /// </summary>
        private void circuitCompare()
        {
            addCirList = new List<string>();
            delCirList = new List<string>();

            Dictionary<string, string> bfrCirStrDic = new Dictionary<string, string>();
            Dictionary<string, string> aftCirStrDic = new Dictionary<string, string>();
            //처음 정의
            foreach (IFigure bfrF in bfrDesign.Presentor.FigureContainer.AllFigures.Where(f => f.Category == -9981))
            {
                // A circuit figure with no CircuitReference under its UniqueName is skipped and
                // never enters either list.
                var cir = bfrDesign.Document.Connectivities.FindItem<CircuitReference>(bfrF.UniqueName);
                if (null == cir) continue;
                Pair<ConnectorAssignment, CavityAssignment> tmpPair = new Pair<ConnectorAssignment, CavityAssignment>();
                FindHelper.GetConnectorAndCavityModelByCicuitModel(bfrDesign, cir, ref tmpPair);

                // When no cavity is found, the fourth field becomes "jnt", so such circuits still
                // compare by name, option and connector.
                string jocity = null == tmpPair.SecondItem ? "jnt" : tmpPair.SecondItem.Name;
                // The signature is the pipe-joined text that gets compared; Dictionary.Add throws
                // if two circuit figures share a UniqueName.
                bfrCirStrDic.Add(bfrF.UniqueName, cir.CircuitName + "|" + cir.OptionExpression.Content + "|" + tmpPair.FirstItem.Name + "|" + jocity);
            }
            //최종
            foreach (IFigure aftF in aftDesign.Presentor.FigureContainer.AllFigures.Where(f => f.Category == -9981))
            {
                var cir = aftDesign.Document.Connectivities.FindItem<CircuitReference>(aftF.UniqueName);
                if (null == cir) continue;
                Pair<ConnectorAssignment, CavityAssignment> tmpPair = new Pair<ConnectorAssignment, CavityAssignment>();
                FindHelper.GetConnectorAndCavityModelByCicuitModel(aftDesign, cir, ref tmpPair);

                string jocity = null == tmpPair.SecondItem ? "jnt" : tmpPair.SecondItem.Name;
                aftCirStrDic.Add(aftF.UniqueName, cir.CircuitName + "|" + cir.OptionExpression.Content + "|" + tmpPair.FirstItem.Name + "|" + jocity);
            }

            //변경차이점 추가
            foreach (var aftItem in aftCirStrDic)
            {
                // Values.Contains scans every value, so this pass costs about after-count times
                // before-count string comparisons.
                if (!bfrCirStrDic.Values.Contains(aftItem.Value))
                {
                    addCirList.Add(aftItem.Key);
                }
            }

            //변경차이점 삭제
            foreach(var bfrItem in bfrCirStrDic)
            {
                if (!aftCirStrDic.Values.Contains(bfrItem.Value))
                {
                    delCirList.Add(bfrItem.Key);
                }
            }
        }

        /// <summary>
        /// after BOM의 이전 BOM과 추가 된 부분에 대한 색제어
        /// after BOM에 도면이 없을때를 대비하여 before BOM에 도면을 참조
        /// </summary>
        /// <param name="aftFigures">after BOM 리비전</param>
        /// <param name="bfrFigures">before BOM 리비전</param>
        /// <returns>before BOM에 비해 추가된 Figure</returns>
        private List<IFigure> compareFigureAdd(IEnumerable<IFigure> aftFigures, IEnumerable<IFigure> bfrFigures)
        {
            List<IFigure> lstVariantFigures = new List<IFigure>();
            foreach(IFigure aftFigure in aftFigures)
            {
                // Figures tagged Expression or AdjLength are left out of the result entirely, not
                // just left uncoloured.
                if (aftFigure.Tag != null)
                {
                    if (aftFigure.Tag.Equals(HarnessTags.Expression) ||
                        aftFigure.Tag.Equals(HarnessTags.AdjLength))
                        continue;
                }
                //도면비교없이 전개로 표시, UniqueName이 동일하면 필터링(다른도면개념이나 필터링어려븜)
                bool Cancel = bfrFigures.Any(nobj => nobj.UniqueName.Equals(aftFigure.UniqueName));
                
                Color newFigureColor = Cancel ? Color.White : Color.Blue;
                // For circuit figures the signature comparison alone decides and overrides the
                // name match: blue if the figure is in addCirList, otherwise white. The supplied
                // lists and rework names are not consulted.
                if (aftFigure.Category == -9981)
                {
                    if (addCirList.Contains(aftFigure.UniqueName))
                    {
                        newFigureColor = Color.Blue;
                    }
                    else
                    {
                        newFigureColor = Color.White;
                    }
                }
                else
                {
                    // New figures whose name contains SPEC_ are shifted by (0, -3), on the
                    // after-design figure itself, before they are coloured.
                    if (!Cancel && aftFigure.UniqueName.Contains("SPEC_"))
                    {
                        vector = new Vector2D(0, -3);
                        aftFigure.Move(vector);
                    }

                    if (AddFigures != null && AddFigures.Contains(aftFigure.UniqueName))
                        newFigureColor = Color.Blue;

                    // This check runs after the one above, so a name in both AddFigures and
                    // DelFigures ends up purple even though it was first set to blue.
                    if (AddFigures != null && DelFigures != null && AddFigures.Contains(aftFigure.UniqueName) && DelFigures.Contains(aftFigure.UniqueName))
                        newFigureColor = Color.Purple;

                    // Rework names turn purple only for conversions and only when the figure is
                    // still white, so blue and purple results from above are kept.
                    if (_isConv && _RwFigures != null && newFigureColor == Color.White)
                    {
                        if (_RwFigures.Contains(aftFigure.UniqueName)) newFigureColor = Color.Purple;
                    }
                }

                // Every figure that reaches this point is added, white ones included, so the
                // result covers the whole after design except the skipped tags.
                var figure = DistingFigure(aftFigure, newFigureColor);
                lstVariantFigures.Add((IFigure)figure);
            }
            return lstVariantFigures;
        }

        /// <summary>
        /// before BOM의 이전 BOM과 추가 된 부분에 대한 색제어
        /// before BOM에 도면이 없을때를 대비하여 after BOM에 도면을 참조
        /// </summary>
        /// <param name="bfrFigures">before BOM 리비전</param>
        /// <param name="aftFigures">after BOM 리비전</param>
        /// <returns>after BOM에 비해 삭제된 Figure</returns>
        private List<IFigure> compareFigureDel(IEnumerable<IFigure> bfrFigures, IEnumerable<IFigure> aftFigures)
        {
            List<IFigure> lstVariantFigures = new List<IFigure>();
            foreach (IFigure bfrFigure in bfrFigures)
            {
                if (bfrFigure.Tag != null)
                {
                    if (bfrFigure.Tag.Equals(HarnessTags.Expression) ||
                       bfrFigure.Tag.Equals(HarnessTags.AdjLength))
                        continue;
                }
                //도면비교없이 전개로 표시, UniqueName이 동일하면 필터링(다른도면개념이나 필터링어려븜)
                bool Same = aftFigures.Any(nobj => nobj.UniqueName.Equals(bfrFigure.UniqueName));

                Color newFigureColor = Color.Red;
                if (bfrFigure.Tag != null && bfrFigure.Tag.Equals(HarnessTags.AdjLength)) newFigureColor = Color.White;

                // A circuit figure not in delCirList is forced to Same and dropped; one in the
                // list is kept only if its name is also absent from the after design.
                if (bfrFigure.Category == -9981)
                {
                    if (delCirList.Contains(bfrFigure.UniqueName))
                    {
                        newFigureColor = Color.Red;
                    }
                    else
                    {
                        Same = true;
                        newFigureColor = Color.White;
                    }
                }
                else
                {
                    if (DelFigures != null && DelFigures.Contains(bfrFigure.UniqueName))
                        newFigureColor = Color.Red;

                    // A name found in both lists becomes purple instead of red.
                    if (DelFigures != null && AddFigures != null && DelFigures.Contains(bfrFigure.UniqueName) && AddFigures.Contains(bfrFigure.UniqueName))
                        newFigureColor = Color.Purple;
                }
                if (Same)
                    continue;

                var figure = DistingFigure(bfrFigure, newFigureColor);
                lstVariantFigures.Add((IFigure)figure);
            }
            return lstVariantFigures;
        }

        /// <summary>
        /// A CompoundFigure, or any figure of category -89, is rebuilt as a new CompoundFigure
        /// whose Figures are the original children, each recoloured through this same method; only
        /// Figures is set on the new container. A Template_MFG tag forces white for the whole
        /// subtree, and an Expression tag turns a single leaf white.
        /// </summary>
        private static object DistingFigure(IFigure mFigure, Color fColor)
        {
            if (mFigure is CompoundFigure || mFigure.Category == -89)
            {
                if (mFigure.Tag != null && mFigure.Tag.Equals("Template_MFG")) fColor = Color.White;
                CompoundFigure mCompoundFigure = new CompoundFigure();
                List<IFigure> figures = new List<IFigure>();
                foreach (IFigure cell in ((CompoundFigure)mFigure).Figures)
                {
                    object subFigure = DistingFigure(cell, fColor) ?? cell;
                    figures.Add((IFigure)subFigure);
                    // The same list is assigned on every pass, so after the last pass it holds all
                    // the children; with no children the loop never runs and Figures is never
                    // assigned.
                    mCompoundFigure.Figures = figures;
                }
                return mCompoundFigure;
            }
            if (mFigure.Tag != null && mFigure.Tag.Equals(HarnessTags.Expression)) fColor = Color.White;
            return setFigureColor(mFigure, fColor);
        }

        /// <summary>
        /// Recolours the figure in place and returns that same instance. The stroke colour is
        /// always set, a RichSegmentFigure also gets the shared pen style, and the fill colour is
        /// set for IFillFigure and TextFigure.
        /// </summary>
        private static object setFigureColor(IFigure figure, Color fColor)
        {
            object returnFigure = null;
            ((figure).StrokeColor) = fColor;
            IFillFigure fill = figure as IFillFigure;
            RichSegmentFigure mFigure = figure as RichSegmentFigure;
            if (null != mFigure)
            {
                m_ps.Color = fColor;
                mFigure.SetStrokeStyle(m_ps);
            }
            // Figures of category -20000 keep their fill colour; only their stroke changes.
            if (fill != null && figure.Category != -20000)
                fill.FillColor = fColor;

            TextFigure text = figure as TextFigure;
            if (text != null)
                text.FillColor = fColor;
            returnFigure = figure;
            return returnFigure;
        }
    }
}
