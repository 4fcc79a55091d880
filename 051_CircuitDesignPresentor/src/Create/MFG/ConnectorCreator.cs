/*
 * Builds a connector symbol for a clicked schematic node and describes its attachment as one
 * entity operation. The constructor gathers the wires drawn at the connector's location and
 * creates the symbol figure right away, keeping it with its location and part name. Operate then
 * returns a new Whpa entity, a schematic connectivity that is a child of the node, the updated
 * node pair, and the symbol moved next to the node. If no symbol was created, Operate returns an
 * empty operation info.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Create.MFG
{
    /// <summary>
    /// Connector symbol을 Attach하는 객체.
    /// </summary>
    public class ConnectorCreator : IOperation
    {
        private IApp _app;
        private ICircuitDesign _design;
        /// <summary>
        /// The clicked glue figure; its UniqueName finds its schematic connectivity and its FitBox
        /// centers the placed symbol.
        /// </summary>
        private IFigure _node;
        private ILayer _nodeLyr;
        private ConnectorDataGrid _cdg;
        private CreateConnectorInfo _cci;

        /// <summary>
        /// Stays null when symbol creation fails, which makes Do return an empty result.
        /// </summary>
        private IFigure _connectorFigure = null;
        private string _locationTxt = string.Empty;
        private string _partNameTxt = string.Empty;

        /// <summary>
        /// ConnectorCreator 생성자.
        /// Symbol을 생성하기 위한 정보 및 Wire 정보 생성하고 ConnectorFigure를 생성함.
        /// </summary>
        /// <param name="app">App</param>
        /// <param name="node">Connector symbol이 Attach될 클릭된 지점의 Glue figure</param>
        /// <param name="cdg">Connector symbol 정보</param>
        public ConnectorCreator(IApp app, IFigure node, ConnectorDataGrid cdg)
        {
            _app = app;
            _design = app.ActiveDesign;
            _cdg = cdg;
            _node = node;

            // The symbol is built here, so its FitBox and _nodeLyr are ready before Operate and
            // GetVector use them.
            InitData();
        }

        private void InitData()
        {
            // GetVector searches this schematic layer for the figure at the other end of the
            // node's segment.
            _nodeLyr = AppHelper.GetLayer(_design, MfgLayerCategory.Schematic);

            CreateConnectorInfo cci = new CreateConnectorInfo();
            cci.connData = _cdg;
            cci.CreateConnType = "Symbol";
            cci.EntityType = EntityType.WireHarnessPartAttachement;
            cci.TableColumnCnt = 1;
            cci.SideFigure = null;
            var wires = ReportQueries.FindWireList<MFGWireData>(_design);

            // With no wires in the design, WireDatas is never assigned and the symbol is built
            // without wire data.
            if (wires != null && wires.Count() > 0)
            {
                List<MFGWireData> currDrawedWires = new List<MFGWireData>();
                List<ConnectorDetailGrid> currDrawedwiresDetail = new List<ConnectorDetailGrid>();
                List<ConnectorDetailGrid> _result = MFGHelper.LogicReportToConnectorDetailGrid(_design, _cdg.LocationName);

                foreach (ConnectorDetailGrid ps in _result)
                {
                    ConnectorDetailGrid _ps = new ConnectorDetailGrid(ps.Pin, ps.Wire, ps.Sq, ps.Plt, ps.Col, ps.Len, ps.Opt);
                    currDrawedwiresDetail.Add(_ps);
                }

                if (currDrawedwiresDetail.Count != 0)
                {
                    foreach (ConnectorDetailGrid cdgd in currDrawedwiresDetail)
                    {
                        // Rows with an empty length are skipped, so only wires with a length reach
                        // WireDatas; a wire named by several rows is added once per row.
                        if (String.IsNullOrEmpty(cdgd.Len))
                            continue;

                        foreach (MFGWireData mwd in wires)
                        {
                            if (mwd.WIRE.Equals(cdgd.Wire))
                                currDrawedWires.Add(mwd);
                        }
                    }
                }

                cci.WireDatas = currDrawedWires;
            }
            _cci = cci;

            var viewer = new WireColorViewer(_app.ActiveDesign, MFGMemCachedLib.LibColor, true, false);
            var containMaterials = new List<string>();
            var connectorFigure = viewer.CreateConnectorSymbol(_cci, _app.ActiveDesign.Presentor.View.ViewHandler, ref containMaterials);

            // On a null symbol the location and part name stay empty and the figure field stays
            // null.
            if (connectorFigure != null)
            {
                _locationTxt = _cci.connData.LocationName;
                _partNameTxt = _cci.connData.PartName;

                _connectorFigure = connectorFigure;
                // Bound boxes are refreshed so FitBox holds the new symbol's size for GetVector
                // and the move in Do.
                _connectorFigure.SetBoundBoxes();
            }
        }

        /// <summary>
        /// Connector symbol 생성.
        /// </summary>
        /// <returns></returns>
        public EntityOperationInfo Operate()
        {
            EntityOperationInfo r = Do();
            return r;
        }

        private EntityOperationInfo Do()
        {
            if (_connectorFigure == null) return new EntityOperationInfo();

            string connectorStr = MfgLayerCategory.Connector.ToString();

            EntityOperationInfo r = new EntityOperationInfo();

            SchmConn oldNode = FindQueries.Schm(_design, _node.UniqueName);
            // The node is changed through a copy, so the old and new versions can be handed over
            // together as an update pair.
            SchmConn newNode = new SchmConn(oldNode);

            //Entity Connector 생성
            Whpa whpa = new Whpa();
            whpa.Name = _locationTxt;
            whpa.PartNumber = _partNameTxt;
            whpa.OptionExpression = _cci.connData.Opt;
            whpa.Type = (int)EntityType.WireHarnessPartAttachement;
            // whpa.Id is reused as the connectivity Id and the figure's UniqueName, which links
            // entity, connectivity and figure.
            r.CreateModels.Add(whpa);

            //Connector의 Entity id 는 whpa.Id는 Connectivity의 mId가 된다.
            SchmConn conn = new SchmConn() { Id = whpa.Id, Type = (int)EntityType.WireHarnessPartAttachement };
            conn.ParentId = newNode.Id; //outputNode 에 해당하는 schemPath의 Entity Id string이 들어가게 됨. 즉 connector figure의 Connectivity parent에는 outputNode 에 해당하는 schemPath의  Connectivity Id string을 부모로 가지게 된다.

            r.CreateSchemCvties.Add(conn);

            //Update Figure
            _connectorFigure.UniqueName = whpa.Id;
            _connectorFigure.Category = (int)EntityType.WireHarnessPartAttachement;
            _connectorFigure.Tag = "Symbol";
            Vector2D v = GetVector();

            // The symbol's center lands on the node's center minus v, opposite the neighbor; e.g.
            // node center (100,50), symbol center (10,10), v (20,0) gives a move of (70,40) and a
            // final center of (80,50).
            Vector2D moveVector = new Vector2D(_node.FitBox.CenterX - _connectorFigure.FitBox.CenterX - v.X, _node.FitBox.CenterY - _connectorFigure.FitBox.CenterY - v.Y);
            _connectorFigure.Move(moveVector);
            _connectorFigure.SetBoundBoxes();

            // Registering the child on the copy, not on oldNode, keeps the old state intact for
            // the update pair.
            newNode.AddChildId(conn.Id);

            r.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oldNode, newNode));

            // The figure is tagged for the Connector layer by that category's name.
            r.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(_connectorFigure, connectorStr));

            return r;
        }

        private Vector2D GetVector()
        {
            var oldNode = FindQueries.Schm(_app.ActiveDesign, _node.UniqueName);

            var WHPA = FindQueries.EntityById<Whpa>(_app.ActiveDesign, _node.UniqueName);

            List<GluePoint> glueList = oldNode.GluePoints;

            // An offset is computed only when the node has exactly one glue point, and it comes
            // from that point's first glue entry.
            if (glueList.Count == 1)
            {
                var id = glueList[0].Glueiers[0].SchemSegmentId;
                var segment = FindQueries.Schm(_app.ActiveDesign, id);
                // A segment with exactly two match ids joins the node to one neighbor, whose
                // figure sets the direction.
                if (segment.MatchIds.Count == 2)
                {
                    foreach (var m in segment.MatchIds)
                    {
                        if (m.Key == _node.UniqueName)
                            continue;

                        if (!_nodeLyr.Contains(m.Key))
                            continue;

                        var fig = _nodeLyr.FindFigure(m.Key);
                        // Direction from the node's box corner to the neighbor's, normalized and
                        // scaled by half the symbol's size; e.g. a unit direction (1,0) with half
                        // width 15 gives (15,0).
                        Vector2D v = new Vector2D(fig.FitBox.X - _node.FitBox.X, fig.FitBox.Y - _node.FitBox.Y);
                        v.ToNormalize();
                        v.X *= _connectorFigure.FitBox.HalfWidth;
                        v.Y *= _connectorFigure.FitBox.HalfHeight;
                        return v;
                    }
                }
            }

            // With no usable neighbor the zero offset centers the symbol on the node.
            return new Vector2D(0,0);
        }
    }
}
