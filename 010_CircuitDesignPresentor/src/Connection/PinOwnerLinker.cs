/*
 * Links the pins of a device figure with the pins of the plug figures associated with it. Each pin
 * casts a ray toward the facing edge of the other owner, and each pin there is paired through
 * PinPairLinker with an existing pin the ray lands in, or with a newly created pin. Do picks one
 * of two paths. When LinkDataGen yields creation info for the link action, pins from
 * AutoPinGenerator are linked and parent/child ids are recorded between the new owner and its
 * counterpart. Otherwise, existing pins of the device and of each linked plug are linked in both
 * directions. Wire glue on a replaced pin is moved to its partner, and all geometry is read
 * through GetRealFig.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Connection
{
    public class PinOwnerLinker
    {
        ICircuitDesign _design;
        CacheProjectManager _cpm;
        LinkActionData _lad;
        PinOwnerLinkerInfo _poli;
        PinOwnerCreationInfo _poci;

        double Grid { get { return _design.Sheet.GridStepX; } }
        /// <summary>
        /// Tolerance used as the circle radius in segment-circle tests that decide whether a pin
        /// sits on a plug's contact segment; with a grid step of 10 it is 1.0, so a pin center up
        /// to 1.0 from the segment still counts.
        /// </summary>
        double Tor { get { return Grid * 0.1; } }        

        public PinOwnerLinker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, PinOwnerLinkerInfo poli)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _poli = poli;

            // Computed once here; a non-null value selects the creation path in Do and makes the
            // two existing-pin methods create missing pins through PcrToParentCreator instead of
            // PcrToParentUpdator.
            _poci = LinkDataGen.GetPinOnwerCreationInfo(lad);
        }

        public void Do()
        {
            if (_poci != null)
            {
                // When creation info exists but IsCreation is false, the method returns, and the
                // existing-link path below is not tried either.
                if (_poci.IsCreation == false)
                    return;

                // The generator runs first because its AutoPcrs feed both follow-up calls. Each
                // follow-up acts only for its own Schm.Type, so at most one of them does work for
                // a given creation info.
                AutoPinGenerator apg = new AutoPinGenerator(_design, _cpm, _lad, _poli);
                apg.Do();
                DeviceCreationInfoOnPlug(apg.AutoPcrs);
                PlugCreationInfoOnDevice(apg.AutoPcrs);
            }
            else if (_poli != null)
            {
                if (_poli.Link == false)
                    return;

                // The device's ghost figure, when one exists, supplies the unique name used to
                // find its schematic; without a schematic nothing is linked.
                IFigure devFig = GetRealFig(_poli.Device);
                SchmConn workDeviceSchm = FindQueries.Schm(_design, devFig.UniqueName);
                if (workDeviceSchm == null)
                    return;

                foreach(IFigure plugFig in _poli.LinkPlugs.Values)
                {
                    IFigure plugMemFig = GetRealFig(plugFig);

                    SchmConn workPlugSchm = FindQueries.Schm(_design, plugMemFig.UniqueName);
                    if (workPlugSchm == null)
                        continue;

                    // Device pins are shot toward the plug first, then plug pins toward the
                    // device, and only after both passes are the device/plug relations updated for
                    // this plug.
                    DeviceExistPinRayToPlug(workDeviceSchm, devFig,  workPlugSchm, plugMemFig);
                    PlugExistPinRayToDevice(workDeviceSchm, devFig, workPlugSchm, plugMemFig);

                    LinkDataGen.DeviceAndPlugRelationUpdator(_design, _lad, workDeviceSchm, workPlugSchm);
                }
            }
        }

        // Device 에서 로드 된 Pin Plug Info 가 새롭게 만들어졌다면
        private void DeviceCreationInfoOnPlug(List<PinCreationResult> pcrs)
        {
            if (_poci.Schm.Type == 2000)                                                  // Device 
            {
                if (_poli.Link == false)
                    return;

                foreach (IFigure plugFig in _poli.LinkPlugs.Values)
                {
                    // The schematic is looked up by the plug figure as stored in LinkPlugs, not by
                    // its ghost. A plug with no connectivity entity is skipped entirely, so it
                    // gets neither pins nor relations.
                    SchmConn plugSchm = FindQueries.Schm(_design, plugFig.UniqueName);
                    EntityConn plugCvty = FindQueries.Cvty(_design, plugSchm);
                    if (plugCvty == null)
                        continue;

                    // For AutoCreated Pin****
                    if (pcrs != null)
                        DeviceAutoPInRaytoPlug(pcrs, plugSchm, plugFig);
                    else
                        PlugExistPinRayToDevice(_poci.Schm, _poci.Figure, plugSchm, plugFig);

                    // For Device Schem, Cvty Relation
                    _poci.Schm.AddChildId(plugSchm.Id);
                    // The new device records the plug as a child in both its schematic and its
                    // connectivity entity.
                    _poci.Cvty.AddChildId(plugCvty.Id);

                    // For Plug Schm, Cvty Relation
                    PinOwnerUpdateInfo poui = LinkDataGen.Poui(_lad, plugSchm, plugCvty);
                    // The plug side is changed through its update info in _lad, not directly,
                    // setting the new device as parent of both the plug schematic entry and its
                    // connectivity.
                    poui.UptSchmMap[plugSchm.Id].ParentId = _poci.Schm.Id;
                    poui.UptCvty.ParentId = _poci.Cvty.Id;
                }
            }
        }

        // Plug 에서 로드 된 Pin Plug Info 가 새롭게 만들어졌다면
        public void PlugCreationInfoOnDevice(List<PinCreationResult> pcrs)
        {
            if (_poci.Schm.Type == 3002)                                                  // EdifPort 
            {
                if (_poli.Link == false)
                    return;

                // The counterpart device is resolved from the linker info, and without a
                // connectivity entity no pins or relations are written.
                SchmConn devSchm = FindQueries.Schm(_design, _poli.Device.UniqueName);
                EntityConn devCvty = FindQueries.Cvty(_design, devSchm);
                if (devCvty == null)
                    return;


                // Generated plug pins are shot onto the device; without generated pins, the
                // device's existing pins are shot onto the new plug instead.
                if (pcrs != null)
                    PlugAutoPInRaytoDevice(pcrs, devSchm, _poli.Device, _poci.Figure);
                else
                    DeviceExistPinRayToPlug(devSchm, _poli.Device, _poci.Schm, _poci.Figure);

                // For Device Schem, Cvty Relation
                _poci.Schm.ParentId = devSchm.Id;
                // The mirror of the device case: the new plug takes the device as parent directly,
                // while the device gains the plug as child through its update info.
                _poci.Cvty.ParentId = devCvty.Id;

                // For Plug Schm, Cvty Relation                
                PinOwnerUpdateInfo poui = LinkDataGen.Poui(_lad, devSchm, devCvty);
                poui.UptSchmMap[devSchm.Id].AddChildId(_poci.Schm.Id);
                poui.UptCvty.AddChildId(_poci.Cvty.Id);
            }
        }

        // Device 에서 Plug 로 PinRayShoot
        public void DeviceAutoPInRaytoPlug(List<PinCreationResult> pcrs, SchmConn plugSchm, IFigure plugFig)
        {
            // The pin placement segment is moved onto the plug's bounding-box edge in the plug
            // direction; this edge is the target line for every ray below.
            IFigure fitSegment = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
            Direction plugDirection = DirectionUtil.GetPlugDirection(plugFig);
            IRectangle2D plugBounds = plugFig.FitBox;
            IFigure plugEdgeSegment = GeometryHelper.FitPlugEdge(fitSegment, plugDirection, plugBounds);

            // Plug 에서 접합부분
            ILineSegment contactSegment = GeometryHelper.ExtractContactSegmentFromPlug(plugFig) as ILineSegment;
            // Without a line-shaped contact segment no generated pin can be tested, so none are
            // linked.
            if (contactSegment == null)
                return;
            PointD startPoint = new PointD(contactSegment.X1, contactSegment.Y1);
            PointD endPoint = new PointD(contactSegment.X2, contactSegment.Y2);

            foreach (PinCreationResult pcr in pcrs)
            {
                PointD pcrPoint = pcr.Pci.Location;

                PointD interPoint1 = PointD.Empty;
                PointD interPoint2 = PointD.Empty;
                // Only generated pins whose location lies within Tor of the contact segment are
                // linked; the others are skipped.
                if (IntersectionAlgorithm.SegmentCircleIntersection(startPoint, endPoint, pcrPoint, Tor, ref interPoint1, ref interPoint2) == false)
                    continue;

                // Device Pin Point 에서 GridLine 으로 Direction 으로 RayShooting
                PointD rayResult = GeometryHelper.ShootingRayToSegment(pcrPoint, plugEdgeSegment, plugDirection);
                if (rayResult.IsEmpty)
                {
                    continue;
                }

                object matchPinInfo = null;

                // 기존 Plug 에 Pin 이 존재하는지 체크한다.
                foreach (string pinschmid in plugSchm.ChildIds.Keys)
                {
                    IFigure pinChildFig = CircuitFindHelper.FindFigure(_design, pinschmid, CircuitLayerCategory.CIRCUIT_PIN);
                    IFigure pinRealFig = GetRealFig(pinChildFig);
                    if (pinRealFig == null)
                        continue;

                    if (CircuitCheckHelper.IsPointInPinFigure(_design, pinRealFig, rayResult) == true)
                    {
                        matchPinInfo = LinkDataGen.Pui(_design, _lad, pinChildFig, true);
                        break;
                    }
                }
                // 겹쳐진 Pin 이 없다면
                // 생성된 Pin data가 없다면
                // 새로운 핀을 생성한다.
                if (matchPinInfo == null)
                {
                    // If no plug pin lies at the hit point, a new pin with an empty name is
                    // created there under the plug schematic.
                    matchPinInfo = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, plugSchm.Id, rayResult, plugDirection, "", true);
                }
                // Every generated pin that reaches this point gets ResetPinVisible with false,
                // whether its partner was reused or newly created.
                LinkDataGen.ResetPinVisible(pcr, false);

                PinPairLinker ppl = new PinPairLinker(_design, _cpm, pcr, matchPinInfo);
                ppl.Link();
            }
        }

        public void PlugAutoPInRaytoDevice(List<PinCreationResult> pcrs, SchmConn devSchm, IFigure devFig, IFigure plugFig)
        {
            Direction plugDirection = DirectionUtil.GetPlugDirection(plugFig);
            Direction inverseDirection = DirectionUtil.ReverseDirection(plugDirection);
            // Only the first device edge segment facing the plug direction is used. If there is
            // none, no generated pin is linked.
            List<IFigure> devEdge = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(devFig, plugDirection);
            if (devEdge.Count == 0)
                return;

            foreach (PinCreationResult pcr in pcrs)
            {
                PointD pcrPoint = pcr.Pci.Location;

                // DEvice 핀 생성 RayShooting To Plug Pin 입력 connection 외곽선
                PointD rayResult = GeometryHelper.ShootingRayToSegment(pcrPoint, devEdge[0], inverseDirection);
                if (rayResult.IsEmpty)
                {
                    continue;
                }


                object matchPinInfo = null;
                // 기존 Device Pin 에 Plug 입력이 포함되어 있는지 체크한다.
                foreach (string pinschmid in devSchm.ChildIds.Keys)
                {
                    IFigure pinChildFig = CircuitFindHelper.FindFigure(_design, pinschmid, CircuitLayerCategory.CIRCUIT_PIN);
                    IFigure pinRealFig = GetRealFig(pinChildFig);
                    if (pinRealFig == null)
                        continue;

                    if (CircuitCheckHelper.IsPointInPinFigure(_design, pinRealFig, rayResult) == true)
                    {
                        // The device-side flag is false here, matching its use for device pins
                        // throughout this class.
                        matchPinInfo = LinkDataGen.Pui(_design, _lad, pinChildFig, false);
                        break;
                    }
                }
                // Device Pin 에서 Plug 입력을 찾지 못했때
                if (matchPinInfo == null)
                {
                    // 새로운 Device Pin 을 생성한다.
                    matchPinInfo = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devSchm.Id, rayResult, plugDirection, "", false);
                }
                else
                {
                    //wire 와 연결되 있는 dangling 된 pin 정보를 찾아서
                    //wire 와의 glue 에 대한 정보를 갱신해준다.
                    MigrateWireConnection(matchPinInfo as PinUpdateInfo, pcr);
                }

                PinPairLinker ppl = new PinPairLinker(_design, _cpm, pcr, matchPinInfo);
                ppl.Link();
            }
        }


        private void DeviceExistPinRayToPlug(SchmConn devSchm, IFigure devFig, SchmConn plugSchm, IFigure plugFig)
        {
            // The plug's direction decides both which edge of the plug is the ray target and the
            // direction the rays travel.
            Direction plugDirection = DirectionUtil.GetPlugDirection(plugFig);

            // Plug 에서 Direction 를 참조하여 Edge 를 참조한다.
            IFigure fitSegment = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
            IRectangle2D plugBounds = plugFig.FitBox;

            // Plug 에서 입력 위치 정보 line을 기존 Plug Fit Edge Segment 로 이동시킨다.
            IFigure plugEdgeSegment = GeometryHelper.FitPlugEdge(fitSegment, plugDirection, plugBounds);

            // Plug 에서 접합부분
            ILineSegment contactSegment = GeometryHelper.ExtractContactSegmentFromPlug(plugFig) as ILineSegment;
            if (contactSegment == null)
                return;
            PointD startPoint = new PointD(contactSegment.X1, contactSegment.Y1);
            PointD endPoint = new PointD(contactSegment.X2, contactSegment.Y2);

            #region Device Pin RayShooting To Plug Edge Segment 

            // Device Pin 의 Pin Link 입력을 Plug 의 Pin 입력선으로 RayShooting 한다.
            foreach (string pinschmid in devSchm.ChildIds.Values)
            {
                IFigure pinDeviceFig = CircuitFindHelper.FindFigure(_design, pinschmid, CircuitLayerCategory.CIRCUIT_PIN);
                IFigure pinRealFig = GetRealFig(pinDeviceFig);
                if (pinRealFig == null)
                    continue;

                // Device 접합 부분에 위치 하지 않으면 탈락
                PointD interPoint = new PointD(((pinRealFig as ICircle).CenterX), (pinRealFig as ICircle).CenterY);
                PointD interPoint1 = PointD.Empty;
                PointD interPoint2 = PointD.Empty;
                if (IntersectionAlgorithm.SegmentCircleIntersection(startPoint, endPoint, interPoint, Tor, ref interPoint1, ref interPoint2) == false)
                    continue;

                // Device Pin Point 에서 GridLine 으로 Direction 으로 RayShooting
                PointD rayResult = GeometryHelper.ShootingRayToSegment(interPoint, plugEdgeSegment, plugDirection);
                if (rayResult.IsEmpty)
                {
                    continue;
                }

                // Link 될 Device Pin Update Info 를 구성한다.
                PinUpdateInfo deviceUpdateInfo = LinkDataGen.Pui(_design, _lad, pinDeviceFig, false);

                // Edge 위치와 매칭되는 입력 핀을 찾는다.
                object plugMatchPinInfo = null;

                #region Plug  Pin 입력선과 매칭되는 PinUpdateInfo 를 찾는다.

                foreach (string plugPinSchmId in plugSchm.ChildIds.Keys)
                {
                    IFigure pinChildFig = CircuitFindHelper.FindFigure(_design, plugPinSchmId, CircuitLayerCategory.CIRCUIT_PIN);
                    IFigure plugPinRealFig = GetRealFig(pinChildFig);
                    if (plugPinRealFig == null)
                        continue;

                    if (CircuitCheckHelper.IsPointInPinFigure(_design, plugPinRealFig, rayResult) == true)
                    {
                        plugMatchPinInfo = LinkDataGen.Pui(_design, _lad, pinChildFig, true);
                        break;
                    }
                }
                // 겹쳐진 Pin 이 없다면
                if (plugMatchPinInfo == null)
                {                    
                    // 생성된 Pin data가 없다면
                    if(_poci != null)
                    {
                        // 새로운 핀을 생성한다.(Create Link Action Data)
                        plugMatchPinInfo = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, rayResult, plugDirection, "", true);
                    }
                    else
                    {
                        // 새로운 핀을 생성한다.(Update Link Action Data)
                        plugMatchPinInfo = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, plugSchm.Id, rayResult, plugDirection, "", true);
                    }
                }
                #endregion

                //plug pin과 wire 사이의 연결이 있다면
                //device pin에 전달한다.
                MigrateWireConnection(deviceUpdateInfo, plugMatchPinInfo);

                PinPairLinker ppl = new PinPairLinker(_design, _cpm, deviceUpdateInfo, plugMatchPinInfo);
                ppl.Link();
            }
            #endregion            
        }

        // Plug Pin Position 에서 Device Pin 입력 connection 외곽선 으로 RayShooting
        private void PlugExistPinRayToDevice(SchmConn devSchm, IFigure devFig, SchmConn plugSchm, IFigure plugFig)
        {
            Direction plugDirection = DirectionUtil.GetPlugDirection(plugFig);
            Direction inverseDirection = DirectionUtil.ReverseDirection(plugDirection);
            // As in the generated-pin case, only the first device edge facing the plug direction
            // is used, and rays travel in the reverse direction.
            List<IFigure> devEdge = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(devFig, plugDirection);

            if (devEdge.Count == 0)
                return;

            // Built once per plug schematic and reused below to look up requested names for the
            // plug's pins.
            RequestPinNameLinker link = new RequestPinNameLinker(_design, plugSchm.Id);            
            foreach (string pinschmid in plugSchm.ChildIds.Values)
            {
                IFigure pinPlugFig = CircuitFindHelper.FindFigure(_design, pinschmid, CircuitLayerCategory.CIRCUIT_PIN);
                IFigure pinRealFig = GetRealFig(pinPlugFig);
                if (pinRealFig == null)
                    continue;

                // Device 핀 생성 RayShooting To Plug Pin 입력 connection 외곽선
                PointD pinCenter = new PointD((pinRealFig as ICircle).CenterX, (pinRealFig as ICircle).CenterY);
                PointD rayResult = GeometryHelper.ShootingRayToSegment(pinCenter, devEdge[0], inverseDirection);
                if (rayResult.IsEmpty)
                {
                    continue;   
                }

                PinUpdateInfo plugUpdateInfo = LinkDataGen.Pui(_design, _lad, pinPlugFig, true);

                object devMatchPinInfo = null;

                #region Device  Pin 입력선과 매칭되는 PinUpdateInfo 를 찾는다.

                foreach (string devPinSchmId in devSchm.ChildIds.Keys)
                {
                    IFigure pinChildFig = CircuitFindHelper.FindFigure(_design, devPinSchmId, CircuitLayerCategory.CIRCUIT_PIN);
                    IFigure devPinRealFig = GetRealFig(pinChildFig);
                    if (devPinRealFig == null)
                        continue;

                    if (CircuitCheckHelper.IsPointInPinFigure(_design, devPinRealFig, rayResult) == true)
                    {
                        devMatchPinInfo = LinkDataGen.Pui(_design, _lad, pinChildFig, false);
                        break;
                    }
                }
                // 겹쳐진 Pin 이 없다면
                if (devMatchPinInfo == null)
                {
                    // The new device pin name defaults to empty. It takes the name of the request
                    // that FindPinRequest returns for the plug pin's entity name, but only when
                    // that name is non-empty; if any lookup yields null, the name stays empty.
                    string requestName = "";
                    if (plugUpdateInfo != null)
                    {
                        PinEntity pinEntity = FindQueries.EntityByCvty<PinEntity>(_design, plugUpdateInfo.UptCvty);
                        if (pinEntity != null)
                        {
                            PinRequest request = link.FindPinRequest(pinEntity.Name);
                            if (request != null)
                            {
                                if (string.IsNullOrEmpty(request.Name) == false)
                                    requestName = request.Name;
                            }
                        }
                    }

                    // As on the plug side, creation info routes the new pin into the creation
                    // data, and its absence routes it into an update under the device schematic.
                    if (_poci != null)
                    {
                        // 새로운 핀을 생성한다.
                        devMatchPinInfo = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, rayResult, plugDirection, requestName, false);
                        
                    }
                    else
                    {
                        // 새로운 핀을 생성한다.
                        devMatchPinInfo = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devSchm.Id, rayResult, plugDirection, requestName, false);
                    }
                }
                #endregion

                PinPairLinker ppl = new PinPairLinker(_design, _cpm, plugUpdateInfo, devMatchPinInfo);
                ppl.Link();

            }            
        }

        /// <summary>
        /// Reports whether the pin's connectivity id already has an entry in the link action's
        /// PinUpdateMap; the schematic and connectivity lookups are expected to succeed.
        /// </summary>
        private bool CheckExistUpdatedPin(string schmId)
        {
            SchmConn schm = FindQueries.Schm(_design, schmId);
            EntityConn cvty = FindQueries.Cvty(_design, schm);

            if (_lad.PinUpdateMap.ContainsKey(cvty.Id))
                return true;

            return false; 
        }

        private void MigrateWireConnection(PinUpdateInfo objectPinInfo, object targetPinInfo)
        {
            // The target may be either a freshly created pin or an update of an existing pin. For
            // a created pin its Pci.Id is the pin id recorded on wires; for an existing pin its
            // connectivity id is used. ResetPinVisible is applied only when at least one wire was
            // moved.
            PinCreationResult pcr = targetPinInfo as PinCreationResult;
            PinUpdateInfo pui = targetPinInfo as PinUpdateInfo;

            bool result = false;
            if (pcr != null)
            {
                result = MigrateWireConnection(objectPinInfo, pcr.Schm, pcr.Cvty, GetRealFig(pcr.SelfFig), pcr.Pci.Id);
                if(result)
                    LinkDataGen.ResetPinVisible(pcr, false);
            }
            if (pui != null)
            {
                result = MigrateWireConnection(objectPinInfo, pui.UptSchm, pui.UptCvty, GetRealFig(pui.Figure), pui.UptCvty.Id);
                if (result)
                    LinkDataGen.ResetPinVisible(pui, false);
            }
        }

        private bool MigrateWireConnection(PinUpdateInfo objectPinInfo, SchmConn targetSchm, EntityConn targetCvty, IFigure targetPinFig, string pinId)
        {
            // Nothing moves when either pin side is missing or the source schematic has no gluers;
            // only its first glue point is examined.
            if (objectPinInfo == null || targetSchm == null || targetCvty == null)
                return false;

            if (objectPinInfo.UptSchm.ExistGluier == false)
                return false;

            // Used as a set of wire connectivity ids, with unused values, so a wire with several
            // glued segments is counted once.
            Dictionary<string, int> relations = new Dictionary<string, int>();
            List<GlueElement> workGluiers = new List<GlueElement>();
            foreach (GlueElement gluier in objectPinInfo.UptSchm.GluePoints[0].Glueiers)
            {
                GlueElement work = gluier;
                SchmConn wSchm = FindQueries.Schm(_design, work.SchemSegmentId);
                // Only glued schematics of type 5003 are rehomed; the others stay glued to the
                // source pin.
                if (wSchm.Type != 5003)
                    continue;

                WireUpdateInfo wInfo = LinkDataGen.Wui(_design, _lad, wSchm);
                if (wInfo == null)
                    continue;

                // The target gains and the source loses the match on the segment schematic, on its
                // parent wire schematic and on the wire connectivity entity.
                wInfo.UptSegmentSchmMap[wSchm.Id].AddMatchId(targetSchm.Id);
                wInfo.UptWireSchmMap[wSchm.ParentId].AddMatchId(targetSchm.Id);
                wInfo.UptWireCvty.AddMatchId(targetCvty);

                wInfo.UptSegmentSchmMap[wSchm.Id].RmvMatchId(objectPinInfo.UptSchm.Id);
                wInfo.UptWireSchmMap[wSchm.ParentId].RmvMatchId(objectPinInfo.UptSchm.Id);
                wInfo.UptWireCvty.RmvMatchId(objectPinInfo.UptCvty);


                IFigure segmentFig = CircuitFindHelper.FindFigure(_design, wSchm.Id, CircuitLayerCategory.CIRCUIT_WIRE_LINE);
                IFigure realSegmentFig = GetRealFig(segmentFig);
                // The segment's real figure is stored in the update info through Copy, and the
                // stored figure read back next is the one whose endpoint is edited.
                wInfo.SegmentFigureUpdator(wSchm.Id, realSegmentFig.Copy());

                IFigure upSegmentFig = wInfo.UptSegmentFigs[wSchm.Id];

                ILineSegment ils = upSegmentFig as ILineSegment;
                ICircle circle = targetPinFig as ICircle;
                // A HEAD glue moves the start point (X1, Y1) and records pins in the first slot of
                // the add/remove maps, while a TAIL glue moves (X2, Y2) and uses the second slot.
                // For example, a tail-glued segment from (0,0) to (10,0) with a target center at
                // (10,5) becomes (0,0) to (10,5).
                if (work.GluePointType == PointType.HEAD)
                {
                    ils.X1 = circle.CenterX;
                    ils.Y1 = circle.CenterY;

                    wInfo.SetAddPInMap(wSchm.Id, pinId, null);
                    wInfo.SetRmvPinMap(wSchm.Id, objectPinInfo.UptCvty.Id, null);
                }
                else if (work.GluePointType == PointType.TAIL)
                {
                    ils.X2 = circle.CenterX;
                    ils.Y2 = circle.CenterY;

                    wInfo.SetAddPInMap(wSchm.Id, null, pinId);
                    wInfo.SetRmvPinMap(wSchm.Id, null, objectPinInfo.UptCvty.Id);
                }
                // Bounds are recomputed after the endpoint change so later hit tests see the new
                // extent.
                upSegmentFig.SetBoundBoxes();

                if (relations.ContainsKey(wInfo.UptWireCvty.Id) == false)
                    relations.Add(wInfo.UptWireCvty.Id, 0);

                workGluiers.Add(work);
            }
            // Connectivity matches between pins and wires are moved once per wire after all
            // segments are handled.
            targetCvty.AddMatchIds(relations.Keys);
            objectPinInfo.UptCvty.RmvMatchIds(relations.Keys);

            // Glue elements are moved in a second pass, so the source glue point is not changed
            // while the first loop still enumerates its gluers.
            foreach (GlueElement gluier in workGluiers)
            {
                GlueElement work = gluier;
                targetSchm.AddGlueElement(work, 0);
                objectPinInfo.UptSchm.GluePoints[0].RmvGluer(work.SchemSegmentId);
            }


            // True only when at least one wire segment was rehomed.
            if (workGluiers.Count > 0)
                return true;

            return false;
        }

        private IFigure GetRealFig(IFigure fig)
        {
            if (fig == null)
                return null;

            ISelectionService ss = _design.Presentor.SelectionService as ISelectionService;
            // When the selection service holds a controller for the figure's unique name, that
            // controller's ghost figure is returned instead of the figure itself, so pin and edge
            // geometry comes from the ghost.
            IFigure work = ss.FigureControllers.ContainsKey(fig.UniqueName) ? ss.FigureControllers[fig.UniqueName].GhostFigure : fig;

            return work;
        }
    }
}
