/*
 * Decides, from the current selection, how wires and nets follow a move and whether automatic
 * routing applies. Installed as the selection service's before-move action, it lets every selected
 * wire and net controller move its end points and body once per global flag, and
 * ReleaseWireMoveStatus switches that off again. SetAutoRoute sorts the selected controllers into
 * a set of schematic ids while counting devices and inline connectors, disables routing when the
 * mix is unsuitable, then collects route infos for connector pins and builds the router.
 * CircuitAppSettings flags carry the state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Schematic;
using LayoutAlgorithm;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Decide whether AutoRoute should be applied when a figure is moved.
    /// </summary>
    public class CircuitBeforeMoveThinker : IMouseAction
    {
        private readonly IApp _app;
        private readonly ISelectionService _svc;
        /// <summary>
        /// Only the keys are consulted, as a set of entity types a routable selection may contain.
        /// </summary>
        private readonly Dictionary<EntityType, int> _allowRouteTypes;
        /// <summary>
        /// Schematic ids to route, used as a set; SetAutoRoute clears it on each fresh run.
        /// </summary>
        private readonly Dictionary<string, int> _routingObjs;
        /// <summary>
        /// Pin directions cached by connector schematic id, filled by GetPinDir.
        /// </summary>
        private readonly Dictionary<string, Direction> _connectorDirections;

        /// <summary>
        /// Counts of inline connectors and devices added during classification, read by UnableRoute
        /// and AddConnectorRouteObjOnDevice.
        /// </summary>
        private int _inlines = 0;
        private int _devices = 0;

        /// <summary>
        /// Constructor of CircuitBeforeMoveThinker.
        /// </summary>
        public CircuitBeforeMoveThinker(IApp app, ISelectionService svc)
        {
            _app = app;
            _svc = svc;
            _svc.BeforeMoveMouseAction = this;

            _routingObjs = new Dictionary<string, int>();
            _connectorDirections = new Dictionary<string, Direction>();

            // List of element types that are allowed to enable AutoRoute.
            _allowRouteTypes = new Dictionary<EntityType, int>();
            _allowRouteTypes.Add(EntityType.DeviceSchem, 0);
            _allowRouteTypes.Add(EntityType.PinSchem, 0);
            _allowRouteTypes.Add(EntityType.PlugSchem, 0);
            _allowRouteTypes.Add(EntityType.InlineSchem, 0);
            _allowRouteTypes.Add(EntityType.FigureAnnotation, 0);
            _allowRouteTypes.Add(EntityType.TextAnnotation, 0);

            _allowRouteTypes.Add(EntityType.InlineConnector, 0);
        }

        /// <summary>
        /// Execute the action of AutoRoute.
        /// </summary>
        public void Do(MouseEventArgs e)
        {
            SetWireMoveStatus();
        }
        /// <summary>
        /// Clears point and body movement on every selected wire (CircuitL) and net controller. It
        /// sets OnceExecutedWireBodyMove to true as well, so a later Do leaves controllers
        /// untouched until that flag is reset.
        /// </summary>
        public void ReleaseWireMoveStatus()
        {
            CircuitAppSettings.OnceExecutedWireBodyMove = true;
            EntityType cat = EntityType.Unknown;
            WireController wc;
            NetController nc;
            foreach (IFigureController fc in _svc.FigureControllers.Values)
            {
                cat = (EntityType)fc.Figure.Category;
                if (EntityType.CircuitL == cat)
                {
                    wc = fc as WireController;
                    if (null == wc) continue;
                    wc.MovePointOne = false;
                    wc.MovePointTwo = false;
                    wc.CanBodyMove = false;
                }
                if (EntityType.NetSchem == cat)
                {
                    nc = fc as NetController;
                    if (null == nc) continue;
                    nc.MovePointOne = false;
                    nc.MovePointTwo = false;
                    nc.CanBodyMove = false;
                }
            }
        }
        /// <summary>
        /// Acts only while OnceExecutedWireBodyMove is false, setting it first so repeated calls
        /// during one move do nothing. Controllers of a matching category but of another controller
        /// type are skipped.
        /// </summary>
        private void SetWireMoveStatus() 
        {
            if (CircuitAppSettings.OnceExecutedWireBodyMove) return;

            CircuitAppSettings.OnceExecutedWireBodyMove = true;
            EntityType cat = EntityType.Unknown;
            WireController wc;
            NetController nc;
            foreach (IFigureController fc in _svc.FigureControllers.Values)
            {
                cat = (EntityType)fc.Figure.Category;
                if (EntityType.CircuitL == cat)
                {
                    wc = fc as WireController;
                    if (null == wc) continue;
                    wc.MovePointOne = true;
                    wc.MovePointTwo = true;
                    wc.CanBodyMove = true;
                }
                if (EntityType.NetSchem == cat)
                {
                    nc = fc as NetController;
                    if (null == nc) continue;
                    nc.MovePointOne = true;
                    nc.MovePointTwo = true;
                    nc.CanBodyMove = true;
                }
            }
        }
        /// <summary>
        /// Sets EnableAutoRoute for the current selection. Routing is off when OnAutoRoute is off
        /// or no design is active, and once OnceExecutedAutoRoute is set later calls keep the
        /// earlier decision. Each controller is checked by UnableRoute twice: by figure category
        /// before classification and by schematic type after the counts and id set have grown.
        /// </summary>
        private void SetAutoRoute()
        {
            if (CircuitAppSettings.OnAutoRoute == false)
            {
                CircuitAppSettings.EnableAutoRoute = false;
                return;
            }

            if (CircuitAppSettings.OnceExecutedAutoRoute) return;

            CircuitAppSettings.OnceExecutedAutoRoute = true;
            CircuitAppSettings.EnableAutoRoute = true;
            _devices = 0;
            _inlines = 0;
            _routingObjs.Clear();
            _connectorDirections.Clear();

            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
            {
                CircuitAppSettings.EnableAutoRoute = false;
                return;
            }

            design.BatchActionPool.AutoRouteInfoMap.Clear();

            EntityType cet;
            foreach (IFigureController fc in _svc.FigureControllers.Values)
            {
                cet = (EntityType)fc.Figure.Category;
                if (UnableRoute(cet))
                {
                    CircuitAppSettings.EnableAutoRoute = false;
                    break;
                }

                SchmConn schm = FindQueries.Schm(design, fc.Figure.UniqueName);
                cet = (EntityType)schm.Type;
                // Inline connectors add nothing themselves, devices and connector types are
                // analysed further, and any other allowed type is routed directly by id.
                switch (cet)
                {
                    case EntityType.InlineConnector:
                        break;

                    case EntityType.DeviceSchem:
                        ThinkDevice(schm);
                        break;

                    case EntityType.PinSchem:
                    case EntityType.PlugSchem:
                    case EntityType.InlineSchem:
                        ThinkConnector(schm);
                        break;

                    default:
                        AddRouting(schm.Id);
                        break;
                }

                if (UnableRoute(cet))
                {
                    CircuitAppSettings.EnableAutoRoute = false;
                    break;
                }
            }

            // A selection that contributed no ids, such as one of inline connectors only, is not
            // routed.
            if (_routingObjs.Count == 0)
            {
                CircuitAppSettings.EnableAutoRoute = false;
                return;
            }

            if (CircuitAppSettings.EnableAutoRoute)
            {
                // Add child schematics of Device in _routingObjs.
                AddConnectorRouteObjOnDevice(design);

                AddAutoRouteInfos(design);

                AutoRouter.Build(design);
                // The router's owner is the first key the dictionary enumerates.
                AutoRouter.SetOwnerId(_routingObjs.Keys.First());

                _app.AppendDbgTxt("OnAutoRouteWhenMovePinContainer");
            }
        }

        /// <summary>
        /// Decide if the selected element is not suited to running the AutoRoute.
        /// </summary>
        private bool UnableRoute(EntityType cet)
        {
            // Routing is refused for a type outside the allow list, more than one inline, more
            // than one id without an inline, or more than two ids with one inline. An inline
            // matched to one connector gives 2 ids and passes; matched to two it gives 3 and
            // fails.
            if (false == _allowRouteTypes.ContainsKey(cet)) return true;
            if (_inlines > 1) return true;

            //---------------------------
            if (_inlines == 0 && _routingObjs.Count > 1) return true;

            //---------------------------
            if (_inlines == 1 && _routingObjs.Count > 2) return true;

            //---------------------------
            return false;
        }

        /// <summary>
        /// Decide if the element is one of the AutoRoute-suited elements through the analysis of Device.
        /// </summary>
        private void ThinkDevice(SchmConn schm)
        {
            // 1. Find child schematic objects of Device.
            // 2. Any other kind of selected child? -> Do not add the device.
            bool bAdd = true;
            EntityType pinCat;
            // Unselected children are ignored; any selected child other than an InlineConnector
            // keeps the device out of both the id set and the device count.
            foreach (string s in schm.ChildIds.Keys)
            {
                if (false == _svc.FigureControllers.ContainsKey(s)) continue;

                pinCat = (EntityType)_svc.FigureControllers[s].Figure.Category;
                if (EntityType.InlineConnector == pinCat)
                {
                    continue;
                }
                else
                {
                    bAdd = false;
                    break;
                }
            }

            if (bAdd)
            {
                ++_devices;
                _routingObjs.Add(schm.Id, 0);
            }
        }

        /// <summary>
        /// Decide if the element is one of the AutoRoute-suited elements through the analysis of connectors.
        /// </summary>
        private void ThinkConnector(SchmConn schm)
        {
            // The schematic's Inline flag, not its entity type, chooses the path.
            if (schm.Inline)
            {
                ThinkInline(schm);
            }
            else
            {
                ThinkPlug(schm);
            }
        }
        /// <summary>
        /// Counts each inline once and adds it with every id it is matched to, so an inline matched
        /// to one connector contributes two ids.
        /// </summary>
        private void ThinkInline(SchmConn schm)
        {
            if (_routingObjs.ContainsKey(schm.Id)) return;

            // Inline.
            ++_inlines;
            _routingObjs.Add(schm.Id, 0);

            //---------------------------------
            foreach (string s in schm.MatchIds.Keys)
            {
                AddRouting(s);
            }
        }
        /// <summary>
        /// Counts a device only when the connector's parent is newly added; the connector's own id
        /// is added in every branch.
        /// </summary>
        private void ThinkPlug(SchmConn schm)
        {
            if (schm.ExistParent)
            {
                if (AddRouting(schm.ParentId))
                {
                    ++_devices;
                    AddRouting(schm.Id);
                }
                else
                {
                    AddRouting(schm.Id);
                }
            }
            else
            {
                AddRouting(schm.Id);
            }
        }
        /// <summary>
        /// Returns true only for an id not yet present, which lets ThinkPlug tell a new parent from
        /// one already added.
        /// </summary>
        private bool AddRouting(string id)
        {
            if (!_routingObjs.ContainsKey(id))
            {
                _routingObjs.Add(id, 0);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Memorize information for AutoRoute.
        /// This function should be called after _routingObjs is completed.
        /// </summary>
        private void AddAutoRouteInfos(ICircuitDesign design)
        {
            // Starting empty means only owners in the current id set receive infos.
            design.BatchActionPool.AutoRouteInfoMap.Clear();

            ILayer pinLyr = AppHelper.GetLayer(design, CircuitLayerCategory.PinLayer);
            SchmConn schOwner;
            SchmConn schPin;
            EntityType cet;
            foreach (string s in _routingObjs.Keys)
            {
                schOwner = FindQueries.Schm(design, s);
                foreach (string sChild in schOwner.ChildIds.Keys)
                {
                    schPin = FindQueries.Schm(design, sChild);
                    cet = (EntityType)schPin.Type;
                    // Only InlineConnector children of each routed owner produce route infos.
                    if (EntityType.InlineConnector != cet) continue;

                    AddAutoRouteInfo(design, schPin, pinLyr, schOwner.Id);
                }
            }
        }

        /// <summary>
        /// Add child schematics of Device in '_routingObjs'.
        /// This function should be called before building AutoRoute.
        /// </summary>
        private void AddConnectorRouteObjOnDevice(ICircuitDesign design)
        {
            if (_devices == 0) return;

            // Keys are copied first because the loop adds to _routingObjs, and a Dictionary cannot
            // change while being enumerated.
            List<string> lstKeys = new List<string>(_routingObjs.Keys);
            SchmConn schOwner;
            SchmConn schPin;
            EntityType cet;
            foreach (string s in lstKeys)
            {
                schOwner = FindQueries.Schm(design, s);
                foreach (string sChild in schOwner.ChildIds.Keys)
                {
                    schPin = FindQueries.Schm(design, sChild);
                    cet = (EntityType)schPin.Type;

                    // 向路線計算對象加入裝置連接尾。
                    if (EntityType.InlineConnector == cet) continue;

                    //----------------------------
                    if (_routingObjs.ContainsKey(sChild) == false)
                        _routingObjs.Add(sChild, 0);
                }
            }
        }
        /// <summary>
        /// For each segment glued to the source pin, takes the segment's parent entry and, if it
        /// has at least two matches, at most one child and no parent, uses its first matched id
        /// other than the source pin as the destination. Pairs are dropped when either pin has
        /// OneGluePointHasManyConnections set. Each parent id is stored once under the owner's
        /// AutoRouteInfo, with centers from the pin layer circles and sides from GetPinDir.
        /// </summary>
        private void AddAutoRouteInfo(ICircuitDesign design, SchmConn srcPinSchm, ILayer pinLyr, string ownerId)
        {
            Dictionary<string, AutoRouteInfo> infoMap = design.BatchActionPool.AutoRouteInfoMap;

            string sWireSchmId;
            SchmConn srcWireSchem;
            AutoRouteInfo route;
            SchmConn dstPinSchm;
            SchmConn schPin;
            IFigure pinF;
            IFigure pinF2;
            ICircle cirF;
            ICircle cirF2;
            RouteInfo info;
            foreach (GluePoint gp in srcPinSchm.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    sWireSchmId = ge.SchemSegmentId;
                    srcWireSchem = FindQueries.Schm(design, sWireSchmId);
                    if (!infoMap.ContainsKey(ownerId))
                        infoMap.Add(ownerId, new AutoRouteInfo());

                    route = infoMap[ownerId];

                    //-------------------------------
                    sWireSchmId = srcWireSchem.ParentId;
                    // A parent already in Paths is skipped, so a wire reached through several glue
                    // points yields one RouteInfo.
                    if (route.Paths.ContainsKey(sWireSchmId)) continue;

                    dstPinSchm = FindQueries.Schm(design, sWireSchmId);
                    if (dstPinSchm.MatchIds.Count < 2
                         || dstPinSchm.ChildIds.Count > 1 || dstPinSchm.ExistParent)
                        continue;

                    //------------------------------
                    schPin = null;
                    // For example, a parent matched to P1 and P2 with P1 as the source gives P2 as
                    // the destination.
                    foreach (string s in dstPinSchm.MatchIds.Keys)
                    {
                        if (!s.Equals(srcPinSchm.Id))
                        {
                            schPin = FindQueries.Schm(design, s);
                            break;
                        }
                    }
                    if (null == schPin) continue;

                    //------------------------------
                    if (srcPinSchm.OneGluePointHasManyConnections
                         || schPin.OneGluePointHasManyConnections)
                        continue;

                    //---------------------------
                    // Calulate the value of RouteInfo.by destination PinFigure
                    pinF = pinLyr.FindFigure(srcPinSchm.Id);
                    pinF2 = pinLyr.FindFigure(schPin.Id);

                    cirF = pinF as ICircle;
                    cirF2 = pinF2 as ICircle;
                    info = new RouteInfo()
                    {
                        WireSchmID = sWireSchmId,
                        Src = new PortInfo()
                        {
                            Self = srcPinSchm,
                            Parent = FindQueries.Schm(design, srcPinSchm.ParentId),
                            Location = new PointD(cirF.CenterX, cirF.CenterY),
                            Side = GetPinDir(design, srcPinSchm, pinF),
                        },
                        Dst = new PortInfo()
                        {
                            Self = schPin,
                            Parent = FindQueries.Schm(design, schPin.ParentId),
                            Location = new PointD(cirF2.CenterX, cirF2.CenterY),
                            Side = GetPinDir(design, schPin, pinF2),
                        },
                    };

                    route.Paths.Add(sWireSchmId, info);
                }
            }
        }
        /// <summary>
        /// Returns the pin's side relative to its parent's figure, found on the layer for the
        /// parent's type. Results are cached by parent id only for connector parents, so a
        /// connector's first computed direction is reused for all its pins while other parents are
        /// recomputed on every call.
        /// </summary>
        private Direction GetPinDir(ICircuitDesign design, SchmConn pinSchm, IFigure pinF)
        {
            if (_connectorDirections.ContainsKey(pinSchm.ParentId))
            {
                return _connectorDirections[pinSchm.ParentId];
            }
            else
            {
                SchmConn schParent = FindQueries.Schm(design, pinSchm.ParentId);
                ILayer pinOwnerLayer = AppHelper.GetLayer(design, schParent.Type);
                IFigure pinOwnerF = pinOwnerLayer.FindFigure(schParent.Id);
                Direction dir = Util.DirectionUtil.GetPinDirectionFromPinOwner(design, pinOwnerF, pinF);

                if(BoolQueries.IsConnector((EntityType)schParent.Type)
                    && !_connectorDirections.ContainsKey(schParent.Id))
                    _connectorDirections.Add(schParent.Id, dir);

                return dir;
            }
        }
    }
}
