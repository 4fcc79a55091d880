/*
 * Prepares wire and net controllers for a drag, and builds auto-routing data for the objects being
 * moved. The constructor assigns the instance to the selection service's BeforeMoveMouseAction. Do
 * then turns on endpoint and body moving for every wire and net controller, once until the shared
 * OnceExecutedWireBodyMove flag is cleared, and ReleaseWireMoveStatus turns it back off.
 * SetAutoRoute sorts the selection service's controllers into a set of routing owner ids and
 * refuses combinations with too many objects. It then writes per-owner pin-to-pin route
 * descriptions into the design's AutoRouteInfoMap and hands the design to
 * LayoutAlgorithm.AutoRouter.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Controller
{
    using static CircuitDesignPackage.EntityType;

    /// <summary>
    /// 管理在拖曳设备时向线信息
    /// </summary>
    public class CircuitBeforeMoveThinker : ZenbeNex.Controller.IMouseAction
    {
        private readonly IApp _app;
        private readonly ISelectionService _svc;
        /// <summary>
        /// Used as a set, since only the keys matter: an entity type outside these keys makes
        /// UnableRoute refuse routing.
        /// </summary>
        private readonly Dictionary<EntityType, int> _allowRouteTypes;
        /// <summary>
        /// Ids of the objects that own routes in the current auto-route pass, used as a set whose
        /// values are always 0; its first key becomes the router's owner id.
        /// </summary>
        private readonly Dictionary<string, int> _routingObjs;

        /// <summary>
        /// Caches a direction per connector id, so later pins of the same connector get that
        /// direction without asking DirectionUtil again.
        /// </summary>
        private readonly Dictionary<string, Direction> _connectorDirections;

        /// <summary>
        /// Counts of inline connectors and of accepted devices or plug parents in the current pass;
        /// UnableRoute reads _inlines, and AddConnectorRouteObjOnDevice reads _devices.
        /// </summary>
        private int _inlines = 0;
        private int _devices = 0;
        public CircuitBeforeMoveThinker(IApp app, ISelectionService svc) 
        {
            _app = app;
            _svc = svc;
            // Registers this instance with the selection service as its before-move mouse action.
            _svc.BeforeMoveMouseAction = this;
            _routingObjs = new Dictionary<string, int>();
            _connectorDirections = new Dictionary<string, Direction>();
            _allowRouteTypes = new Dictionary<EntityType, int>();
            _allowRouteTypes.Add(DEVICE, 0);
            _allowRouteTypes.Add(PUSH_BUTTON_SWITCH, 0);
            _allowRouteTypes.Add(SILICON_CONTROLLED, 0);
            _allowRouteTypes.Add(CURRENT_RELAY, 0);
            _allowRouteTypes.Add(SEALED_NODE, 0);
            _allowRouteTypes.Add(SPLICE_NODE, 0);
            _allowRouteTypes.Add(PIN, 0);
        }

        #region IMouseAction代码块

        /// <summary>
        /// Ignores the mouse arguments and only switches wire and net controllers to movable.
        /// </summary>
        public void Do(MouseEventArgs e)
        {
            SetWireMoveStatus(); 
        }

        /// <summary>
        /// Turns off endpoint and body moving on every wire and net controller. It also sets
        /// OnceExecutedWireBodyMove to true, so a following Do leaves the controllers unchanged
        /// until that flag is set back to false.
        /// </summary>
        public void ReleaseWireMoveStatus()
        {
            CircuitAppSettings.OnceExecutedWireBodyMove = true;
            foreach (var controller in _svc.FigureControllers.Values) { 
                // Figure.Category holds an EntityType value; a controller whose class does not
                // match its category is skipped by the as-casts below.
                var type = (EntityType)controller.Figure.Category;
                if(type == WIRING) 
                {
                    var wc = controller as WireController;
                    if (wc == null) continue;
                    wc.MovePointOne = false;
                    wc.MovePointTwo = false;
                    wc.CanBodyMove = false;
                    continue;
                }
                if(type == NET)
                {
                    var netc = controller as NetController;
                    if (netc == null) continue;
                    netc.MovePointOne = false;
                    netc.MovePointTwo = false;
                    netc.CanBodyMove = false;
                    continue;
                }
            }
        }

        private void SetWireMoveStatus()
        {
            // The shared flag limits this to a single run: the first Do enables moving, and later
            // mouse events return here until the flag is cleared.
            if (CircuitAppSettings.OnceExecutedWireBodyMove)
                return;
            CircuitAppSettings.OnceExecutedWireBodyMove = true;
            foreach (var controller in _svc.FigureControllers.Values)
            {
                var type = (EntityType)controller.Figure.Category;
                if (type == WIRING)
                {
                    var wc = controller as WireController;
                    if (wc == null) continue;
                    wc.MovePointOne = true;
                    wc.MovePointTwo = true;
                    wc.CanBodyMove = true;
                    continue;
                }
                if (type == NET)
                {
                    var netc = controller as NetController;
                    if (netc == null) continue;
                    netc.MovePointOne = true;
                    netc.MovePointTwo = true;
                    netc.CanBodyMove = true;
                    continue;
                }
            }
        }

        #endregion

        #region 自动走线方案设计

        /// <summary>
        /// Builds the auto-route state from the selection service's controllers. EnableAutoRoute
        /// ends up false when OnAutoRoute is off, no design is active, a refused combination is met
        /// or no owner was collected. OnceExecutedAutoRoute keeps the work to one pass until that
        /// flag is cleared.
        /// </summary>
        private void SetAutoRoute() 
        {
            if (!CircuitAppSettings.OnAutoRoute) 
            {
                CircuitAppSettings.EnableAutoRoute = false;
                return;
            }
            if (CircuitAppSettings.OnceExecutedAutoRoute)
                return;
            CircuitAppSettings.OnceExecutedAutoRoute = true;
            CircuitAppSettings.EnableAutoRoute = true;
            // Resets the per-pass counts and caches so values from an earlier pass do not affect
            // the refusal checks below.
            _devices = 0;
            _inlines = 0;
            _routingObjs.Clear();
            _connectorDirections.Clear();

            var design = _app.ActiveDesign;
            if (design == null)
            {
                CircuitAppSettings.EnableAutoRoute = false;
                return;
            }

            design.BatchActionPool.AutoRouteInfoMap.Clear();                                        //拖拽点开始清除旧数据
            foreach (var c in _svc.FigureControllers.Values)//没有选中的设备或者连接点也允许走线
            {
                // This first check uses the figure category, so an unsupported figure type stops
                // the pass before any lookup in the design.
                var selCet = (EntityType)c.Figure.Category;
                if (UnableRoute(selCet)) //选中的块过多拒绝走线
                {
                    CircuitAppSettings.EnableAutoRoute = false;
                    break;
                }

                var schm = FindQueries.Schm(design, c.Figure.UniqueName);
                selCet = (EntityType)schm.Type;
                switch (selCet)
                {
                    // A pin adds no owner on its own; it is reached through its owner in
                    // AddAutoRouteInfos.
                    case PIN:
                        break;
                    case DEVICE:
                        ThinkDevice(schm);
                        break;
                    case PUSH_BUTTON_SWITCH:
                    case SILICON_CONTROLLED:
                    case CURRENT_RELAY:
                        ThinkConnector(schm);
                        break;
                    // Other allowed types, such as sealed and splice nodes, become owners
                    // directly.
                    default:
                        AddRouting(schm.Id);
                        break;
                }

                // Rechecks with the counts this controller just raised, so the object that crosses
                // a limit stops the loop with routing disabled.
                if (UnableRoute(selCet)) //选中的块过多拒绝走线
                {
                    CircuitAppSettings.EnableAutoRoute = false;
                    break;
                }
            }

            // An empty set, for example when the selection holds only pins or a device with a
            // non-pin child, leaves nothing to route.
            if (_routingObjs.Count == 0)
            {
                CircuitAppSettings.EnableAutoRoute = false;
                return;
            }

            if(CircuitAppSettings.EnableAutoRoute)
            {
                // Connector children must become owners before AddAutoRouteInfos runs, so that
                // their pins also get route entries.
                AddConnectorRouteObjOnDevice(design);                                               //为选中设备的连接线创建走线序约束
                AddAutoRouteInfos(design);                                                          //创建已选中块的自动走数据
                LayoutAlgorithm.AutoRouter.Build(design);                                           //创建自动环境
                // Keys.First() would throw on an empty set; the Count check above rules that out.
                LayoutAlgorithm.AutoRouter.SetOwnerId(_routingObjs.Keys.First());                   //为移动块走线编码
                _app.AppendDbgTxt("OnAutoRouteWhenMovePinContainer");
            }
        }

        /// <summary>
        /// Returns true when routing must be refused: the type is not listed, there is more than
        /// one inline connector, there is more than one owner and no inline connector, or there are
        /// more than two owners with one inline connector. Example: one inline connector plus one
        /// other owner gives _inlines 1 and Count 2, which is allowed; a third owner makes Count 3
        /// and is refused.
        /// </summary>
        private bool UnableRoute(EntityType cet) 
        {
            if (!_allowRouteTypes.ContainsKey(cet))
                return true;
            if (_inlines > 1)
                return true;
            if (_inlines == 0 && _routingObjs.Count > 1)
                return true;
            if (_inlines == 1 && _routingObjs.Count > 2)
                return true;
            return false;
        }

        /// <summary>
        /// Accepts the device as an owner only when every child that has a controller in the
        /// selection service is a pin. Children without a controller are ignored, so a device with
        /// none also qualifies, and the first non-pin child ends the scan.
        /// </summary>
        private void ThinkDevice(SchmConn schm) 
        {
            bool allPins_NotConnector = true;
            foreach(var id in schm.ChildIds.Keys) 
            {
                if (!_svc.FigureControllers.ContainsKey(id))
                    continue;
                var cet = (EntityType)_svc.FigureControllers[id].Figure.Category;
                if (cet == PIN)
                    continue;
                allPins_NotConnector = false;
                break;
            }

            if (allPins_NotConnector) 
            {
                _devices++;
                _routingObjs.Add(schm.Id, 0);
            }
        }

        /// <summary>
        /// The two kinds are counted differently: inline connectors raise _inlines, while plugs may
        /// raise _devices.
        /// </summary>
        private void ThinkConnector(SchmConn schm) 
        {
            if (schm.Inline)
            {
                ThinkInline(schm);
                return;
            }
            ThinkPlug(schm);
        }

        private void ThinkInline(SchmConn schm) 
        {
            // An id that is already collected is neither counted nor expanded again, which keeps
            // _inlines from counting one connector twice.
            if (_routingObjs.ContainsKey(schm.Id))
                return;
            _inlines++;
            _routingObjs.Add(schm.Id, 0);
            // Each matched id joins the owners; AddRouting skips ids that are already present.
            foreach (var indirectID in schm.MatchIds.Keys)//理论上直连器件只有两个引脚
            {
                AddRouting(indirectID);
            }
        }

        /// <summary>
        /// Both branches add the plug itself. The difference is that a parent added new here counts
        /// as a device, while a parent that was already collected does not raise _devices again.
        /// </summary>
        private void ThinkPlug(SchmConn schm)//与外围器件无缝链接，当作器件来走线
        {
            if(schm.ExistParent) 
            {
                if (AddRouting(schm.ParentId))//如果在选择列表中加入新内容，添加到器件走线清单中
                {
                    _devices++;
                    AddRouting(schm.Id);
                }
                else//反之，加入到连接部件中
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
        /// Adds the id to the owner set and reports whether it was new, so a caller can count a
        /// parent only on its first insertion.
        /// </summary>
        private bool AddRouting(string id) 
        {
            if (!_routingObjs.ContainsKey(id))
            {
                _routingObjs.Add(id, 0);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 为选中设备列表中的设备创建自动走线功能
        /// </summary>
        /// <param name="design"></param>
        private void AddAutoRouteInfos(ICircuitDesign design) 
        {
            // Cleared again so that only entries for the final owner set remain.
            design.BatchActionPool.AutoRouteInfoMap.Clear();
            var pinLyr = AppHelper.GetLayer(design, CircuitLayerCategory.PIN);//端子按功能分类
            foreach (var ownerId in _routingObjs.Keys)
            {
                var ownerSchm = FindQueries.Schm(design, ownerId);//连接体
                // Only pin children produce route entries; connector children were already made
                // owners by AddConnectorRouteObjOnDevice.
                foreach (var pinId in ownerSchm.ChildIds.Keys)
                {
                    var pinSchm = FindQueries.Schm(design, pinId);//连接器
                    var cet = (EntityType)pinSchm.Type;
                    if (cet != PIN)
                        continue;
                    AddAutoRouteInfo(design, pinSchm, pinLyr, ownerSchm.Id);
                }
            }
        }
        /// <summary>
        /// 为了有序性，只有设备选择时才会触发该功能
        /// </summary>
        /// <param name="design"></param>
        private void AddConnectorRouteObjOnDevice(ICircuitDesign design) 
        {
            // When no device was counted, connector children are not made owners.
            if (_devices == 0)
                return;

            // Copies the keys first because the loop adds to _routingObjs, and adding to a
            // Dictionary while enumerating it throws InvalidOperationException.
            var keys = new List<string>(_routingObjs.Keys);
            foreach (var ownerId in keys)
            {
                var ownerSchm = FindQueries.Schm(design, ownerId);//连接体
                foreach (var pinId in ownerSchm.ChildIds.Keys)
                {
                    var pinSchm = FindQueries.Schm(design, pinId);//连接器
                    var cet = (EntityType)pinSchm.Type;
                    // Pins are skipped; every other child, such as a connector mounted on the
                    // device, becomes an owner too.
                    if (cet == PIN)
                        continue;
                    if (!_routingObjs.ContainsKey(pinId)) 
                        _routingObjs.Add(pinId, 0);
                }
            }
        }
        /// <summary>
        /// 添加单人走线信息
        /// </summary>
        /// <param name="design"></param>
        /// <param name="srcPinSchm"></param>
        /// <param name="pinLyr"></param>
        /// <param name="ownerId"></param>
        private void AddAutoRouteInfo(ICircuitDesign design, SchmConn srcPinSchm, ZenbeNex.ILayer pinLyr, string ownerId) 
        {
            // Walks every glue on every glue point of the source pin; each glue names a wire
            // segment whose parent is the wire. A RouteInfo is stored under ownerId once per wire
            // id, and a wire already in Paths is not rebuilt.
            var infos = design.BatchActionPool.AutoRouteInfoMap;
            foreach (var gp in srcPinSchm.GluePoints)
            {
                foreach (var glue in gp.Glueiers)
                {
                    var id = glue.SchemSegmentId;
                    var wire = FindQueries.Schm(design, id);
                    // The owner entry is created even when every wire below is skipped, so an
                    // owner can map to an empty Paths.
                    if (!infos.ContainsKey(ownerId)) infos.Add(ownerId, new AutoRouteInfo());
                    var autoRouteInfo = infos[ownerId];
                    var parnetId = wire.ParentId;
                    if (!autoRouteInfo.Paths.ContainsKey(parnetId))
                    {
                        var wireSchm = FindQueries.Schm(design, parnetId);
                        //只考虑两个匹配点且匹配点匹配不符合规则的才锁定
                        if (wireSchm.MatchIds.Count < 2 || wireSchm.ChildIds.Count > 1 || wireSchm.ExistParent)
                            continue;

                        // The other end is the first matched id that differs from the source pin;
                        // if no matched id differs, no destination is found and the wire is
                        // skipped.
                        SchmConn dstPinSchm = null;
                        foreach (var matchSchmId in wireSchm.MatchIds.Keys)
                        {
                            if (!matchSchmId.Equals(srcPinSchm.Id))
                            {
                                dstPinSchm = FindQueries.Schm(design, matchSchmId);
                                break;
                            }
                        }

                        if (dstPinSchm == null)
                            continue;
                        // Pins whose glue point carries several connections are left without a
                        // route entry.
                        if (srcPinSchm.OneGluePointHasManyConnections || dstPinSchm.OneGluePointHasManyConnections)
                            continue;

                        var srcPinF = pinLyr.FindFigure(srcPinSchm.Id);
                        var dstPinF = pinLyr.FindFigure(dstPinSchm.Id);
                        // The port locations are taken from the centres of these pin figures, read
                        // as circles.
                        var srcPinC = srcPinF as ICircle;
                        var dstPinC = dstPinF as ICircle;

                        var routeInfo = new RouteInfo()
                        {
                            WireSchmID = parnetId,
                            Src = new PortInfo()
                            {
                                Self = srcPinSchm,
                                Parent = FindQueries.Schm(design, srcPinSchm.ParentId),
                                Location = new PointD(srcPinC.CenterX, srcPinC.CenterY),
                                Side = GetPinDir(design, srcPinSchm, srcPinF),
                            },
                            Dst = new PortInfo()
                            {
                                Self = dstPinSchm,
                                Parent = FindQueries.Schm(design, dstPinSchm.ParentId),
                                Location = new PointD(dstPinC.CenterX, dstPinC.CenterY),
                                Side = GetPinDir(design, dstPinSchm, dstPinF),
                            },
                        };
                        autoRouteInfo.Paths.Add(parnetId, routeInfo);
                    }
                }
            }
        }
        /// <summary>
        /// 获取引脚方向
        /// </summary>
        /// <param name="design"></param>
        /// <param name="pinSchm">引脚网表数据</param>
        /// <param name="pinF">引脚图形资料</param>
        /// <returns></returns>
        private Direction GetPinDir(ICircuitDesign design, SchmConn pinSchm, IFigure pinF) 
        {
            // Looks up a cached direction by the pin's parent id. Only connector owners are
            // stored, so pins of other owners are recomputed on every call. Example: for two pins
            // of one connector, the first call computes and caches the direction, and the second
            // returns that same direction.
            if (_connectorDirections.ContainsKey(pinSchm.ParentId))
                return _connectorDirections[pinSchm.ParentId];
            var pinOwnerSchm = FindQueries.Schm(design, pinSchm.ParentId);//找出引脚的连接器
            // The owner's figure is found in the layer chosen by the owner's netlist type.
            var ownerLyr = AppHelper.GetLayer(design, pinOwnerSchm.Type);
            var pinOwnerF = ownerLyr.FindFigure(pinOwnerSchm.Id);
            var dir = DirectionUtil.GetPinDirectionFromPinOwner(design, pinOwnerF, pinF);
            if (BoolQueries.IsConnector((EntityType)pinOwnerSchm.Type) && !_connectorDirections.ContainsKey(pinOwnerSchm.Id))
                _connectorDirections.Add(pinOwnerSchm.Id, dir);
            return dir;
        }
        #endregion
    }
}
