/*
 * Links the pins of a pin owner with the pins of the owners it is connected to. A ray is cast from
 * each pin onto the other owner's edge segment. The pin found at the hit point is reused, or a new
 * pin is created there, and the two are paired with PinPairLinker. Do picks one of two paths. When
 * LinkDataGen yields creation info, AutoPinGenerator runs first and its pins are linked. Otherwise
 * the linker info links an existing owner to each listed plug. Parent and child ids are set so
 * that linked owners refer to each other. Wire segments glued to a replaced pin are moved onto its
 * partner. Figures are read through GetRealFig throughout.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.OperationSystem; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
// using CircuitDesignPackage.Entity.Attr; (no file declares this namespace)
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor.Connection
{
    //연결된 핀과 핀소유자를 걸어준다.
    //핀에는 핀소유자의 스키매틱아이디를 심는다.
    //핀소유자에는 핀의 스키매틱 아이디를 심는다.
    //디바이스를 생성시 : 디바이스의 디바이스 핀을 플러그의 핀에 걸어준다
    //플러그를 생성시 : 플러그의 플러그 핀을 디바이스의 핀에 걸어준다
    //연결된 상태의 필드 정보의 확인은 -> Topology Information 에서 알 수 있다.
    //분리된 상태의 필드 정보의 확인은 -> 핀소유자 스키매틱아이디, 핀스키매틱아이디 로 확인한다. - 사용
    //콜렉션 플러그하고 스탠다드 플러그하고 연결해야한다.
    //콜렉션 디바이스하고 스탠다드 플러그하고 연결해야한다.
    public class PinOwnerLinker
    {
        ICircuitDesign _design;
        CacheProjectManager _cpm;
        /// <summary>
        /// Action data shared with LinkDataGen; update records for pins, wires and owners are
        /// looked up or added here, so every call in this class writes into the same action.
        /// </summary>
        LinkActionData _lad;
        /// <summary>
        /// Linker info given by the caller: the device figure, the plugs to link and the Link flag
        /// that every path checks before doing anything.
        /// </summary>
        PinOwnerLinkerInfo _poli;
        /// <summary>
        /// Creation info derived from _lad; whether it is null picks the branch in Do and picks
        /// creator or updator when a new pin is needed.
        /// </summary>
        PinOwnerCreationInfo _poci;

        private double Grid
        {
            get { return _design.Sheet.GridStepX; }
        }
        private double Tor
        {
            get { return Grid * 0.1; }
        }
        //생성 또는 배치시 사용
        public PinOwnerLinker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, PinOwnerLinkerInfo poli)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _poli = poli;
            // Computed once here, so Do and the ray methods all see the same creation info for the
            // lifetime of this linker.
            _poci = LinkDataGen.GetPinOnwerCreationInfo(lad);
        }        
        public void Do()
        {
            // Only one branch runs: creation info takes precedence, and the linker info path is
            // used only when LinkDataGen found none.
            if (_poci != null)//싱글
			{
                if(_poci.IsCreation == false) return;

                //자동 핀 배치
                AutoPinGenerator autoPinGenerator = new AutoPinGenerator(_design, _cpm, _lad, _poli);
                // Run first so AutoPcrs is filled before the two link steps below; when it is null
                // those steps fall back to the owner's existing pins.
                autoPinGenerator.Do();
                
                // Each of these two calls returns early unless the created owner has its own
                // schematic type (2000 or 3002), so at most one of them does any work.
                DeviceCreationInfoOnPlug(autoPinGenerator.AutoPcrs);
                PlugCreationInfoOnDevice(autoPinGenerator.AutoPcrs);
            }
            else if (_poli != null)//컴파운드 
			{
                if (_poli.Link == false) return;                

                // Owner is looked up by the unique name of its ghost figure when one exists; a
                // missing owner schematic stops the whole link, while a missing plug below only
                // skips that plug.
                IFigure devFig = GetRealFig(_poli.Device);

                SchmConn devSchm = FindQueries.Schm(_design, devFig.UniqueName);
                if (devSchm == null) return;

                foreach (IFigure fig in _poli.LinkPlugs.Values)
                {
                    IFigure plugFig = GetRealFig(fig);

                    SchmConn plugSchm = FindQueries.Schm(_design, plugFig.UniqueName);
                    if (plugSchm == null) continue;

                    // Type 2000 rays pins both ways and then updates the owner/plug relation; type
                    // 3002 copies missing pins in both directions, each side acting once as the
                    // source; any other type links nothing.
                    if (devSchm.Type == 2000)
                    {
                        DeviceExistPinRayToPlug(devSchm, devFig, plugSchm, plugFig);
                        PlugExistPinRayToDevice(devSchm, devFig, plugSchm, plugFig);
                        LinkDataGen.DeviceAndPlugRelationUpdator(_design, _lad, devSchm, plugSchm);
                    }
                    else if (devSchm.Type == 3002)
                    {
                        PlugExistPinToPlug(devSchm, devFig, plugSchm, plugFig);
                        PlugExistPinToPlug(plugSchm, plugFig, devSchm, devFig);
                    }
                }
            }
        }
        /// <summary>
        /// Returns false as soon as any child pin centre has exactly the same Y as the given point,
        /// and true otherwise, including when the owner has no child pins; e.g. pins at Y 10 and 20
        /// with a point at Y 20 give false. The comparison is exact, with no tolerance.
        /// </summary>
        public bool ComparePins(SchmConn schm, PointD stdPoint)
        {
            bool result = true;
            foreach (var pinId in schm.ChildIds.Values)
            {
                var pinFig = CircuitFindHelper.FindFigure(_design, pinId, CircuitLayerCategory.Pin);
                var p = new PointD(pinFig.FitBox.CenterX, pinFig.FitBox.CenterY);

                if (p.Y == stdPoint.Y)
                    return false;
            }

            return result;
        }
        /// <summary>
        /// For each pin of the first plug, adds a pin at the same point to the second plug, unless
        /// ComparePins finds a pin already on that row. The new pin faces the second plug's
        /// direction, and no pair link is made here.
        /// </summary>
        private void PlugExistPinToPlug(SchmConn stdPlugSchm, IFigure stdPlugFig, SchmConn collPlugSchm, IFigure collPlugFig)
        {
            var dir = DirectionUtil.GetPlugDirection(collPlugFig);
            
            foreach (var pinId in stdPlugSchm.ChildIds.Values)
            {
                var stdPlugPinFig = CircuitFindHelper.FindFigure(_design, pinId, CircuitLayerCategory.Pin);

                IFigure pinFig = GetRealFig(stdPlugPinFig);
                if (pinFig == null) continue;

                // Pins are handled as circles and their centre is the point that is compared and
                // copied.
                var stdPlugPin = new PointD(((pinFig as ICircle).CenterX), ((pinFig as ICircle).CenterY));

                if (!ComparePins(collPlugSchm, stdPlugPin))
                    continue;                

                //pin ray version                
                LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, collPlugSchm.Id, stdPlugPin, dir);
            }
        }
        /// <summary>
        /// Runs after auto pins exist. For each linked plug that has a connectivity record, it
        /// links pins: generated ones when pcrs is given, otherwise existing ones. The created
        /// owner then gains the plug's schematic and connectivity ids as children. The plug's
        /// update records get the owner as parent.
        /// </summary>
        private void DeviceCreationInfoOnPlug(List<PinCreationResult> pcrs)
        {
            //디바이스 자동핀이 만들어진 이후, 들어오자
            if (_poci.Schm.Type != 2000)
                return;
            if (_poli.Link == false)
                return;

            foreach (IFigure fig in _poli.LinkPlugs.Values)
            {
                SchmConn plugSchm = FindQueries.Schm(_design, fig.UniqueName);
                EntityConn plugCvty = FindQueries.Cvty(_design, plugSchm);
                // A plug without connectivity is skipped before any pin or relation change, so no
                // half-linked plug is left.
                if (plugCvty == null) continue;
                
                if (pcrs != null)
                    DeviceAutoPInRaytoPlug(pcrs, plugSchm, fig);
                else
                    PlugExistPinRayToDevice(_poci.Schm, _poci.Figure, plugSchm, fig);

                _poci.Schm.AddChildId(plugSchm.Id);
                _poci.Cvty.AddChildId(plugCvty.Id);

                // Poui returns the update info for this plug within _lad; its schematic map is
                // keyed by the plug schematic id, which is why the lookup below uses plugSchm.Id.
                PinOwnerUpdateInfo poui = LinkDataGen.Poui(_lad, plugSchm, plugCvty);
                
                poui.UptSchmMap[plugSchm.Id].ParentId = _poci.Schm.Id;
                poui.UptCvty.ParentId = _poci.Cvty.Id;
            }
        }
        /// <summary>
        /// Mirror of DeviceCreationInfoOnPlug for a created owner of type 3002. The owner from
        /// _poli becomes the parent of the new one. Its update records gain the new owner as a
        /// child, and pins are linked from generated pins or existing pins first.
        /// </summary>
        public void PlugCreationInfoOnDevice(List<PinCreationResult> pcrs)
        {
            if (_poci.Schm.Type != 3002)
                return;
            if (_poli.Link == false)
                return;
            
            var devSchm = FindQueries.Schm(_design, _poli.Device.UniqueName);
            var devCvty = FindQueries.Cvty(_design, devSchm);
            if (devCvty == null)
                return;

            if (pcrs != null)
                PlugAutoPInRaytoDevice(pcrs, devSchm, _poli.Device, _poci.Figure);
            else
                DeviceExistPinRayToPlug(devSchm, _poli.Device, _poci.Schm, _poci.Figure);
            
            
            _poci.Schm.ParentId = devSchm.Id;
            _poci.Cvty.ParentId = devCvty.Id;

            PinOwnerUpdateInfo poui = LinkDataGen.Poui(_lad, devSchm, devCvty);

            poui.UptSchmMap[devSchm.Id].AddChildId(_poci.Schm.Id);
            poui.UptCvty.AddChildId(_poci.Cvty.Id);            
        }
        /// <summary>
        /// For each generated pin, keeps it only if a circle of radius Tor around it meets the
        /// plug's contact segment. It then casts a ray in the plug's direction onto the plug edge
        /// fitted to its fit box. An existing plug pin containing the hit point is reused, or a pin
        /// is created on the plug there. The generated pin is then hidden and paired with it.
        /// </summary>
        public void DeviceAutoPInRaytoPlug(List<PinCreationResult> pcrs, SchmConn plugSchm, IFigure plugFig)
        {
            var plugSegFig = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
            var dir = DirectionUtil.GetPlugDirection(plugFig);
            var plugFitBox = plugFig.FitBox;
            var fitEdgeSegFig = GeometryHelper.FitPlugEdge(plugSegFig, dir, plugFitBox);
            var edgeSeg = GeometryHelper.ExtractContactSegmentFromPlug(plugFig) as ILineSegment;
            // Without a line contact segment no pin can be tested, so nothing is linked for this
            // plug.
            if (edgeSeg == null) return;
            var edgeP1 = new PointD(edgeSeg.X1, edgeSeg.Y1);
            var edgeP2 = new PointD(edgeSeg.X2, edgeSeg.Y2);

            //autopin case
            foreach (var pcr in pcrs)
            {
                var pinPnt = pcr.Pci.Location;

                var ip1 = PointD.Empty;
                var ip2 = PointD.Empty;
                bool result = IntersectionAlgorithm.SegmentCircleIntersection(edgeP1, edgeP2, pinPnt, Tor, ref ip1, ref ip2);
                if (result == false) continue;

                //핀에서 레이를 쏘아서 중첩되는 포이인트를 참조해서 PIN과 연결
                var p = GeometryHelper.ShootingRayToSegment(pinPnt, fitEdgeSegFig, dir);
                if (p.IsEmpty) continue;

                // Holds either a PinUpdateInfo for a reused pin or a PinCreationResult for a new
                // one; PinPairLinker accepts both.
                object plugPinInfo = null;
                foreach (var plugPinId in plugSchm.ChildIds.Keys)
                {
                    var existPin = CircuitFindHelper.FindFigure(_design, plugPinId, CircuitLayerCategory.Pin);
                    IFigure pin = GetRealFig(existPin);
                    if (pin == null) continue;

                    if (CircuitCheckHelper.IsPointInPinFigure(_design, pin, p) == false)
                        continue;

                    plugPinInfo = LinkDataGen.Pui(_design, _lad, existPin);
                    break;
                }

                //core
                if (plugPinInfo == null)
                    plugPinInfo = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, plugSchm.Id, p, dir);

                //rel(CADvisor Generation)
                LinkDataGen.ResetPinVisible(pcr, false);

                PinPairLinker pairLinker = new PinPairLinker(_design, _cpm, pcr, plugPinInfo);
                pairLinker.Link();
            }
        }
        /// <summary>
        /// Generated pins of the plug cast rays opposite to the plug direction onto the first
        /// device placement segment; unlike the device side, there is no tolerance check against a
        /// contact edge first.
        /// </summary>
        public void PlugAutoPInRaytoDevice(List<PinCreationResult> pcrs, SchmConn devSchm, IFigure devFig, IFigure plugFig)
        {
            var plugDir = DirectionUtil.GetPlugDirection(plugFig);
            var devDir = DirectionUtil.ReverseDirection(plugDir);
            List<IFigure> devSegFigs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(devFig, plugDir);
            if (devSegFigs.Count == 0) return;

            foreach (var pcr in pcrs)
            {
                var pinPnt = pcr.Pci.Location;
                // Only the first extracted segment is used as the ray target.
                var p = GeometryHelper.ShootingRayToSegment(pinPnt, devSegFigs[0], devDir);
                if (p.IsEmpty) continue;

                //갯수 하나로 제한 : phase 3
                object devPinInfo = null;
                foreach (var devPinId in devSchm.ChildIds.Keys)
                {
                    var existDevPin = CircuitFindHelper.FindFigure(_design, devPinId, CircuitLayerCategory.Pin);
                    var devPin = GetRealFig(existDevPin);
                    if (devPin == null) continue;

                    if (CircuitCheckHelper.IsPointInPinFigure(_design, devPin, p) == false)
                        continue;

                    devPinInfo = LinkDataGen.Pui(_design, _lad, existDevPin, false);                    
                    break;
                }

                // When a device pin already exists, its glued wires are moved onto the generated
                // plug pin; a newly created device pin has no wires, so nothing is migrated.
                if(devPinInfo == null)
                    devPinInfo = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devSchm.Id, p, plugDir, "", false);
                else
                    MigrateWireConnection(devPinInfo as PinUpdateInfo, pcr);

                PinPairLinker pairLinker = new PinPairLinker(_design, _cpm, pcr, devPinInfo);
                pairLinker.Link();
            }
        }
        /// <summary>
        /// For each existing device pin that touches the plug's contact segment within Tor, rays
        /// onto the fitted plug edge. It reuses the plug pin at the hit point or creates one. It
        /// then moves the device pin's wires to it and pairs the two pins.
        /// </summary>
        private void DeviceExistPinRayToPlug(SchmConn devSchm, IFigure devFig, SchmConn plugSchm, IFigure plugFig)
        {
            var plugDir = DirectionUtil.GetPlugDirection(plugFig);            
            
            var plugSegFig = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
            var plugFitBox = plugFig.FitBox;
            var fitEdgeSegFig = GeometryHelper.FitPlugEdge(plugSegFig, plugDir, plugFitBox);
            var edgeSeg = GeometryHelper.ExtractContactSegmentFromPlug(plugFig) as ILineSegment;
            if (edgeSeg == null) return;
            var edgeP1 = new PointD(edgeSeg.X1, edgeSeg.Y1);
            var edgeP2 = new PointD(edgeSeg.X2, edgeSeg.Y2);

            //pin ray version
            foreach (var pinId in devSchm.ChildIds.Values)
            {
                var existPin = CircuitFindHelper.FindFigure(_design, pinId, CircuitLayerCategory.Pin);
                IFigure pin = GetRealFig(existPin);
                if (pin == null) continue;

                var pinPnt = new PointD(((pin as ICircle).CenterX), ((pin as ICircle).CenterY));
                
                var ip1 = PointD.Empty;
                var ip2 = PointD.Empty;
                bool result = IntersectionAlgorithm.SegmentCircleIntersection(edgeP1, edgeP2, pinPnt, Tor, ref ip1, ref ip2);
                if (result == false) continue;

                var p = GeometryHelper.ShootingRayToSegment(pinPnt, fitEdgeSegFig, plugDir);
                if (p.IsEmpty) continue;

                // Update info for the device pin is taken before the plug-pin search because both
                // the wire migration and the pair link below need it.
                PinUpdateInfo pui = LinkDataGen.Pui(_design, _lad, existPin, false);

                object plugPinInfo = null;
                foreach (var plugPinId in plugSchm.ChildIds.Keys)
                {
                    var existPlugPin = CircuitFindHelper.FindFigure(_design, plugPinId, CircuitLayerCategory.Pin);
                    IFigure plugPin = GetRealFig(existPlugPin);
                    if (plugPin == null) continue;

                    if (CircuitCheckHelper.IsPointInPinFigure(_design, plugPin, p) == false)
                        continue;

                    plugPinInfo = LinkDataGen.Pui(_design, _lad, existPlugPin);
                    break;
                }

                //core
                if (plugPinInfo == null)
				{
                    // With creation info the plug is the owner being created, so its pin is made
                    // through the creator; otherwise the plug already exists and is updated by id.
                    if (_poci != null)//생성시
                        plugPinInfo = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, p, plugDir);//코어
                    else//싱글 배치시
                        plugPinInfo = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, plugSchm.Id, p, plugDir);//코어
                }

                //migreate wire connection
                MigrateWireConnection(pui, plugPinInfo);

                //rel(CADvisor Generation)
                PinPairLinker pairLinker = new PinPairLinker(_design, _cpm, pui, plugPinInfo);
                pairLinker.Link();
            }
        }
        /// <summary>
        /// For each existing plug pin, rays opposite to the plug direction onto the first device
        /// placement segment. It reuses the device pin containing the hit point, or creates one
        /// named after the plug pin's request, then pairs them. No wires are migrated on this side.
        /// </summary>
        private void PlugExistPinRayToDevice(SchmConn devSchm, IFigure devFig, SchmConn plugSchm, IFigure plugFig)
        {
            var plugDir = DirectionUtil.GetPlugDirection(plugFig);
            var devDir = DirectionUtil.ReverseDirection(plugDir);
            List<IFigure> devSegFigs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(devFig, plugDir);
            if (devSegFigs.Count == 0) return;

            //naming
            var namingLinker = new RequestPinNameLinker(_design, plugSchm.Id);

            //pin ray version
            foreach (var plugPinId in plugSchm.ChildIds.Values)
            {                
                var existPlugPin = CircuitFindHelper.FindFigure(_design, plugPinId, CircuitLayerCategory.Pin);
                IFigure plugPin = GetRealFig(existPlugPin);
                if (plugPin == null) continue;

                var plugPinPnt = new PointD(((plugPin as ICircle).CenterX), ((plugPin as ICircle).CenterY));
                var p = GeometryHelper.ShootingRayToSegment(plugPinPnt, devSegFigs[0], devDir);
                if (p.IsEmpty) continue;

                PinUpdateInfo pui = LinkDataGen.Pui(_design, _lad, existPlugPin);

                object devPinInfo = null;
                foreach (var devPinId in devSchm.ChildIds.Keys)
                {
                    var existDevPin = CircuitFindHelper.FindFigure(_design, devPinId, CircuitLayerCategory.Pin);
                    var devPin = GetRealFig(existDevPin);
                    if (devPin == null) continue;

                    if (CircuitCheckHelper.IsPointInPinFigure(_design, devPin, p) == false)
                        continue;

                    devPinInfo = LinkDataGen.Pui(_design, _lad, existDevPin, false);
                    break;
                }

                //core
                if (devPinInfo == null)
				{
                    // Suffix stays empty when the plug pin has no update info, no pin entity, no
                    // matching request or a request with an empty name.
                    var suffix = "";
                    if (pui != null)
					{
                        var entity = FindQueries.EntityByCvty<PinEntity>(_design, pui.UptCvty);
                        if (entity != null)
						{
                            var req = namingLinker.FindPinRequest(entity.Name);
                            if (req != null && !string.IsNullOrEmpty(req.Name))
                                suffix = req.Name;
                        }
                    }

                    if (_poci != null)//생성시
                    {
                        devPinInfo = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, p, devDir, suffix, false);//코어
                    }
                    else//싱글 배치
                        devPinInfo = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devSchm.Id, p, devDir, suffix, false);//코어
                }

                //rel(CADvisor Generation)
                PinPairLinker pairLinker = new PinPairLinker(_design, _cpm, pui, devPinInfo);
                pairLinker.Link();                
            }
        }

        


        /// <summary>
        /// True when _lad already holds a pin update keyed by the connectivity id of the given
        /// schematic.
        /// </summary>
        private bool CheckExistUpdatedPin(string schmId)
        {
            var targetSchm = FindQueries.Schm(_design, schmId);
            var targetCvty = FindQueries.Cvty(_design, targetSchm);

            if (_lad.PinUpdateMap.ContainsKey(targetCvty.Id))
                return true;

            return false;
        }
        
        /// <summary>
        /// Target may be a newly created pin (PinCreationResult) or an existing one
        /// (PinUpdateInfo). The pin id passed on is the creation id or the connectivity id
        /// respectively. The target is hidden only when at least one wire moved, and any other type
        /// is ignored.
        /// </summary>
        private void MigrateWireConnection(PinUpdateInfo objectPinInfo, object targetPinInfo)
        {
            PinCreationResult pcr = targetPinInfo as PinCreationResult;
            PinUpdateInfo pui = targetPinInfo as PinUpdateInfo;

            if (pcr != null)
            {
                bool result = MigrateWireConnection(objectPinInfo, pcr.Schm, pcr.Cvty, GetRealFig(pcr.SelfFig), pcr.Pci.Id);
                if (result) LinkDataGen.ResetPinVisible(pcr, false);
            }

            if (pui != null)
            {
                bool result = MigrateWireConnection(objectPinInfo, pui.UptSchm, pui.UptCvty, GetRealFig(pui.Figure), pui.UptCvty.Id);
                if (result) LinkDataGen.ResetPinVisible(pui, false);
            }
        }
        /// <summary>
        /// Moves the glue elements at glue point 0 of the object pin onto the target pin. Only type
        /// 5003 segments move. Each moved segment's match ids switch from the object to the target.
        /// A copy of its figure has the glued end moved to the target's centre, and that end is
        /// recorded in the add/remove pin maps. Returns true only if at least one element moved.
        /// </summary>
        private bool MigrateWireConnection(PinUpdateInfo objectPinInfo, SchmConn targetSchm, EntityConn targetCvty, IFigure targetPinFig, string pinId)
        {
            //원래의 교환대상에 대해 정리
            if (objectPinInfo == null || targetSchm == null || targetCvty == null)
                return false;
            
            if (objectPinInfo.UptSchm.ExistGluier == false) return false;

            //0 : pin
            Dictionary<string, int> targetCvtyIds = new Dictionary<string, int>();
            List<GlueElement> remainGlueElements = new List<GlueElement>();
            foreach (GlueElement glueElement in objectPinInfo.UptSchm.GluePoints[0].Glueiers)
            {
                var segmentSchm = FindQueries.Schm(_design, glueElement.SchemSegmentId);
                // Segments of other types stay glued to the object pin and are not counted as
                // moved.
                if (segmentSchm.Type != 5003)
                {
                    continue;
                }

                var wui = LinkDataGen.Wui(_design, _lad, segmentSchm);
                // Segments with no wire update info are left where they are.
                if (wui == null)
                {
                    continue;
                }

                //contains dim : core
                wui.UptSegmentSchmMap[segmentSchm.Id].AddMatchId(targetSchm.Id);
                wui.UptWireSchmMap[segmentSchm.ParentId].AddMatchId(targetSchm.Id);
                wui.UptWireCvty.AddMatchId(targetCvty);

                wui.UptSegmentSchmMap[segmentSchm.Id].RmvMatchId(objectPinInfo.UptSchm.Id);
                wui.UptWireSchmMap[segmentSchm.ParentId].RmvMatchId(objectPinInfo.UptSchm.Id);
                wui.UptWireCvty.RmvMatchId(objectPinInfo.UptCvty);

                //segment figure update : core
                var segFig = CircuitFindHelper.FindFigure(_design, segmentSchm.Id, CircuitLayerCategory.KnitCable);
                IFigure knitCableFig = GetRealFig(segFig);
                wui.SegmentFigureUpdator(segmentSchm.Id, knitCableFig.Copy());//ghost는 wui를 작업할 때 보다는, 저장 차원의 것으로 판단한다.
                IFigure newSegFig = wui.UptSegmentFigs[segmentSchm.Id];
                var knitCableLineFig = newSegFig as ILineSegment;
                var pinTargetFig = targetPinFig as ICircle;
                // The glue type tells which end of the segment sits on the pin, so only that
                // endpoint and that side of the pin maps change.
                if (glueElement.GluePointType == PointType.Start)
                {
                    knitCableLineFig.X1 = pinTargetFig.CenterX;
                    knitCableLineFig.Y1 = pinTargetFig.CenterY;

                    wui.SetAddPInMap(segmentSchm.Id, pinId, null);//중요
                    wui.SetRmvPinMap(segmentSchm.Id, objectPinInfo.UptCvty.Id, null);
                }
                else if (glueElement.GluePointType == PointType.End)
                {
                    knitCableLineFig.X2 = pinTargetFig.CenterX;
                    knitCableLineFig.Y2 = pinTargetFig.CenterY;

                    wui.SetAddPInMap(segmentSchm.Id, null, pinId);//중요
                    wui.SetRmvPinMap(segmentSchm.Id, null, objectPinInfo.UptCvty.Id);
                }

                // Bounds are rebuilt because the endpoint moved.
                newSegFig.SetBoundBoxes();

                // Used as a set, so a wire with several segments on this pin adds its connectivity
                // id once.
                if (targetCvtyIds.ContainsKey(wui.UptWireCvty.Id) == false)
                    targetCvtyIds.Add(wui.UptWireCvty.Id, 0);

                remainGlueElements.Add(glueElement);
            }
            //타겟이 가지는 Wire 정보에 추가 업데이트를 한다.
            targetCvty.AddMatchIds(targetCvtyIds.Keys);

            //오브젝트가 가지는 Wire 정보를 업데이트를 한다.
            objectPinInfo.UptCvty.RmvMatchIds(targetCvtyIds.Keys);

            //핀 스키매틱에 대한 정리
            foreach (var remainGlueElement in remainGlueElements)
            {
                // Glue elements are moved after the loop so the Glueiers collection is not changed
                // while it is being enumerated.
                targetSchm.AddGlueElement(remainGlueElement, 0);
                objectPinInfo.UptSchm.GluePoints[0].RmvGluer(remainGlueElement.SchemSegmentId);
            }

            if (remainGlueElements.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns the controller's ghost figure when the selection service has a controller for
        /// this figure's unique name, otherwise the figure itself; null gives null.
        /// </summary>
        private IFigure GetRealFig(IFigure fig)
		{
            if (fig == null) return null;

            var controllerService = _design.Presentor.SelectionService;
            IFigure realFig = controllerService.FigureControllers.ContainsKey(fig.UniqueName)
                ? controllerService.FigureControllers[fig.UniqueName].GhostFigure : fig;

            return realFig;
        }
    }
}
