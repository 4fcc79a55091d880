/*
 * Builds a drawing for one part number: it copies the source design, then removes or redraws the
 * figures that the part's option rules exclude. Each check adds figures to the shared _delFs map
 * keyed by unique name, and DeleteFigures turns that map into recorded delete actions and clears
 * it, so checks and deletions alternate in the order GetCircuitDesign uses. Layout segments whose
 * bundle options fail go first. Connectors with their tables and symbols, and other tube-layer
 * entities, come next, followed by layout segments that carry none of the part's wires. Finally,
 * tube figures are replaced by new tube entities whose spec is recomputed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using ZenbeNex;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper.MFG;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Helper.Report
{
    public class PartDrawingCreator
    {
        #region // field
        /// <summary>
        /// This is the source design; every part copy is made from it and never from an earlier
        /// copy, so parts do not affect each other.
        /// </summary>
        CircuitDesignPackage.Document.ICircuitDesign _design;

        /// <summary>
        /// Holds the figures queued for deletion, keyed by UniqueName so that a figure found by
        /// several checks is queued once; each DeleteFigures call empties it.
        /// </summary>
        Dictionary<string, IFigure> _delFs;
        #endregion

        #region // constructor
        public PartDrawingCreator(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            _design = design;

            _delFs = new Dictionary<string, IFigure>();
        }
        #endregion

        #region // public method

        /// <summary>
        /// Returns a filtered copy for one part; DeleteFigures runs after each group of checks, so
        /// later checks no longer meet figures removed by earlier ones.
        /// </summary>
        public ICircuitDesign GetCircuitDesign(MFGPartNumberData part)
        {
            // #. 도면 copy
            ICircuitDesign copiedDesign = DesignCopy();

            // #. Opt에서 지울 것들 처리 - segment지우고 이후 path에서 지우기,Wire 지우고 connector에서 wire정보 지우기, 이후 connector에서 지우기 
            OptCheck_Segment(copiedDesign, part);            
            DeleteFigures(copiedDesign);

            OptCheck_Connector(copiedDesign, part);
            OptCheck_Wire(copiedDesign, part);
            OptCheck_ETC(copiedDesign, part);            
            DeleteFigures(copiedDesign);
            
            // #. Path에서 segment지우기 - frozen wire때문에, symbol 내부에 잡힌 넘은 세그먼트 지우면 안됨
            PathCheck_Segment(copiedDesign, part);
            DeleteFigures(copiedDesign);

            // #. Tube 변화                                     
            Update_Tube(copiedDesign);            
            DeleteFigures(copiedDesign);

            return copiedDesign;
        }

        /// <summary>
        /// Builds one independent copy per part, keyed by part number; Dictionary.Add throws on a
        /// repeated part number, so the list must hold each number once.
        /// </summary>
        public Dictionary<string, ICircuitDesign> GetCircuitDesigns(List<MFGPartNumberData> partlist)
        {
            Dictionary<string, ICircuitDesign> rtn = new Dictionary<string, ICircuitDesign>();
            foreach (var part in partlist)
            {
                ICircuitDesign copiedDesign = GetCircuitDesign(part);
                rtn.Add(part.PartNumber, copiedDesign);
            }
            return rtn;
        }
        #endregion

        #region // private method
        
        private ICircuitDesign DesignCopy()
        {   
            #region // EntityManager가 존재하지 않으면 만들기(5.0->6.0에서는 필요할수 있으므로 남김)
            // Without a source design there is nothing to copy, and the caller receives null.
            if (_design == null)
                return null;
            // A missing UnitRequestMgr is filled with an empty EntityManager on the source design
            // itself, before the copy is made.
            if (_design.CDocument.UnitRequestMgr == null)
                _design.CDocument.UnitRequestMgr = new EntityManager();
            #endregion

            #region // 도면 복사
            ICircuitDesign copiedDesign = _design.Copy();            
            // The copy gets its own controller factory bound to itself, and its move offsets snap
            // to the sheet's grid steps.
            copiedDesign.Presentor.SelectionService.FigureControllerFactory =
                    new CircuitDesignPresentor.Controller.CircuitControllerFactory(copiedDesign);

            /// Move 단위 정의
            ZenbeNex.Controller.IFigureMoveOffset moveOffset = copiedDesign.Presentor.SelectionService.FigureMoveOffset;
            moveOffset.GridX = copiedDesign.CDocument.Sheet.GridStepX;
            moveOffset.GridY = copiedDesign.CDocument.Sheet.GridStepY;
            #endregion

            return copiedDesign; 
        }

        /// <summary>
        /// Queues each layout figure whose WhtBundle entity has an option expression the part
        /// fails; figures without such an entity are left alone.
        /// </summary>
        private void OptCheck_Segment(ICircuitDesign partDesign, MFGPartNumberData part)
        {                   
            var layer = AppHelper.GetLayer(partDesign, MfgLayerCategory.Layout);

            foreach (IFigure f in layer.Figures)
            {
                //  #.파트 넘버에 맞는지?
                WhtBundle ety = partDesign.CDocument.EntityMgr.Find<WhtBundle>(f.UniqueName);
                if (ety == null) continue;
                if (MFGPartnumberHelper.Pass(part, ety.OptionExpression))
                    continue;
                if (!_delFs.ContainsKey(f.UniqueName))
                    _delFs.Add(f.UniqueName, f);
            }
        }

        /// <summary>
        /// Finds WhpaLib entities whose options fail for the part and queues their figures on the
        /// tube-symbol layer, looked up by entity Id; an entity with no figure there is skipped.
        /// </summary>
        private void OptCheck_Connector(ICircuitDesign partDesign, MFGPartNumberData part)
        {            
            var layer = AppHelper.GetLayer(partDesign, MfgLayerCategory.TubeSymbol);
            foreach (EntityPack ety in partDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (ety == null) continue;
                if (ety.Type != (int)EntityType.WhpaLib) continue;
                if (MFGPartnumberHelper.Pass(part, ety.OptionExpression))
                    continue;
                IFigure f = layer.FindFigure(ety.Id);

                if (f == null) continue;
                if (!_delFs.ContainsKey(f.UniqueName))
                    _delFs.Add(f.UniqueName, f);
            }
        }

        /// <summary>
        /// For each WhpaLib connector that has a name and a figure, filters its connector detail
        /// rows by the part's options and fills in route lengths. It then deletes the figure when
        /// no rows remain, or redraws its table or symbol from the remaining rows.
        /// </summary>
        private void OptCheck_Wire(ICircuitDesign partDesign, MFGPartNumberData part)
        {
            var layer = AppHelper.GetLayer(partDesign, MfgLayerCategory.TubeSymbol);          
            var wire = ReportQueries.FindWireList<MFGWireData>(partDesign);

            // Caches route length by wire name for the whole call, so a wire shared by several
            // connectors is measured once; a length is cached only when one is found.
            Dictionary<string, string> memlen_dic = new Dictionary<string, string>();

            foreach (EntityPack ety in partDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (ety == null) continue;
                if (ety.Type != (int)EntityType.WhpaLib) continue;
                if (ety.Name == null) continue;

                IFigure f = layer.FindFigure(ety.Id);
                if (f == null) continue;
                 /*
                 * #. Whpa가 없을 수도 있다.  
                 * #. FindWireList의 Type이 Lib인 Whpa정보가 다른 파트넘버로 다를수도 있다. - 현재 partnumber를 가져오는 부분이 adrev.xml읽을 때 Wire만 업데이트 하기 때문에 후속 조정 필요
                 */
                
                List<ConnectorDetailGrid> entityInfo = MFGHelper.LogicReportToConnectorDetailGrid(partDesign, ety.Name);
                List<ConnectorDetailGrid> details = new List<ConnectorDetailGrid>();

                foreach (ConnectorDetailGrid info in entityInfo)
                {
                    if (!MFGPartnumberHelper.Pass(part, info.Opt))
                        continue;

                    // Len is set on the copy dt, not on the row info read from the report.
                    ConnectorDetailGrid dt = info.Copy();
                    if (memlen_dic.ContainsKey(info.Wire))
                    {
                        dt.Len = memlen_dic[info.Wire];
                    }
                    else
                    {
                        List<string> errnode = new List<string>();
                        List<SchmConn> sch_conn = MFGHelper.GetNodeSchmByWireName(partDesign, info.Wire, ref errnode);

                        // Only the first two connectivity nodes found for the wire define the
                        // route; with fewer than two, dt keeps the copied Len and nothing is
                        // cached, so the lookup repeats for the next row with that wire.
                        if (sch_conn.Count >= 2)
                        {
                            dt.Len = MFGHelper.DoubleToString(FindQueries.RouteLength(partDesign, sch_conn[0], sch_conn[1]), false, false); // route 길이를 구한다.                            
                            memlen_dic.Add(info.Wire, dt.Len);
                        }
                    }
                    details.Add(dt);
                }

                // A connector with no rows left for this part is removed rather than redrawn.
                if (details.Count() == 0)
                {
                    if (!_delFs.ContainsKey(f.UniqueName))
                        _delFs.Add(f.UniqueName, f);
                }
                else
                {
                    // The tag chooses the redraw, and Text figures are kept as they are; because
                    // Text is tested first, a tag containing both Text and Table takes this
                    // branch.
                    if (f.Tag.ToString().Contains("Text"))
                    {
                    }
                    else if (f.Tag.ToString().Contains("Table"))
                    {
                        // The number after Table selects the table layout, so tag Table2 gives 2;
                        // Convert.ToInt32 throws if the rest of the tag is not numeric.
                        int tableadd = Convert.ToInt32(f.Tag.ToString().Replace("Table", ""));

                        CircuitDesignPresentor.Create.MFG.ConnectorTableFigureCreator connFigureCreator = new CircuitDesignPresentor.Create.MFG.ConnectorTableFigureCreator(partDesign.App, ety.Name);

                        // When a fresh creator for this connector already holds as many rows as
                        // the filtered list, the existing table is left unchanged.
                        if (connFigureCreator._list.Count() == details.Count())
                            continue;

                        /** update figure */
                        connFigureCreator._list = details;
                        var tableFigure = connFigureCreator.GetTableFigure(tableadd);
                        // The new table is centred on the old figure's fit box and then takes over
                        // its UniqueName, Category and Tag, so later lookups by entity Id find the
                        // replacement.
                        tableFigure.Move(new Vector2D(f.FitBox.CenterX - tableFigure.FitBox.CenterX, f.FitBox.CenterY - tableFigure.FitBox.CenterY));
                        tableFigure.SetBoundBoxes();

                        tableFigure.UniqueName = f.UniqueName;
                        tableFigure.Category = f.Category;
                        tableFigure.Tag = f.Tag;
                        tableFigure.SetBoundBoxes();

                        layer.DeleteFigure(f);
                        layer.AddFigure(tableFigure);
                    }
                    else if (f.Tag.ToString().Contains("Symbol"))
                    {
                        //- 커넥터 symbol 을 새로 그린다. 
                        Helper.MFG.CreateConnectorInfo con = new Helper.MFG.CreateConnectorInfo();
                        var libId = MFGHelper.GetConnLibraryIdByLocName(partDesign, ety.Name);
                        // The symbol is rebuilt from the connector's library Id, its name, and the
                        // part number and option expression of ety cast to Whpa.
                        ConnectorDataGrid cDatas = new ConnectorDataGrid(libId, string.Empty, ety.Name, (ety as CircuitDesignPackage.Entity.MFG.Whpa).PartNumber, ety.OptionExpression, string.Empty);
                        con.connData = cDatas;

                        con.CreateConnType = "Symbol";
                        con.EntityType = EntityType.WhpaLib;

                        //- 선택된 wire 가 있다면 그 와이어를 draw 해준다. 
                        if (wire != null && wire.Count() > 0)
                        {
                            // A symbol is redrawn only when the design has wire data; it receives
                            // the wire records whose WIRE matches a row of entityInfo that has a
                            // length.
                            List<MFGWireData> wireDatas = new List<MFGWireData>();
                            if (entityInfo.Count != 0)
                            {
                                foreach (var k in entityInfo)
                                {
                                    if (string.IsNullOrEmpty(k.Len))
                                        continue;

                                    foreach (var a in wire)
                                    {
                                        if (a.WIRE.Equals(k.Wire))
                                            wireDatas.Add(a);
                                    }
                                }
                            }
                            con.WireDatas = wireDatas;

                            //- 와이어 정보들.
                            CircuitDesignPresentor.Gui.PropertyM.WireColorViewer wireView = new Gui.PropertyM.WireColorViewer(partDesign, MFGMemCachedLib.LibColor);
                            // The symbol is built for this part through a WireColorViewer that
                            // uses the library colours.
                            CompoundFigure symbol = wireView.CreatePartConnectorSymbol(con, partDesign.Presentor.View.ViewHandler, part);
                            // A null symbol skips only this connector; later connectors are still
                            // processed.
                            if (symbol == null) continue;

                            //- 위치 조정
                            Vector2D move = new Vector2D(f.FitBox.CenterX - symbol.FitBox.CenterX, f.FitBox.CenterY - symbol.FitBox.CenterY);
                            // As in the table branch, the symbol is centred on the old figure and
                            // given its identity before it takes the old figure's place on the
                            // layer.
                            symbol.Move(move);
                            symbol.SetBoundBoxes();

                            symbol.UniqueName = f.UniqueName;
                            symbol.Category = f.Category;
                            symbol.Tag = f.Tag;
                            symbol.SetBoundBoxes();

                            //- 그리기
                            layer.DeleteFigure(f);
                            layer.AddFigure(symbol); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues the remaining tube-layer figures that have an entity under their UniqueName whose
        /// options fail for the part; WhpaLib figures are skipped here because the connector checks
        /// deal with them.
        /// </summary>
        private void OptCheck_ETC(ICircuitDesign partDesign, MFGPartNumberData part)
        {
            var layer = AppHelper.GetLayer(partDesign, MfgLayerCategory.TubeSymbol);
            foreach (IFigure f in layer.Figures)
            {
                if (f.Category == (int)EntityType.WhpaLib)
                    continue;
                if (!partDesign.CDocument.EntityMgr.Entities.ContainsKey(f.UniqueName))
                    continue;
                EntityPack ety = partDesign.CDocument.EntityMgr.Entities[f.UniqueName] as EntityPack;
                if (ety == null)
                    continue;
                if (MFGPartnumberHelper.Pass(part, ety.OptionExpression))
                    continue;
                if (!_delFs.ContainsKey(f.UniqueName))
                    _delFs.Add(f.UniqueName, f);
            }
        }
                
        /// <summary>
        /// Keeps each layout figure named in the part's segment-to-wire map and queues every other
        /// layout figure, so segments that carry none of this part's wires are removed.
        /// </summary>
        private void PathCheck_Segment(ICircuitDesign partDesign, MFGPartNumberData part)
        {
            //Opt에서 지운 wire리스트와 연관된 segment를 지운다
            Dictionary<string, List<MFGWireData>> segment_wire_dic = MFGHelper.GetSegmentWireMap(partDesign, part);

            var layer = AppHelper.GetLayer(partDesign, MfgLayerCategory.Layout);
            foreach (IFigure f in layer.Figures)
            {
                if (segment_wire_dic.ContainsKey(f.UniqueName))
                    continue;

                if (!_delFs.ContainsKey(f.UniqueName))
                    _delFs.Add(f.UniqueName, f);
            }
        }

        /// <summary>
        /// Replaces each qualifying tube figure with a new MfgTube entity whose spec is recomputed.
        /// All creations are gathered in one EntityOperationInfo and run once after the loop, while
        /// the old figures are queued for the DeleteFigures call that follows.
        /// </summary>
        private void Update_Tube(ICircuitDesign partDesign)
        {
            //모델정보 변경 및 연관된 커넥터 정보 변경 심볼을 툐울 그림으로 바꾼다.
            var layer = AppHelper.GetLayer(partDesign, MfgLayerCategory.TubeSymbol);

            Dictionary<string, List<string>> segment_wirename_dic = MFGHelper.GetSegmentWireNameMap(partDesign);

            EntityOperationInfo operationInfo = new EntityOperationInfo();            
            foreach (EntityPack ety in partDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (ety == null)
                    continue;
                if (ety.Type != (int)EntityType.MfgTube)
                    continue;

                SchmConn psconn = FindQueries.Schm(partDesign, ety.Id);
                if (psconn == null)
                    continue;

                IFigure f = layer.FindFigure(ety.Id);
                if (f == null)
                    continue;

                SchmConn psnode = FindQueries.Schm(partDesign, psconn.ParentId);
                if (psnode == null)
                    continue;

                // A tube whose parent segment has no entry in the wire-name map is left unchanged.
                if (!segment_wirename_dic.ContainsKey(psconn.ParentId))
                    continue;

                Whpa etyWhpa = ety as Whpa;
                if (etyWhpa == null)
                    continue;

                // A null spec also leaves the tube as it is, without queuing its figure.
                Tuple<double, double, string, double> tubespec = MFGHelper.GetTubeSpecForBom(partDesign, psconn, etyWhpa, segment_wirename_dic);

                if (tubespec != null)
                {
                    string dia = tubespec.Item1.ToString();
                    string len = tubespec.Item2.ToString();
                    string comment = tubespec.Item3.ToString();

                    if (!_delFs.ContainsKey(f.UniqueName))
                        _delFs.Add(f.UniqueName, f);

                    // The parent node is copied so that the update can pair the old node with the
                    // new one; the new tube Id is added as a child to the copy only.
                    SchmConn npsnode = new SchmConn(psnode);

                    Whpa npsconn_info = new Whpa()
                    {
                        Name = etyWhpa.PartNumber,
                        OptionExpression=etyWhpa.OptionExpression,                        
                        Type = (int)EntityType.MfgTube
                    };
                    if (string.IsNullOrEmpty(comment))
                        comment = "None";
                    npsconn_info.Id = Generator.NewId();
                    // Dummy carries the spec as diameter|length|comment, so diameter 5, length 120
                    // and an empty comment give 5|120|None.
                    npsconn_info.Dummy = dia + '|' + len + '|' + comment; // dummy칸에 변수 입력해서 넘기기                                         

                    operationInfo.CreateModels.Add(npsconn_info); //model 생성

                    /// change dummy
                    SchmConn nsconn = new SchmConn();
                    nsconn.Id = npsconn_info.Id;
                    nsconn.Type = (int)EntityType.MfgTube;


                    // npsconn and nsconn are the same object, so the ParentId set here also
                    // applies to nsconn.
                    SchmConn npsconn = nsconn;
                    npsconn.ParentId = npsnode.Id;
                    operationInfo.CreateSchemCvties.Add(npsconn);

                    IFigure nf = f.Copy();
                    foreach (IFigure ff in (nf as CompoundFigure).Figures)
                    {
                        if (!(ff is TextFigure)) 
                            continue;
                        TextFigure tf = ff as TextFigure;
                        // Text children show diameter x length - comment from the raw spec, so the
                        // same example shows 5x120-, because the None substitution applies only to
                        // Dummy.
                        tf.Text = tubespec.Item1.ToString() + 'x' + tubespec.Item2.ToString() + '-' + tubespec.Item3.ToString(); 
                    }

                    // The copied figure takes the new Id as its UniqueName, which links it to the
                    // new model and connectivity record.
                    nf.UniqueName = npsconn_info.Id;
                    nf.Category = (int)EntityType.MfgTube;

                    npsnode.AddChildId(npsconn.Id);

                    operationInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(psnode, npsnode));

                    operationInfo.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(nf, MfgLayerCategory.TubeSymbol.ToString()));

                    // One tree update action is queued for each replaced tube.
                    var updateTreeAct = new CircuitDesignPresentor.Action.UpdateTreeAction(partDesign, true, false, false);
                    operationInfo.AddedObjectTreeNodeActions.Add(updateTreeAct);
                }
            }
            CircuitDesignPresentor.CompositeAction.MfgComponentCreation mfgAction = new CircuitDesignPresentor.CompositeAction.MfgComponentCreation(partDesign, operationInfo);
            mfgAction.Execute();
        }        
                
        /// <summary>
        /// Turns the queued figures into delete actions through MfgDeletor and records them inside
        /// one undo transaction on the design's ActionManager. It then clears the queue and redraws
        /// the view.
        /// </summary>
        private void DeleteFigures(ICircuitDesign partDesign)
        {
            CircuitDesignPresentor.Delete.MfgDeletor md = new Delete.MfgDeletor(partDesign, _delFs, null);
            var deleteActions = md.Delete();
            using (var t = GuiLabs.Undo.Transaction.Create(partDesign.ActionManager))
            {
                foreach (var action in deleteActions)
                {
                    partDesign.ActionManager.RecordAction(action);
                }
            }
            // Clearing here lets the next group of checks start from an empty queue.
            _delFs.Clear();

            // Mfg 생성 후 drawing이 다시 renderingl됨
            partDesign.Presentor.View.RenderAll(true);
        }
        #endregion
    }
}
