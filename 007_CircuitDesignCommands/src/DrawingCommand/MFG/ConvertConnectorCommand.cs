/*
 * Converts the selected connectors between two drawing forms, chosen by the figures' shared tag. A
 * table-form connector is expanded into its library main symbol with cavity pins, contact texts
 * and line end symbols, and a symbol-form connector is rebuilt as a table circuit.
 * ConvertConnector checks the selection and gathers each connector's parent, library id and
 * cavities into one Connector, with SetCavityInfos reading the cavities and contacts. It then
 * calls the builder that matches the tag. The builders only append actions; the deletion of the
 * old connectors is put in front of them, and the whole list is recorded together before the view
 * is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage;
using GuiLabs.Undo;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Report;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using System.Drawing;


namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class ConvertConnectorCommand : CircuitCommand
    {
        /// <summary>
        /// Selected figures are captured when the command is constructed, so later selection
        /// changes do not affect Run.
        /// </summary>
        private List<IFigure> _figs;
        /// <summary>
        /// Maps each kept connector figure's unique name to its parent schm id;
        /// CreateConnectorSymbol reads it to set the parent of the new connector schm.
        /// </summary>
        private Dictionary<string, string> _parentIds = new Dictionary<string, string>();

        public ConvertConnectorCommand(ICircuitDesign design)
            : base(design)
        {
            _figs = _design.Presentor.SelectionService.SelectionFigures.Values.ToList();
        }

        public override bool Run()
        {
            ConvertConnector();
            return true;
        }

        private void ConvertConnector()
        {
            // With nothing selected, no actions are made and the view is not redrawn.
            if (_figs.Count == 0) return;
            var actionMgr = _design.ActionManager;
            var actions = new List<AbstractAction>();

            // Every selected figure must carry the same tag as the first one; any difference ends
            // the command with no changes.
            var findTagDiff = _figs.FindIndex(f => _figs[0].Tag != f.Tag);
            if (findTagDiff != -1) return;
            var tag = _figs[0].Tag;
            // A null tag also ends it; otherwise the tag's string form picks the conversion
            // direction below.
            if (tag == null) return;
            var tagStr = tag.ToString();

            var conn = new Connector();
            // A figure is skipped when it has no schm, its schm has no parent id, the parent
            // cannot be found, or no EntityPack exists for its schm id.
            foreach (var fig in _figs)
            {
                var connSchm = FindQueries.Schm(_design, fig.UniqueName);
                if (connSchm == null)
                {
                    continue;
                }

                if (String.IsNullOrEmpty(connSchm.ParentId))
                {
                    continue;
                }

                var parentSchm = FindQueries.Schm(_design, connSchm.ParentId);
                if (parentSchm == null)
                {
                    continue;
                }

                // Only schms with children add cavity labels and contacts; a connector without
                // them is converted with no cavities.
                if (connSchm.ExistChilds)
                    SetCavityInfos(connSchm, conn);

                var connEnty = FindQueries.EntityById<EntityPack>(_design, connSchm.Id);
                if (connEnty == null)
                {
                    continue;
                }

                // ParentSchm and Location are overwritten on each pass; each figure's own parent
                // id is kept in _parentIds.
                conn.ParentSchm = parentSchm;
                _parentIds[fig.UniqueName] = parentSchm.Id;
                conn.Infos.Add(new KeyValuePair<string, IFigure>(connEnty.LibraryId, fig));
                conn.Location = new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY);
            }

            // If no figure passed the checks, nothing is converted or deleted.
            if (conn.Infos.Count == 0) return;

            //連接器展開變為隔板
            if (tagStr == "TableExpression")
            {
                CreateConnectorSymbol(actions, conn);
            }
            //隔板整理為連接器
            if (tagStr == "SymbolExpression")
            {
                CreateConnectorTable(actions, conn);
            }

            //刪除現在Table ID
            // Only the connectors left in Infos, the ones converted, are deleted; skipped ones
            // stay in the drawing.
            var deletor = new CircuitDesignPresentor.Delete.MfgDeletor(_design,
                conn.Infos.ToDictionary(i => i.Value.UniqueName, i => i.Value), null);


            // Deletion actions go to the front of the list so they are replayed before the new
            // entities and figures are created.
            actions.InsertRange(0, deletor.Delete());

            // Every action is recorded inside one transaction on the design's action manager, so
            // undo reverts the deletion and all created entities and figures together.
            using (var trans = Transaction.Create(actionMgr))
            {
                foreach (var act in actions)
                {
                    actionMgr.RecordAction(act);
                }
            }
            // The view is redrawn once, after all actions have been recorded.
            _design.Presentor.View.RenderAll();

        }

        //連接器展開到隔板
        private void CreateConnectorSymbol(List<AbstractAction> actions, Connector conn)
        {
            // Used further down to build the line end symbol of each contact from its lines'
            // figures and tags.
            var colorHelper = new CircuitDesignPresentor.Gui.Property.Generator.WireColorViewer(_design, Size.Empty);
            // Every new figure, from the symbol to the contact texts, goes on the MFG text layer.
            var layer = _design.GetLayer(MfgLayerCategory.MFG_TEXT);


            var selServ = _design.Presentor.SelectionService;
            var spec = new Dictionary<string, List<string>>();
            // The call fills spec with the main symbol ids of each distinct library id and returns
            // symbol containers keyed by those ids; only the first main id of a library is used.
            var schmSymbols =
                CircuitDesignPresentor.Helper.Library.DBCommand.GetMainSymbolFcMapByLibraryIds(conn.Infos.Select(i => i.Key).Distinct().ToList(),
                    SymbolViewType.MAIN, spec);
            // Connectors with no main symbol in the library are not converted, so they are kept.
            conn.Infos.RemoveAll(i => !spec.ContainsKey(i.Key) || spec[i.Key].Count == 0 || !schmSymbols.ContainsKey(spec[i.Key].First()));

            foreach (var info in conn.Infos)
            {
                var libId = info.Key;
                var connId = info.Value.UniqueName;
                var connFig = info.Value;
                // Connectors with no main symbol in the library were removed from Infos above.
                if (!spec.ContainsKey(libId)) continue;
                var libMainIds = spec[libId];
                if (libMainIds.Count == 0) continue;
                var libMainId = libMainIds.First();
                if (!schmSymbols.ContainsKey(libMainId)) continue;
                var symbol = schmSymbols[libMainId];
                var cavitys = CircuitDesignPresentor.Edit.EditHelper.GetCavityFs(_design, connId);
                var symbolFigs = new List<IFigure>(symbol.SaveFigures);
                var symbolFc=new BasicFigureContainer(){SaveFigures=symbolFigs};
                // The library symbol's non-text figures become one compound figure that is then
                // copied, while its text figures are kept aside so cavity pins can be matched by
                // text.
                var symbolAllFigs = symbolFc.DefaultFigures.Where(f => !(f is IText)).ToList();
                var symbolTextFigs = symbolFc.DefaultFigures.Where(f => f is IText).ToList();
                var symbolComp = new CompoundFigure(symbolAllFigs);
                var symbolNew = symbolComp.Copy();
                // Offset that centres the symbol copy on the old connector; a connector centre of
                // (100, 50) and a symbol centre of (10, 5) give (90, 45). The same offset moves
                // the pins, contact texts and line end symbols, so they keep their place relative
                // to the symbol.
                var symbolDp = new Vector2D(connFig.FitBox.CenterX - symbolNew.FitBox.CenterX, connFig.FitBox.CenterY - symbolNew.FitBox.CenterY);
                symbolNew.Tag = "SymbolExpression";
                symbolNew.Category = connFig.Category;
                // The symbol takes the connector's unique name and category, so the new figure
                // stands in for the old one, which the command deletes.
                symbolNew.UniqueName = connFig.UniqueName;
                symbolNew.Move(symbolDp);
                symbolNew.SetBoundBoxes();


                var whpa = FindQueries.EntityById<Whpa>(_design, connId);
                // The new connector schm keeps the old id, gets type -8000 and takes the parent
                // saved in _parentIds; the Whpa entity is built from the existing one with the
                // same type.
                var schmConn = new SchmConn(connFig.UniqueName) { Type = -8000 };
                schmConn.ParentId = _parentIds[connFig.UniqueName];
                Whpa wpa = new Whpa(whpa) { Type = -8000 };
                var symbolFig = symbolNew;
                actions.Add(new CircuitDesignPresentor.Action.CreateEntityAction(_design.CDocument.SchematicConnMgr, schmConn));
                actions.Add(new CircuitDesignPresentor.Action.CreateEntityAction(_design.CDocument.EntityMgr, wpa));
                actions.Add(new CreateFigureOnLayerAction(symbolFig, layer, selServ));

                var schmName = whpa.Name;
                // Creates the actions for the connector's Name text, placed from the symbol's fit
                // box and filled with the existing Whpa's name.
                var mfgHelper = new CircuitDesignPresentor.Create.Text.MFG.MFGTextCreator(_design, schmConn, symbolFig.FitBox, "Name", 0);
                actions.AddRange(mfgHelper.CreateActions(schmName, null));

                // Height of each contact text created below.
                var textHei = 2.5875;

                //加隔板插孔
                if (conn.Childs.ContainsKey(connFig.UniqueName))
                {
                    // Cavity labels gathered by SetCavityInfos are looked up by the connector
                    // figure's unique name.
                    var cavitys2 = conn.Childs[connFig.UniqueName];
                    foreach (var cavity in cavitys2)
                    {
                        var cavityName = cavity.UniqueName;
                        // Cavities are matched to symbol pin texts by text equality; a cavity
                        // whose text has no pin in the symbol is dropped with all its contacts.
                        // The pin text is copied, so connectors of one library part each get
                        // their own.
                        var cavitySymbol = symbolTextFigs.Find(t => (t as IText).Text == (cavity as IText).Text)?.Copy();
                        if (cavitySymbol == null) continue;

                        // Each cavity schm keeps the label's id, gets type -9999, hangs under the
                        // connector schm and is listed in its ChildIds with the cit_cavity_num tag
                        // that SetCavityInfos looks for.
                        var cavitySchm = new SchmConn() { Type = -9999 };
                        cavitySchm.ParentId = schmConn.Id;
                        cavitySchm.Id = cavityName;
                        cavitySymbol.UniqueName = cavityName;
                        cavitySymbol.Category = cavitySchm.Type;
                        cavitySymbol.Move(symbolDp);
                        cavitySymbol.SetBoundBoxes();

                        schmConn.ChildIds.Add(cavitySchm.Id, "cit_cavity_num");


                        //插孔下端點
                        var cavityId = cavitySchm.Id;
                        // Contacts were collected under the cavity schm id, which here equals the
                        // label's unique name set above.
                        if (conn.Contacts.ContainsKey(cavityId))
                        {
                            var contacts = conn.Contacts[cavityId];
                            foreach (var contactInfo in contacts)
                            {
                                // The contact schm keeps its old id and is linked under the
                                // cavity, and its entity is built from the stored WhpaContact.
                                var contactSchm = new SchmConn(contactInfo.Schm.Id);
                                cavitySchm.AddChildId(contactSchm);
                                var contactWhpa = new WhpaContact(contactInfo.Enty);
                                var textFig = contactInfo.Figure as IText;
                                if (textFig == null) continue;
                                if (String.IsNullOrEmpty(textFig.Text)) continue;
                                // The contact text is created at the origin in cyan with category
                                // -6000 and then moved by the symbol offset, so it lands where the
                                // symbol's origin point was moved to.
                                var textNew = new TextFigure(textFig.Text, new PointD(0, 0), textHei) { FillColor = Color.Cyan };
                                textNew.Category = -6000;
                                textNew.UniqueName = contactInfo.Figure.UniqueName;
                                textNew.Move(symbolDp);
                                textNew.SetBoundBoxes();

                                var lineInfos = new List<Pair<IFigure, string>>();
                                // Each line child becomes a schm of type -9997 under the contact,
                                // is registered with its tag and created at once, and its figure
                                // and tag are paired for the line end symbol.
                                foreach (var specInfo in contactInfo.SpecInfos)
                                {
                                    var lineSchm = new SchmConn(specInfo.Schm.Id);
                                    lineSchm.ParentId = contactSchm.Id;
                                    lineSchm.Type = -9997;
                                    contactSchm.ChildIds.Add(lineSchm.Id,specInfo.Tag);
                                    actions.Add(new CircuitDesignPresentor.Action.CreateEntityAction(_design.CDocument.SchematicConnMgr, lineSchm));
                                    lineInfos.Add(new Pair<IFigure, string>() { FirstItem = specInfo.Figure, SecondItem = specInfo.Tag });
                                }

                                //線終端點
                                var specSymbol = colorHelper.GetViewSymbol(lineInfos, symbolDp);
                                // When a line end symbol is built, the contact schm records its
                                // unique name under SpecSymbol in FollowSchms.
                                if (specSymbol != null)
                                {
                                    contactSchm.FollowSchms.Add("SpecSymbol", specSymbol.UniqueName);
                                    actions.Add(new CreateFigureOnLayerAction(specSymbol, layer, selServ));

                                }
                                actions.Add(new CircuitDesignPresentor.Action.CreateEntityAction(_design.CDocument.EntityMgr, contactWhpa));
                                actions.Add(new CircuitDesignPresentor.Action.CreateEntityAction(_design.CDocument.SchematicConnMgr, contactSchm));
                                actions.Add(new CreateFigureOnLayerAction(textNew, layer, selServ));
                            }
                        }

                        // The cavity schm and its pin figure are created after the actions of all
                        // of its contacts.
                        actions.Add(new CircuitDesignPresentor.Action.CreateEntityAction(_design.CDocument.SchematicConnMgr, cavitySchm));
                        actions.Add(new CreateFigureOnLayerAction(cavitySymbol, layer, selServ));
                    }
                }



            }
        }

        /// <summary>
        /// Reads the cavities of one connector schm from the drawing: child ids tagged
        /// cit_cavity_num are cavities, their label figures on the MFG text layer go into
        /// conn.Childs under the connector schm id, and each contact below a cavity goes into
        /// conn.Contacts under the cavity schm id.
        /// </summary>
        private void SetCavityInfos(SchmConn connSchm, Connector conn)
        {
            var layer = _design.GetLayer(MfgLayerCategory.MFG_TEXT);

            foreach (var wCon in connSchm.ChildIds)
            {
                var childSchmId = wCon.Key;
                var connType = wCon.Value;


                if (connType.Equals("cit_cavity_num"))
                {
                    var cavityLbl = layer.FindFigure(childSchmId) as TextFigure;
                    if (conn.Childs.ContainsKey(connSchm.Id))
                    {
                        conn.Childs[connSchm.Id].Add(cavityLbl);
                    }
                    else
                    {
                        conn.Childs.Add(connSchm.Id, new List<IFigure>() { cavityLbl });
                    }
                    var cavitySchm = FindQueries.Schm(_design, childSchmId);
                    foreach (var spcCon in cavitySchm.ChildIds.Keys)
                    {
                        var spcSchm = FindQueries.Schm(_design, spcCon);
                        var spcWhpa = FindQueries.EntityById<WhpaContact>(_design, spcCon);
                        var spcFig = layer.FindFigure(spcCon);
                        // A contact that lacks its schm, its WhpaContact or its figure on the
                        // layer is left out.
                        if (spcSchm == null || spcWhpa == null || spcFig == null) continue;
                        var contactinfo = new ContactInfo() { Schm = spcSchm, Enty = spcWhpa, Figure = spcFig };
                        contactinfo.ParentId = wCon.Key;
                        foreach (var lCon in  spcSchm.ChildIds.Keys)
                        {
                            // The value the contact stores for this child in ChildIds becomes the
                            // SpecInfo tag.
                            var lineId = spcSchm.ChildIds[lCon];
                            var lineSchm = FindQueries.Schm(_design, lCon);
                            var lineFig = layer.FindFigure(lCon);
                            // A line child with no figure of its own on the layer falls back to
                            // the contact's figure.
                            if (lineFig == null) lineFig = layer.FindFigure(spcSchm.Id);
                            var specInfo = new SpecInfo() { Schm = lineSchm, Figure = lineFig, Tag = lineId };
                            contactinfo.SpecInfos.Add(specInfo);
                        }

                        if (conn.Contacts.ContainsKey(cavitySchm.Id))
                            conn.Contacts[cavitySchm.Id].Add(contactinfo);
                        else
                            conn.Contacts.Add(cavitySchm.Id, new List<ContactInfo>() { contactinfo });
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds each kept connector as a table circuit; every manager gets conn.Location, the
        /// centre of the last figure kept in ConvertConnector, and CreateConnectorCircuit appends
        /// its actions to the shared list.
        /// </summary>
        private void CreateConnectorTable(List<AbstractAction> actions, Connector conn)
        {
            foreach (var pen in conn.Infos)
            {
                var connFig = pen.Value;
                var connId = pen.Value.UniqueName;
                var connManager = GetConnectorManager(connId, conn, connFig);
                connManager.Location = conn.Location;
                CircuitDesignPresentor.Create.CreationHelper.CreateConnectorCircuit(_design, connManager, actions);
            }
        }

        //過渡Connector Manager
        private ConnectorManager GetConnectorManager(string connectorId, Connector conn, IFigure connFig)
        {
            // Fills a ConnectorManager from the drawing: the connector entity and figure, its
            // parent schm as the node, and, for each cavity text, a list of wire data built from
            // the contacts under that cavity.
            var cavitys = CircuitDesignPresentor.Edit.EditHelper.GetCavityFs(_design, connectorId);
            var connSchm = FindQueries.Schm(_design, connectorId);
            var connWhpa = FindQueries.EntityById<Whpa>(_design, connectorId);
            var parentSchm = FindQueries.Schm(_design, connSchm.ParentId);
            var connManager = new ConnectorManager();

            connManager.ConnectorId = connectorId;
            connManager.ConnectorM = connWhpa;
            connManager.ConnectorFig = connFig;
            connManager.NodeSchm = parentSchm;

            foreach (var textFig in cavitys)
            {
                var figId = textFig.UniqueName;
                var cavitySchm = FindQueries.Schm(_design, figId);

                var cavityText = textFig as IText;
                if (cavityText == null) continue;
                var cavityName = cavityText.Text;
                // Cavities are grouped by their text, so two labels both reading 1 share one list
                // holding the wires of both; cavity figures that are not text are skipped.
                if (!connManager.Cavities.ContainsKey(cavityName))
                    connManager.Cavities.Add(cavityName, new List<WireData>());
                var dataList = connManager.Cavities[cavityName];

                foreach (var wId in cavitySchm.ChildIds.Keys)
                {
                    var spcdSchm = FindQueries.Schm(_design, wId);
                    var spcWhpa = FindQueries.EntityById<WhpaContact>(_design, wId);
                    // Each contact's WhpaContact fields fill one WireData row, in the order the
                    // cavity schm lists its children.
                    var data = new WireData()
                    {
                        WIRE = spcWhpa.Name,
                        COL = spcWhpa.Color,
                        MAT = spcWhpa.Material,
                        SQUA = spcWhpa.Csa,
                        APPCODE = spcWhpa.OptionExpression
                    };

                    dataList.Add(data);
                }
            }
            return connManager;
        }
    }
}
