/*
 * Builds connector circuits from a design's wire list and records them as one undoable step. The
 * constructor resolves the project and its harness codes. Run loads the design record and fetches
 * or creates its wire-list manager. GetConnectorInfo then groups the wires by the library id of
 * each end's connector, and CreationHelper turns each group into drawing actions. Those actions
 * are recorded together in a single transaction. Run returns false whenever the project, design,
 * manager or grouped connectors are missing or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Helper; (no file declares this namespace)
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
// using CircuitDesignPresentor.Core; (no file declares this namespace)
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Network;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using NetDataPkg;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class CreateTestCommand : CircuitCommand
    {
        private ILayer _lyr;
        private ILayer _annoLyr;
        private ProjectDB _project;
        /// <summary>
        /// Harness codes of the project, matched by Description against each wire's HARN. Stays
        /// null when the design has no project or the project is not found; in both cases Run stops
        /// before reading it.
        /// </summary>
        private List<CircuitDesignPackage.Foundation.HarnessCode> _hncs;

        public CreateTestCommand(ICircuitDesign design) : base(design)
        {
            _lyr = AppHelper.GetLayer(_design, MfgLayerCategory.IntegratedWire);
            _annoLyr = AppHelper.GetLayer(_design, MfgLayerCategory.WhpAnnotation);

            if (_design.Project != null)
            {
                _project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.DESIGN, _design.Project.Id,
                    AccessConfigService.AccessConfiguration.ActiveModule);

                if (_project == null)
                    return;

                var hnms = NetObjGetter.FindOneDocument<EntityManager>(Tables.ENTITYMANAGER,
                    _project.HarnessCodeMgrId, AccessConfigService.AccessConfiguration.ActiveModule);

                // A missing harness code manager gives an empty list, so later lookups find no
                // harness and leave the connector's HarnessCode unset instead of failing.
                _hncs = hnms != null
                    ? hnms.Convert<CircuitDesignPackage.Foundation.HarnessCode>()
                    : new List<CircuitDesignPackage.Foundation.HarnessCode>();

            }
        }

        public override bool Run()
        {
            if (_project == null)
                return false;

            var design = NetObjGetter.FindOneDocument<DesignDB>(Tables.DESIGN, _design.Id,
                AccessConfigService.AccessConfiguration.ActiveModule);
            if (design == null)
                return false;

            // WireManager may return a new, empty manager; then no connectors are grouped and Run
            // ends at the empty-count check below.
            var mgr = WireManager(design);

            // Null only when the manager is missing and the design update sent by WireManager is
            // not accepted.
            if (mgr == null)
            {
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.failDesign);
                return false;
            }

            var connInfo = GetConnectorInfo(mgr);

            if (connInfo == null)
                return false;

            if (connInfo.Count == 0)
                return false;

            var actions = new List<AbstractAction>();
            // Passed by reference to every CreationHelper call, so each connector's call sees the
            // value left by the previous one.
            double maxDia = 0;
            foreach (var kv in connInfo)
            {
                CreationHelper.CreateConnectorCircuit(_design, kv.Value, actions, ref maxDia);
            }

            var actionManager = _design.ActionManager;

            // The actions are recorded inside one transaction so they are committed together as a
            // single unit when the transaction is disposed.
            using (var transation = Transaction.Create(actionManager))
            {
                foreach (var act in actions)
                {
                    actionManager.RecordAction(act);
                }
            }

            return true;
        }

        /// <summary>
        /// Groups wires into connectors keyed by library id. Each wire adds its from end to the
        /// entry for FROM_CONN_LIBID and its to end to the entry for TO_CONN_LIBID, creating an
        /// entry the first time a library id appears. For example, a wire from X (library L1) pin 1
        /// to Y (library L2) pin 3 creates entries L1 and L2 with cavities 1 and 3. A second wire
        /// from X pin 2 then adds cavity 2 to L1. Connectors sharing a library id share one entry,
        /// named after the first wire seen.
        /// </summary>
        private Dictionary<string, ConnectorManager> GetConnectorInfo(EntityManager wm)
        {
            var connInfo = new Dictionary<string, ConnectorManager>();
            var id = 1;

            foreach (var entity in wm.Entities.Values)
            {
                ConnectorManager info;

                var we = entity as WireData;
                // The clone copies the properties shared by both ends; each end's connector, pin
                // and terminal fields are filled in the branches below.
                var clone = new WireData()
                {
                    HARN = we.HARN,
                    WIRE = we.WIRE,
                    SQUA = we.SQUA,
                    COL = we.COL,
                    MAT = we.MAT,
                    APPCODE = we.APPCODE
                };

                // First harness code whose Description equals the wire's HARN, or null when none
                // does.
                var harn = _hncs.Find(h => h.Description == we.HARN);

                List<Pair<double, string>> col = CreationHelper.CavitySpecCols(4.5);

                //from connector
                if (connInfo.ContainsKey(we.FROM_CONN_LIBID))
                {
                    clone.FROM_CONNECTOR = we.FROM_CONNECTOR;
                    clone.PIN_ID1 = we.PIN_ID1;
                    clone.T1 = we.T1;

                    info = connInfo[we.FROM_CONN_LIBID];

                    if (!info.Cavities.ContainsKey(we.PIN_ID1))
                    {
                        info.Cavities.Add(we.PIN_ID1, new List<WireData>());
                        info.Cavities[clone.PIN_ID1].Add(clone);
                    }
                }
                else
                {
                    clone.FROM_CONNECTOR = we.FROM_CONNECTOR;
                    clone.PIN_ID1 = we.PIN_ID1;
                    clone.T1 = we.T1;

                    info = new ConnectorManager();
                    // ConnectorManager holds a Whpa; the older copy gave the connector an order
                    // number (id) here, which Whpa has no member for and nothing reads.
                    info.ConnectorM = new Whpa();
                    // A new connector takes its name, option expression and harness code from the
                    // wire that first mentions this library id.
                    info.ConnectorM.Name = we.FROM_CONNECTOR;
                    info.ConnectorM.OptionExpression = we.APPCODE;
                    info.ConnectorM.LibraryId = we.FROM_CONN_LIBID;
                    info.ConnectorM.Type = (int) EntityType.WHP_CONNECTOR;
                    if (harn != null)
                        info.ConnectorM.HarnessCode = harn.Name;

                    connInfo.Add(we.FROM_CONN_LIBID, info);

                    // A newly created entry has no cavities yet, so the wire's pin always becomes
                    // its first cavity.
                    if (!info.Cavities.ContainsKey(we.PIN_ID1))
                    {
                        info.Cavities.Add(we.PIN_ID1, new List<WireData>());
                        info.Cavities[we.PIN_ID1].Add(clone);
                    }

                    id++;
                }


                //to connector
                if (connInfo.ContainsKey(we.TO_CONN_LIBID))
                {
                    clone.TO_CONNECTOR = we.TO_CONNECTOR;
                    clone.PIN_ID2 = we.PIN_ID2;
                    clone.T2 = we.T2;

                    info = connInfo[we.TO_CONN_LIBID];

                    if (!info.Cavities.ContainsKey(we.PIN_ID2))
                    {
                        info.Cavities.Add(we.PIN_ID2, new List<WireData>());
                        info.Cavities[clone.PIN_ID2].Add(clone);
                    }
                }
                else
                {
                    clone.TO_CONNECTOR = we.TO_CONNECTOR;
                    clone.PIN_ID2 = we.PIN_ID2;
                    clone.T2 = we.T2;

                    info = new ConnectorManager();
                    // ConnectorManager holds a Whpa; the older copy gave the connector an order
                    // number (id) here, which Whpa has no member for and nothing reads.
                    info.ConnectorM = new Whpa();
                    info.ConnectorM.Name = we.TO_CONNECTOR;
                    info.ConnectorM.OptionExpression = we.APPCODE;
                    info.ConnectorM.LibraryId = we.TO_CONN_LIBID;
                    info.ConnectorM.Type = (int) EntityType.WHP_CONNECTOR;
                    if (harn != null)
                        info.ConnectorM.HarnessCode = harn.Name;

                    connInfo.Add(we.TO_CONN_LIBID, info);

                    if (!info.Cavities.ContainsKey(we.PIN_ID2))
                    {
                        info.Cavities.Add(we.PIN_ID2, new List<WireData>());
                        info.Cavities[we.PIN_ID2].Add(clone);
                    }

                    id++;
                }
            }

            return connInfo;
        }

        /// <summary>
        /// Loads the wire-list manager named by the design's WireListMgrId. When it does not exist,
        /// the design record is sent as an update; if the reply is accepted, an empty manager with
        /// that id is returned instead.
        /// </summary>
        private EntityManager WireManager(DesignDB diagram)
        {
            var id = diagram.WireListMgrId;

            var mgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.ENTITYMANAGER, id,
                AccessConfigService.AccessConfiguration.ActiveModule);

            if (mgr == null)
            {
                var uis = new List<NetUpdateInfo>();
                uis.Add(new NetUpdateInfo(diagram, Tables.DESIGN));
                var message = NetObjUtil.Send(true, null, uis, null);
                if (NetObjBool.ProperMsg(message))
                    mgr = new EntityManager { Id = id };
            }

            return mgr;
        }
    }
}
