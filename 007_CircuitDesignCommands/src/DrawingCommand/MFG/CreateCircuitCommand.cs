/*
 * Creates the circuits of the single selected manufacturing connector and records every resulting
 * change as one undoable step. With isAuto set, Run loads the project's wire list, collects the
 * wires touching the connector through GetWireData, and groups them per cavity text through
 * SetCavityInfo. It then deletes the selection and rebuilds the circuits from that grouping.
 * Otherwise Run shows a dialog over the connector's wire input rows; SetWireContacts turns edited
 * rows into actions, and UpdateWireContactsOnOtherConnectors forwards spec changes to the matching
 * contacts on other connectors. Both branches first collect AbstractActions in a list and only
 * then record them inside one Transaction on the design's ActionManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using GuiLabs.Undo;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Kernel;
// using ZenbeNex.Parameters; (no file declares this namespace)

using CommPackage;
using NetDataPkg;

using LocalizationPackage;
using Localization;
using AccessConfigService;
// using Lemonade.CollectionHelper; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Action; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Misc;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Delete;
// using CircuitDesignPresentor.Drawing.MFG; (no file declares this namespace)
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Utility; (no file declares this namespace)

using CircuitDesignPresentor.Gui.MFG.Component;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    /// <summary>
    /// Creates the circuits of the selected manufacturing connector, either imported
    /// from the project's wire list or entered in a dialog, and records the
    /// modifications as one undoable transaction.
    /// </summary>
    public class CreateCircuitCommand : CircuitCommand
    {
        #region Variables
        /// <summary>
        /// Chooses the branch of Run: true imports from the wire list, false opens the dialog.
        /// </summary>
        private bool _isAuto;
        /// <summary>
        /// Fetched once in the constructor. GetConnectorCavityInfo scans _lyr, and SetCavityInfo
        /// looks up the connector figure in _otherLyr.
        /// </summary>
        private ILayer _lyr, _annoLyr, _otherLyr;
        /// <summary>
        /// Holds the unique names of connector figures already turned into ConnectorInfo. Because
        /// it lives as long as the command, repeated GetConnectorCavityInfo calls skip connectors
        /// that an earlier call returned.
        /// </summary>
        private IDictionary<string, string> _dupConns;
        /// <summary>
        /// Stays null when the design has no project or the lookup finds nothing, and Run then
        /// returns false before changing anything.
        /// </summary>
        private ProjectDB _project;
        /// <summary>
        /// Assigned only in the auto branch of Run. GetWireData and GetConnectorCavityInfo read its
        /// Entities, so they can only run after that assignment.
        /// </summary>
        private EntityManager _wireMgr;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="design">The design on which this command will be executed.</param>
        public CreateCircuitCommand(ICircuitDesign design, bool isAuto = false) : base(design)
        {
            _isAuto = isAuto;
            _lyr = design.GetLayer(CircuitDesignPackage.MfgLayerCategory.Mfg);
            _annoLyr = design.GetLayer(MfgLayerCategory.MfgAnnotation);
            _otherLyr = design.GetLayer(MfgLayerCategory.Mfg);
            if (_design.Project != null)
                _project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.DB_PROJECT, _design.Project.Id, AccessConfiguration.ActiveModule);
            _dupConns = new Dictionary<string, string>();
        }
        #endregion

        #region Method
        public override bool Run()
        {
            if (_project == null) return false;
            List<IFigure> figs;
            //
            // Import from Wire Calculate
            if (_isAuto)
            {
                // The wire list manager is found through the project's WireListMgrId under the
                // active module. If it is missing, Run reports the failure and stops.
                _wireMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.DB_ENTITY, _project.WireListMgrId, AccessConfiguration.ActiveModule);
                if (_wireMgr == null)
                {
                    _design.App.AppendOutputTxt(MenuStrings.MFG_FAILED);
                    return false;
                }

                // Auto mode works on exactly one selected figure. With zero or several figures
                // selected, Run returns false and writes no message.
                figs = _design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
                if (figs == null) return false;
                if (figs.Count != 1) return false;

                // Comes back empty when the figure is no connector entity or no wire touches it.
                // GetWireData has then already written the message.
                List<WireData> wds = GetWireData(figs[0].UniqueName);
                if (wds.Count == 0) return false;

                List<AbstractAction> actions = new List<AbstractAction>();

                // The cavity grouping is read from the connector's current cavity texts and
                // schematic before the deletion actions are created.
                ConnectorManager mgr = SetCavityInfo(figs[0].UniqueName, wds);

                // The deletor receives the whole selection, and its actions go first in the list.
                // CreationHelper then appends the circuit creation actions to the same list.
                MfgDeletor deletor = new MfgDeletor(_design, _design.Presentor.SelectionService.SelectionFigures,null);
                actions.AddRange(deletor.Delete());
                CreationHelper.CreateConnectorCircuit(_design, mgr, actions);

                // Everything recorded while the transaction is open is closed as one step when the
                // using block disposes it, so a single undo reverts both the deletion and the
                // creation.
                using (Transaction t = Transaction.Create(_design.ActionManager))
                {
                    ActionManager manager = _design.ActionManager;
                    foreach (AbstractAction action in actions)
                    {
                        manager.RecordAction(action);
                    }
                }
                _design.Presentor.View.RenderAll(true);
            }
            else
            {
                figs = _design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
                if (figs == null) return false;
                if (figs.Count != 1) return false;

                if (!EditHelper.IsMfgConnectorType(figs[0].Category))
                {
                    _design.App.AppendOutputTxt(MenuStrings.MFG_ONLY_CONNECTOR);
                    return false;
                }
                else
                {
                    string id = figs[0].UniqueName;
                    // These are the connector's current rows. SetWireContacts pairs them with the
                    // dialog's WireInputDatum by position, so the dialog list needs the same order
                    // and at least as many entries.
                    List<WireInputData> wids = EditHelper.GetWireInputDatum(_design, id);
                    List<string> options = EditHelper.Options(_design, Apps.Cdraw.ToString());
                    // Keyed by wire name: UpdateWireContactsOnOtherConnectors looks up each edited
                    // row's Name in this map.
                    Dictionary<string, List<WhpaContact>> specToContacts = EditHelper.Contacts(_design);
                    int cat = figs[0].Category;

                    FrmAddBunchCircuit frm = new FrmAddBunchCircuit(wids, options, specToContacts, cat);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Dictionary<string, string> specToWireIds = frm.SpecToWireIds;
                        List<WireInputData> orgWis = frm.WireInputDatum;
                        List<AbstractAction> actions = new List<AbstractAction>();
                        // A null filter lets every changed row of the edited connector be
                        // processed.
                        SetWireContacts(actions, wids, orgWis, specToWireIds, null);

                        // Maps each other connector's id to the ids of its contacts that need the
                        // edited wire spec.
                        Dictionary<string, List<string>> forwardMaps = 
                            UpdateWireContactsOnOtherConnectors(orgWis, specToContacts);

                        foreach (KeyValuePair<string, List<string>> kvp in forwardMaps)
                        {
                            string fcnrId = kvp.Key;
                            // The edited connector was already handled above, so an entry for it
                            // is skipped.
                            if (id.Equals(fcnrId)) continue;
                            List<string> tcids = kvp.Value;

                            List<WireInputData> fwis = EditHelper.GetWireInputDatum(_design, fcnrId);
                            Dictionary<string, WireInputData> orgByWireIds = EditHelper.ToWidsByWireName(orgWis);
                            // Maps each contact id to itself. The map feeds CopyWids and also
                            // serves as the filter in SetWireContacts, so only rows whose WireId
                            // is one of these contacts are updated.
                            Dictionary<string, string> tosByFroms = tcids.ToDictionary(w=>w);
                            List<WireInputData> chgWis = EditHelper.CopyWids(fwis, orgByWireIds, tosByFroms);
                            SetWireContacts(actions, fwis, chgWis, specToWireIds, tosByFroms);
                        }
                        // Added after every entity change so that the tree refresh is recorded
                        // last.
                        actions.Add(new UpdateTreeAction(_design, true, false, false));
                        using (Transaction t = Transaction.Create(_design.ActionManager))
                        {
                            ActionManager manager = _design.ActionManager;
                            foreach (AbstractAction action in actions)
                            {
                                manager.RecordAction(action);
                            }
                        }
                        _design.Presentor.View.RenderAll(true);
                    }
                }
            }       
            return true;
        }

        /// <summary>
        /// Builds one WireData per wire end at the connector, matched by connector name. For a
        /// from-end the copy keeps PIN_ID1, and for a to-end PIN_ID1 receives the wire's PIN_ID2.
        /// So PIN_ID1 always holds the connector-side pin. Example: a wire from X pin 3 to X pin 5
        /// yields two copies for X, with pins 3 and 5.
        /// </summary>
        private List<WireData> GetWireData(string connectorId)
        {
            List<WireData> wds = new List<WireData>();
            EntityPack conn = FindQueries.EntityById<EntityPack>(_design, connectorId);
            // A selected figure that is no connector is reported as in the dialog branch.
            if (conn == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.MFG_ONLY_CONNECTOR);
                return wds;
            }
            foreach (ICircuitEntity ce in _wireMgr.Entities.Values)
            {
                WireData wd = ce as WireData;
                if (conn.Name != wd.FROM_CONNECTOR && conn.Name != wd.TO_CONNECTOR) continue;

                if (conn.Name == wd.FROM_CONNECTOR)
                {
                    WireData temp = new WireData();
                    temp.MAT = wd.MAT;
                    temp.WIRE = wd.WIRE;
                    temp.SQUA = wd.SQUA;
                    temp.COL = wd.COL;
                    temp.APPCODE = wd.APPCODE;
                    temp.PIN_ID1 = wd.PIN_ID1;
                    wds.Add(temp);
                }

                if (conn.Name == wd.TO_CONNECTOR)
                {
                    WireData temp = new WireData();
                    temp.MAT = wd.MAT;
                    temp.WIRE = wd.WIRE;
                    temp.SQUA = wd.SQUA;
                    temp.COL = wd.COL;
                    temp.APPCODE = wd.APPCODE;
                    temp.PIN_ID1 = wd.PIN_ID2;
                    wds.Add(temp);
                }
            }

            // The no-data message is written here, so callers only check for an empty list.
            if (wds.Count == 0)
            {
                string msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NODATA);
                _design.App.AppendOutputTxt(msg);
            }
            return wds;
        }

        /// <summary>
        /// Groups the wires under the text of each cavity label figure, matching the label text
        /// against PIN_ID1. A cavity with no wire gets a single null entry, so every label still
        /// has a key. Example: labels 1 and 2, two wires on pin 1: Cavities[1] holds both wires and
        /// Cavities[2] holds [null]. Two labels with the same text share one key and append to it
        /// twice.
        /// </summary>
        private ConnectorManager SetCavityInfo(string connectorId, List<WireData> wds)
        {
            List<TextFigure> txts = EditHelper.GetCavityFs(_design, connectorId);
            SchmConn conn = FindQueries.Schm(_design, connectorId);
            ConnectorManager result = new ConnectorManager();
            result.ConnectorId = connectorId;
            // The node schematic is the parent of the connector's own schematic.
            result.NodeSchm = FindQueries.Schm(_design, conn.ParentId);
            result.ConnectorM = FindQueries.EntityById<Whpa>(_design, connectorId);
            result.ConnectorFig = _otherLyr.FindFigure(connectorId);
            foreach (TextFigure txt in txts)
            {
                if (txt == null) continue;
                string cavityId = txt.Text;
                if (!result.Cavities.ContainsKey(cavityId))
                    result.Cavities.Add(cavityId, new List<WireData>());

                List<WireData> selected = wds.FindAll(w => w.PIN_ID1 == txt.Text);
                List<WireData> list = result.Cavities[cavityId];
                if (selected.Count == 0)
                {
                    list.Add(null);
                    continue;
                }
                foreach (var value in selected)
                    list.Add(value);
            }
            return result;
        }

        private List<WireInputData> CopyWids(List<WireInputData> wis)
        {
            List<WireInputData> result = new List<WireInputData>();
            foreach (WireInputData wi in wis)
            {
                WireInputData value = new WireInputData(wi);
                result.Add(value);
            }
            return result;
        }

        /// <summary>
        /// For each edited row whose name has contacts, one contact is picked: the only one, or
        /// else the first whose schematic parent differs from the row's CavityId. If that contact's
        /// material, cross-section and color, joined into one string, differ from the row's, the
        /// contact's id is grouped under its connector.
        /// </summary>
        private Dictionary<string, List<string>> UpdateWireContactsOnOtherConnectors(
            List<WireInputData> cwis, 
            Dictionary<string, List<WhpaContact>> wcts)
        {
            Dictionary<string, List<string>> forwardMaps = new Dictionary<string, List<string>>();
            StringBuilder sb = new StringBuilder();
            foreach (var cwi in cwis)
            {
                string wn = cwi.Name;
                if (String.IsNullOrEmpty(wn) || !wcts.ContainsKey(wn)) continue;

                if (wcts[wn].Count == 0) 
                    continue;

                WhpaContact wc = null;
                // With a single contact there is no cavity comparison, so it is taken even when it
                // sits in the edited cavity.
                if (wcts[wn].Count == 1) 
                    wc = wcts[wn][0];
                else
                {
                    foreach (WhpaContact wct in wcts[wn])
                    {
                        SchmConn sch = FindQueries.Schm(_design, wct.Id);
                        string tcid = sch.ParentId;
                        if (!cwi.CavityId.Equals(tcid))
                        {
                            wc = wct;
                            break;
                        }
                    }
                }

                // Every contact of this wire sits in the edited cavity, so there is nothing to
                // forward.
                if (wc == null) continue;

                sb.Clear();
                sb.Append(cwi.Material);
                sb.Append(cwi.Csa);
                sb.Append(cwi.Color);
                string t1 = sb.ToString();
                sb.Clear();
                sb.Append(wc.Material);
                sb.Append(wc.Csa);
                sb.Append(wc.Color);
                string t2 = sb.ToString();
                if (t1.Equals(t2)) continue;

                // Climbs two levels, from contact to cavity to connector, to get the id of the
                // connector that owns the contact.
                SchmConn schm = FindQueries.Schm(_design, wc.Id);
                SchmConn psch = FindQueries.Schm(_design, schm.ParentId);
                string tcd = psch.ParentId;
                if (String.IsNullOrEmpty(tcd))continue;

                if (!forwardMaps.ContainsKey(tcd)) 
                    forwardMaps.Add(tcd, new List<string>());
                forwardMaps[tcd].Add(wc.Id);
            }
            return forwardMaps;
        }

        /// <summary>
        /// Compares each changed row with the row at the same index in orgWis and adds actions only
        /// for real differences. CreationHelper.GetCUD derives the kind of change from the old and
        /// new names. SetWireName edits a copy of the cavity schematic, which is recorded as an
        /// update from the old one, and then spec text elements are added under the wire.
        /// </summary>
        private void SetWireContacts(List<AbstractAction> actions, 
            List<WireInputData> orgWis, 
            List<WireInputData> chgWis, 
            Dictionary<string, string> specToWireIds,
            Dictionary<string, string> uptContactIds)
        {
            ISelectionService ss = _design.Presentor.SelectionService;
            Color color = _design.Presentor.View.SurfaceColor;
            IViewHandler vh = _design.Presentor.View.ViewHandler;
            // A zero offset is passed to every helper, so no created element is shifted.
            Vector2D vec = new Vector2D(0, 0);
            int count = chgWis.Count;
            for (int index = 0; index < count; ++index)
            {
                WireInputData org = orgWis[index];
                WireInputData chg = chgWis[index];
                // When a filter is given, only rows whose WireId is one of its keys are touched.
                if (uptContactIds != null && !uptContactIds.ContainsKey(chg.WireId)) continue;
                // A row that had no name and still has none has no wire to create, rename or
                // delete.
                if (String.IsNullOrEmpty(org.Name) && String.IsNullOrEmpty(chg.Name))
                    continue;
                if (org.Equals(chg)) continue;
                var cud = CreationHelper.GetCUD(org.Name, chg.Name);

                SchmConn cosch = FindQueries.Schm(_design, chg.CavityId);
                // The copy receives the edits, so cosch stays the old value of the
                // UpdateEntityAction.
                SchmConn csch = new SchmConn(cosch);  
                double textHeight = EditHelper.GetWireSpecElementTxtHeight(_design, cosch);

                SchmConn wiresch = CreationHelper.SetWireName(_design, cud, csch, chg, textHeight, specToWireIds, actions, vec);
                // When no wire schematic comes back, the row gets no entity update and no spec
                // texts.
                if (wiresch == null) continue;
                actions.Add(
                    new UpdateEntityAction(
                        _design.CDocument.SchematicConnMgr,
                        cosch,      //Old value.
                        csch));     //New value.


                SchmConn csch2 = FindQueries.Schm(_design, chg.WireId);
                CreationHelper.AddWireSpecElement(_design,
                    cosch, wiresch,
                    chg.Material, "cit_wire_mat",
                    textHeight, 2, System.Drawing.Color.Cyan, actions, vec);

                CreationHelper.AddWireSpecElement(_design,
                    cosch, wiresch,
                    chg.Csa, "cit_wire_csa",
                    textHeight, 2, System.Drawing.Color.Cyan, actions, vec);

                CreationHelper.AddWireSpecElement(_design, 
                    cosch, wiresch,
                    chg.Color, "cit_wire_color",
                    textHeight, 2, System.Drawing.Color.Cyan, actions, vec);

                CreationHelper.AddWireSpecElement(_design,
                    cosch, wiresch,
                    chg.OptionExpression, "cit_optexp",
                    textHeight, 2, System.Drawing.Color.FromArgb(255, 255, 128), actions, vec);
                // An adjust length of 0 adds no length text, while the material, cross-section,
                // color and option texts are always requested.
                if (chg.AdjLen != 0)
                {
                    CreationHelper.AddWireSpecElement(_design,
                        cosch, wiresch,
                        chg.AdjLen.ToString(), "cit_wire_adj_len",
                        textHeight, 2, System.Drawing.Color.FromArgb(146, 208, 80), actions, vec);
                }
            }
        }

        /// <summary>
        /// Gets the ID of figure by tag name such as cit_wire_delta for schematic connectivity sch.
        /// </summary>
        /// <param name="parentSchm">A schematic connectivity</param>
        /// <param name="tag">The element tag.</param>
        /// <returns>Figure ID.</returns>
        private string GetElementId(SchmConn parentSchm, string tag)
        {
            // Returns the id of the first child whose tag equals the given tag. If there is no
            // parent or no match, it returns a newly generated id.
            if (parentSchm == null) return Generator.NewId();
            foreach (var item in parentSchm.ChildIds)
            {
                string key = item.Key;         //Element ID.
                string value = item.Value;     //Element tag.
                if (tag.Equals(value)) return key;
            }
            return Generator.NewId();
        }

        /// <summary>
        /// Set the wires in the cavity once select a connector or double click a connector.
        /// </summary>
        /// <param name="cis">Connector information.</param>
        private void SetWireInCavity( List<ConnectorInfo> cis, string wireSpec = "")
        {
        
        }

        /// <summary>
        /// Gets the selected connector and the cavities of it, gets all of them and 
        /// stores them into ConnectorInfo.
        /// </summary>
        /// <returns>A list of ConnectorInfo objects</returns>
        private List<ConnectorInfo> GetConnectorCavityInfo()
        {
            // Builds one ConnectorInfo per connector figure of _lyr that has a WhpaNodeAttachment
            // entity and has not been taken before. Its CavityMap is keyed by the unique name of a
            // cavity label and gathers the wire list wires that start at the connector (PIN_ID1,
            // From) or end there (PIN_ID2, To).
            List<ConnectorInfo> cis = new List<ConnectorInfo>();
            var d1 = _design.CDocument.EntityMgr.Entities;
            var vs = _wireMgr.Entities.Values;

            foreach (IFigure fig in _lyr.Figures)         //connector database.
            {
                if (fig.Category != -8000) continue;
                if (!d1.ContainsKey(fig.UniqueName)) continue;
                if (_dupConns.ContainsKey(fig.UniqueName)) continue;
                SchmConn csch = FindQueries.Schm(_design, fig.UniqueName);
                var connEnt = d1[fig.UniqueName] as WhpaNodeAttachment;
                if (connEnt == null) continue;

                CompoundFigure cfig = fig as CompoundFigure;
                // The connector's text children are its cavity labels, and wire pins are matched
                // against their text.
                List<IFigure> fs = cfig.Figures.Where(f => f is TextFigure).ToList();
                ConnectorInfo ci = new ConnectorInfo
                {
                    Name = connEnt.Name,
                    ConnFig = fig,
                    ConnSchm = csch,
                    ConnEnt = connEnt
                };

                //Select all wire objects in CIR database, by name is start connector name.
                var start = vs.Where(w => (w as WireData).FROM_CONNECTOR == connEnt.Name);
                if (start != null)
                {
                    foreach (var fvalue in start)
                    {
                        WireData wd = fvalue as WireData;
                        if (wd == null) continue;

                        CavityInfo cavity = new CavityInfo();
                        cavity.CavityFig = fs.Find(t => (t as TextFigure).Text == wd.PIN_ID1);
                        cavity.Pin = wd.PIN_ID1;
                        cavity.Wire = wd.WIRE;
                        cavity.WireType = WirePositionType.From;
                        // A wire whose pin has no matching label on this connector is dropped.
                        if (cavity.CavityFig == null) continue;

                        if (ci.CavityMap.ContainsKey(cavity.CavityFig.UniqueName))
                            ci.CavityMap[cavity.CavityFig.UniqueName].Add(cavity);
                        else
                        {
                            ci.CavityMap.Add(cavity.CavityFig.UniqueName, new List<CavityInfo>());
                            ci.CavityMap[cavity.CavityFig.UniqueName].Add(cavity);
                        }
                    }
                }

                //Select all wire objects in CIR database, by name is terminal connector name.
                var end = vs.Where(w => (w as WireData).TO_CONNECTOR == connEnt.Name);
                if (end != null)
                {
                    foreach (var fvalue in end)
                    {
                        WireData wd = fvalue as WireData;
                        if (wd == null) continue;

                        CavityInfo cavity = new CavityInfo();
                        cavity.CavityFig = fs.Find(t => (t as TextFigure).Text == wd.PIN_ID2);
                        cavity.Pin = wd.PIN_ID2;
                        cavity.Wire = wd.WIRE;
                        cavity.WireType = WirePositionType.To;
                        if (cavity.CavityFig == null) continue;

                        if (ci.CavityMap.ContainsKey(cavity.CavityFig.UniqueName))
                            ci.CavityMap[cavity.CavityFig.UniqueName].Add(cavity);
                        else
                        {
                            ci.CavityMap.Add(cavity.CavityFig.UniqueName, new List<CavityInfo>());
                            ci.CavityMap[cavity.CavityFig.UniqueName].Add(cavity);
                        }
                    }
                }
                cis.Add(ci);
                // Marks the connector as taken so that a later call skips it.
                _dupConns.Add(fig.UniqueName, fig.UniqueName);
            }
            return cis;
        }
        #endregion
    }
}
