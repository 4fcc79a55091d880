/*
 * Creates pins automatically along pin-placement segments when Ctrl is held during linking. The
 * constructor derives a PinOwnerCreationInfo from the link data, and Do branches on it. For an
 * inline link, each pin center on the owner's segment is projected onto the facing segment of the
 * matched figure, which yields pairs of pins that PinPairLinker then links. Otherwise a parent pin
 * is created at each pin center on the owner's segments, and the results are kept in AutoPcrs.
 * Both paths stop when CanCreate rejects the request, and all pins are created directly through
 * LinkDataGen rather than through a command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Helper;
using Lemonade;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex.Kernel;
using ZenbeNex;
// using CircuitDesignPresentor.Service; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Connection
{
    /// <summary>
    /// Ctrl-key automatic pin creation for plug and symbol owners, driven by one set of link data
    /// per instance.
    /// </summary>
    public class AutoPinGenerator
    {
        ICircuitDesign _design;
        CacheProjectManager _cpm;
        LinkActionData _lad;
        PinOwnerLinkerInfo _poli;
        PinOwnerCreationInfo _poci;

        /// <summary>
        /// Filled only by the non-inline branch of Do; it is null when CanCreate refuses.
        /// </summary>
        List<PinCreationResult> _autoPcrs;
        public List<PinCreationResult> AutoPcrs
        {
            get { return _autoPcrs; }
            set { _autoPcrs = value; }
        }

        /// <summary>
        /// poli is optional and supplies the plugs linked to the owner; their contact-segment
        /// endpoints mark pin spots that are skipped.
        /// </summary>
        public AutoPinGenerator(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, PinOwnerLinkerInfo poli = null)
        {
            _design = design;
            _cpm = cpm;            
            _lad = lad;
            _poli = poli;

            // Derived once from the link data; CanCreate treats a null result as "nothing to do".
            _poci = LinkDataGen.GetPinOnwerCreationInfo(lad);
        }

        public void Do()
        {
            //Inline 자동 Pin 인지?
            if (_poci.IsInline)
            {
                List<Pair<PinCreationResult, PinCreationResult>> autoPcrPairs = InlineAutoPinFromCtrlKey();
                // Null means CanCreate refused the request; an empty list links nothing.
                if (autoPcrPairs == null)
                    return;

                PinPairLinker ppl;
                foreach (Pair<PinCreationResult, PinCreationResult> autoPcrs in autoPcrPairs)
                {
                    ppl = new PinPairLinker(_design, _cpm, autoPcrs.FirstItem, autoPcrs.SecondItem);
                    ppl.Link();                    
                }
            }
            else
            {
                AutoPcrs = GeneralAutoPinFromCtrlKey();                
            }
        }

        /// <summary>
        /// For a Plug owner, pins go on both segments along the axis of the link direction; for
        /// example, Up or Down gives the Up and Down segments. For a Symbol owner, only the segment
        /// in the link direction is used. Any other owner type produces an empty list.
        /// </summary>
        public List<PinCreationResult> GeneralAutoPinFromCtrlKey()
        {
            if (!CanCreate())
                return null;

            List<PinCreationResult> autoPcrs = new List<PinCreationResult>();

            List<Pair<IFigure, Direction>> segDirPairs = new List<Pair<IFigure, Direction>>();
            List<PointD> vertexPts = new List<PointD>();
            if (_poci.Schm.Type == (int)CircuitSchemeTypes.Plug)
            {
                // Endpoints of linked plug contact segments; a pin figure covering any of them
                // gets no new pin.
                vertexPts = ConnectedPlugVertexPoints();

                if (_poci.Direct == Direction.Up || _poci.Direct == Direction.Down)
                {
                    segDirPairs.Add(GetSegmentDirectionPair(_design, _poci.Figure, Direction.Up, false));
                    segDirPairs.Add(GetSegmentDirectionPair(_design, _poci.Figure, Direction.Down, false));
                }
                
                if(_poci.Direct == Direction.Left || _poci.Direct == Direction.Right)
                {
                    segDirPairs.Add(GetSegmentDirectionPair(_design, _poci.Figure, Direction.Left, false));
                    segDirPairs.Add(GetSegmentDirectionPair(_design, _poci.Figure, Direction.Right, false));
                }
            }
            else if (_poci.Schm.Type == (int)CircuitSchemeTypes.Symbol)
            {
                // The Symbol case passes true, which makes GetSegmentDirectionPair take the
                // ExtractPinPlacementSegmentFromPlug path.
                segDirPairs.Add(GetSegmentDirectionPair(_design, _poci.Figure, _poci.Direct, true));
            }

            foreach (Pair<IFigure, Direction> segDir in segDirPairs)
            {
                if (segDir == null)
                    continue;

                // Each pin figure on the segment yields one parent pin at its center, created with
                // the segment's direction.
                List<PinFigure> pinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, segDir.FirstItem);
                foreach (PinFigure pinFig in pinFigs)
                {
                    //VertexPoint가 포함된 PinFigure라면 PinCreation을 하지 않는다.
                    if (VertexPointException(vertexPts, pinFig))
                        continue;

                    //Parent Pin생성. 자동 처리되는 작업이기 때문에 Command에 전달하지 않고 바로 처리한다.
                    ICenter center = (ICenter)pinFig;
                    PinCreationResult autoPcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, 
                        new PointD(center.CenterX, center.CenterY), segDir.SecondItem, "", true);
                    autoPcrs.Add(autoPcr);
                }                
            }
            
            return autoPcrs;
        }

        //InLine 자동 Pin생성은 PlacedPin 이후 발생하기 때문에, LadgenPcr에 넘어가기 이전 단계에서 자동으로 처리한다.
        public List<Pair<PinCreationResult, PinCreationResult>> InlineAutoPinFromCtrlKey()
        {
            if (!CanCreate())
                return null;

            List<Pair<PinCreationResult, PinCreationResult>> autoPcrPairs = new List<Pair<PinCreationResult, PinCreationResult>>();
            Pair<IFigure, Direction> segDirPair = new Pair<IFigure, Direction>();
            Pair<IFigure, Direction> matchSegDirPair = new Pair<IFigure, Direction>();

            if (_poci.Schm.Type == (int)CircuitSchemeTypes.Symbol)
                segDirPair = GetSegmentDirectionPair(_design, _poci.Figure, _poci.Direct, true);
            if (_poci.MatchSchm.Type == (int)CircuitSchemeTypes.PlacedPin)
                matchSegDirPair = GetSegmentDirectionPair(_design, _poci.MatchFigure, DirectionUtil.ReverseDirection(_poci.Direct), false);
            
            PinFigure[] pinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, segDirPair.FirstItem).ToArray();
            PointD rayStart, rayPt;
            foreach (PinFigure pinFig in pinFigs)
            {
                //Parent Pin생성
                ICenter center = (ICenter)pinFig;
                rayStart = new PointD(center.CenterX, center.CenterY);
                // A ray from the pin center to the match segment gives the partner location; an
                // empty point means no hit, so neither pin of that pair is created.
                rayPt = GeometryHelper.ShootingRayToSegment(rayStart, matchSegDirPair.FirstItem, matchSegDirPair.SecondItem);

                if (rayPt.IsEmpty)
                    continue;

                PinCreationResult autoPcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, rayStart, segDirPair.SecondItem, "", true);

                // The match pin is described at the ray hit point with the match segment's
                // direction, then created through Pcr with false, whereas the parent pin uses
                // PcrToParentCreator.
                PinCreationInfo autoPci = LinkDataGen.PciToMatch(_poci, rayPt, matchSegDirPair.SecondItem, true);

                PinCreationResult matchAutoPcr = LinkDataGen.Pcr(_design, _cpm, _lad, autoPci, false, "");  
                Pair<PinCreationResult, PinCreationResult> autoPcrPair = new Pair<PinCreationResult, PinCreationResult>(autoPcr, matchAutoPcr);

                autoPcrPairs.Add(autoPcrPair);
            }

            return autoPcrPairs;
        }

        /// <summary>
        /// True when any vertex point lies inside the pin figure, as judged by CircuitCheckHelper.
        /// </summary>
        private bool VertexPointException(List<PointD> vertexPts, IFigure pinFig)
        {
            foreach (PointD pt in vertexPts)
            {
                if (CircuitCheckHelper.IsPointInPinFigure(_design, pinFig, pt))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Collects both endpoints of each linked plug's contact segment, so two linked plugs give
        /// up to four points. A non-Plug owner, a missing PinOwnerLinkerInfo or no linked plugs
        /// gives an empty list.
        /// </summary>
        private List<PointD> ConnectedPlugVertexPoints()
        {
            List<PointD> pts = new List<PointD>();

            if (_poci.Schm.Type != (int)CircuitSchemeTypes.Plug)
                return pts;

            if (_poli == null || _poli.LinkPlugs.Count == 0)
                return pts;

            IFigure linkPinPlacementSeg;
            ILineSegment lineSeg;
            foreach (KeyValuePair<string, IFigure> plug in _poli.LinkPlugs)
            {
                linkPinPlacementSeg = GeometryHelper.ExtractContactSegmentFromPlug(plug.Value);
                if (linkPinPlacementSeg == null)
                    continue;

                lineSeg = linkPinPlacementSeg as ILineSegment;
                pts.Add(new PointD(lineSeg.X1, lineSeg.Y1));
                pts.Add(new PointD(lineSeg.X2, lineSeg.Y2));
            }

            return pts;
        }
        
        /// <summary>
        /// Picks the pin-placement segment and pairs it with the given direction. With IsPlug the
        /// plug extractor is used; otherwise only the first compound segment for that direction is
        /// taken. When none is found, the pair comes back with both items at their defaults.
        /// </summary>
        private Pair<IFigure, Direction> GetSegmentDirectionPair(ICircuitDesign design, IFigure fig, Direction direct, bool IsPlug = false)
        {
            Pair<IFigure, Direction> pair = new Pair<IFigure, Direction>();

            if(IsPlug)
            {
                pair.FirstItem = GeometryHelper.ExtractPinPlacementSegmentFromPlug(fig);
            }
            else
            {
                List<IFigure> segs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(fig, direct);
                if (segs.Count == 0)                
                    return pair;
                
                pair.FirstItem = segs[0];
            }

            pair.SecondItem = direct;
            return pair;
        }        

        /// <summary>
        /// Allows creation only when owner info exists, Ctrl is held and the entity has no
        /// LibraryId.
        /// </summary>
        private bool CanCreate()
        {
            if (_poci == null)
                return false;

            if (!_poci.IsCtrlKey)
                return false;

            //InstancePackage에 대해서 허용기능이 없다.
            if (!string.IsNullOrEmpty(_poci.Entity.LibraryId))
                return false;  

            return true;
        }
    }
}
