/*
 * Creates child pins automatically along segment figures when a link action has the Ctrl flag set,
 * building pin-creation results through LinkDataGen. The constructor derives a
 * PinOwnerCreationInfo from the link action data, and Do branches on its IsInline flag. Inline
 * links pair each pin on the owner's plug segment with a pin placed where a ray from it meets the
 * match figure's segment, and PinPairLinker links each pair at once. Other links only collect
 * their results into AutoPcrs for the caller to use. Both paths must first pass CanCreate, and for
 * schema type 2000 any pin that overlaps a vertex of a linked preview plug is skipped.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Connection
{
    public class AutoPinGenerator
    {
        private ICircuitDesign _design;
        private CacheProjectManager _cpm;
        private LinkActionData _lad;
        /// <summary>
        /// Computed once in the constructor from the link action data; every method reads its
        /// schema types, direction, figures and Ctrl flag from here.
        /// </summary>
        private PinOwnerCreationInfo _poci;
        /// <summary>
        /// Optional; when null, ConnectedPlugVertexPoints returns no vertices, so no pin is skipped
        /// for overlapping a plug vertex.
        /// </summary>
        private PinOwnerLinkerInfo _poli;

        /// <summary>
        /// 自動產生子Pin的PcrData
        /// </summary>
        public List<PinCreationResult> AutoPcrs { get; set; }

        public AutoPinGenerator(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, PinOwnerLinkerInfo poli = null)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _poli = poli;
            _poci = LinkDataGen.GetPinOnwerCreationInfo(lad);
        }

        /// <summary>
        /// 執行自動主子關聯
        /// </summary>
        public void Do()
        {
            // Inline results are linked here and never stored, so AutoPcrs keeps whatever value it
            // had on this path; on the general path it becomes null when CanCreate fails.
            if (_poci.IsInline)
            {
                var autoMatchPcrs = InlineAutoPinFromCtrlKey();
                // Null means CanCreate rejected the action; an empty list simply links nothing.
                if (autoMatchPcrs == null)
                    return;
                foreach (var autoMatchPcr in autoMatchPcrs)
                {
                    PinPairLinker ppl = new PinPairLinker(_design, _cpm, autoMatchPcr.FirstItem, autoMatchPcr.SecondItem);
                    ppl.Link();
                }
            }
            else
                AutoPcrs = GeneralAutoPinFromCtrlKey();
        }

        /// <summary>
        /// 產生一般狀況下可以Ctrl自動關聯
        /// </summary>
        public List<PinCreationResult> GeneralAutoPinFromCtrlKey()
        {
            // Returns null rather than an empty list when creation is not allowed, and Do stores
            // that null in AutoPcrs unchanged.
            if (!CanCreate()) return null;

            List<PinCreationResult> autoPcrs = new List<PinCreationResult>();
            var linePair = new List<Pair<IFigure, Direction>>();
            var vertexPtList = new List<PointD>();
            // For schema type 2000 both segments on the axis of the creation direction are
            // scanned, so Right or Left gathers the right and the left segment together, and Up or
            // Down gathers the upper and the lower one.
            if (_poci.Schm.Type == 2000)
            {
                // The plug vertices are only needed on this branch; ConnectedPlugVertexPoints
                // itself returns an empty list for any other schema type.
                vertexPtList = ConnectedPlugVertexPoints(); //取得連接PreView Plug的節點<座標>
                switch (_poci.Direct)
                {
                    // 右側與左側角度上相連的兩個Segment
                    case Direction.Right:
                    case Direction.Left:
                        linePair.Add(GetSegmentDirectionPair(_design, _poci.Figure, Direction.Right));
                        linePair.Add(GetSegmentDirectionPair(_design, _poci.Figure, Direction.Left));
                        break;
                    // 上下側角度上相連的兩個Segment
                    case Direction.Up:
                    case Direction.Down:
                        linePair.Add(GetSegmentDirectionPair(_design, _poci.Figure, Direction.Up));
                        linePair.Add(GetSegmentDirectionPair(_design, _poci.Figure, Direction.Down));
                        break;
                }
            }
            else if (_poci.Schm.Type == 3002)
            {
                // For schema type 3002 only the single placement segment of the plug is used,
                // tagged with the creation direction.
                linePair.Add(GetSegmentDirectionPair(_design, _poci.Figure, _poci.Direct, true));
            }

            foreach (var linkInfo in linePair)
            {
                if (linkInfo == null)
                    continue;
                //循環左右側(或上下側)Segment，處理與 Plug/Terminal 位置上 Overlap 的 PlacementPoint
                var pinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, linkInfo.FirstItem);
                foreach (var pinFig in pinFigs)
                {
                    // Pins covering an endpoint of a linked plug's contact segment are skipped;
                    // with an empty vertex list every pin passes.
                    if (VertexPointException(vertexPtList, pinFig))
                        continue;
                    // The cast requires each pin figure to be an ICircle; its center becomes the
                    // position of the new child pin, paired with the direction stored for that
                    // segment.
                    var pinC = (ICircle)pinFig;
                    var pcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, new PointD(pinC.CenterX, pinC.CenterY), linkInfo.SecondItem, "", true);
                    autoPcrs.Add(pcr);
                }
            }

            return autoPcrs;
        }

        /// <summary>
        /// Builds one pair per pin on the owner's plug segment: the first result creates the child
        /// pin at the pin center, and the second creates the matching pin where a ray from that
        /// center hits the match figure's segment, looked up in the reversed direction. Pins whose
        /// ray misses are dropped, so there can be fewer pairs than pins.
        /// </summary>
        public List<Pair<PinCreationResult, PinCreationResult>> InlineAutoPinFromCtrlKey()
        {
            if (!CanCreate())
                return null;

            var autoMatchPcrs = new List<Pair<PinCreationResult, PinCreationResult>>();
            var lineInfo = new Pair<IFigure, Direction>();
            var lineInfoForMatch = new Pair<IFigure, Direction>();
            if(_poci.Schm.Type == 3002)
                lineInfo = GetSegmentDirectionPair(_design, _poci.Figure, _poci.Direct, true);
            // The match figure is searched as a compound figure in the direction returned by
            // DirectionUtil.ReverseDirection, not as a plug.
            if(_poci.MatchSchm.Type == 3003)
                lineInfoForMatch = GetSegmentDirectionPair(_design, _poci.MatchFigure, DirectionUtil.ReverseDirection(_poci.Direct), false);
            var pinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, lineInfo.FirstItem).ToArray();
            foreach (var pinFig in pinFigs)
            {
                var pinC = (ICircle)pinFig;
                PointD ptC = new PointD(pinC.CenterX, pinC.CenterY);
                var toPoi = GeometryHelper.ShootingRayToSegment(ptC, lineInfoForMatch.FirstItem, lineInfoForMatch.SecondItem);
                // An empty point means the ray from this pin does not reach the match segment, so
                // no pair is made for it.
                if (toPoi.IsEmpty)
                {
                    continue;
                }
                var pcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, ptC, lineInfo.SecondItem, "", true);
                //把相對Pin的PinPair case角加上
                PinCreationInfo pciMatch = LinkDataGen.PciToMatch(_poci, toPoi, lineInfoForMatch.SecondItem, true);
                // The match side goes through LinkDataGen.Pcr with the flag false, while the owner
                // side used PcrToParentCreator with true.
                PinCreationResult pcrMatch = LinkDataGen.Pcr(_design, _cpm, _lad, pciMatch, false, "");
                var retPair = new Pair<PinCreationResult, PinCreationResult>(pcr, pcrMatch);
                autoMatchPcrs.Add(retPair);
            }

            return autoMatchPcrs;
        }

        /// <summary>
        /// 當瀏覽圖Plug中的線段不退化時要捨棄「與Plug頂點重疊的Pin」
        /// </summary>
        /// <param name="vertexPts"></param>
        /// <param name="pinFig"></param>
        /// <returns></returns>
        private bool VertexPointException(List<PointD> vertexPts, IFigure pinFig)
        {
            // Returns true at the first vertex found inside the pin figure; an empty vertex list
            // always gives false.
            foreach (var ptD in vertexPts)
            {
                if (CircuitCheckHelper.IsPointInPinFigure(_design, pinFig, ptD))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 連接在Preview Plug底圖上的pin座標
        /// </summary>
        private List<PointD> ConnectedPlugVertexPoints()
        {
            List<PointD> retPointDs = new List<PointD>();
            // Only schema type 2000 collects vertices, and missing or empty linker info yields an
            // empty list.
            if(_poci.Schm.Type != 2000) return retPointDs;
            if (_poli == null || _poli.LinkPlugs.Count == 0) return retPointDs;
            foreach (var sfToPlugKeyPair in _poli.LinkPlugs)
            {
                //取得 Preview Plug 的特徵線(很細的那一條線)
                var segFig = GeometryHelper.ExtractContactSegmentFromPlug(sfToPlugKeyPair.Value);
                // A plug without an extractable contact segment adds no points; every other plug
                // adds both endpoints, so n plugs give at most 2n points.
                if (segFig == null) continue;
                var line = segFig as ILineSegment;
                retPointDs.Add(new PointD(line.X1, line.Y1));
                retPointDs.Add(new PointD(line.X2, line.Y2));
            }

            return retPointDs;
        }

        /// <summary>
        /// 取得被線段圖元與該圖元的方向
        /// </summary>
        /// <param name="design"></param>
        /// <param name="fig"></param>
        /// <param name="direct"></param>
        /// <param name="IsPlug">是否為Terminal及Plug</param>
        /// <returns></returns>
        private Pair<IFigure, Direction> GetSegmentDirectionPair(ICircuitDesign design, IFigure fig, Direction direct, bool IsPlug = false)
        {
            // When no segment lies in the requested direction the pair comes back without a figure
            // and with SecondItem left unset, because the direction is written only after a
            // segment is found.
            var pair = new Pair<IFigure, Direction>();
            if (IsPlug)
            {
                // Plugs and terminals give their placement segment whatever the direction;
                // compound figures take the first segment found in that direction.
                pair.FirstItem = GeometryHelper.ExtractPinPlacementSegmentFromPlug(fig);
            }
            else
            {
                var contacts = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(fig, direct);
                if (contacts.Count == 0) //其Direction方向上無線段
                    return pair;
                pair.FirstItem = contacts[0];
            }

            pair.SecondItem = direct;
            return pair;
        }

        /// <summary>
        /// Creation is allowed only when the creation info exists, the Ctrl flag is set and the
        /// owner entity's LibraryId is null or empty.
        /// </summary>
        private bool CanCreate()
        {
            if (_poci == null)
                return false;

            if (!_poci.IsCtrlKey)
                return false;

            if (!string.IsNullOrEmpty(_poci.Entity.LibraryId))
                return false;
            return true;
        }
    }
}
