/*
 * Builds everything needed to place a pair of inline connector figures (a plug and a jack) and
 * returns it as one EntityOperationInfo without applying it. The constructor takes the figure pair
 * and derives the pin placement rectangle from both figures, and Operate then fills the info in a
 * fixed order. That order is: tag the figures, create two connector entities, cross-link their
 * entity and schematic connectivities, record usages, and add name-text actions. Last,
 * ExcuteLInkActions checks wire edges in the rectangle and appends the Linker's actions. Operate
 * returns null when either figure is missing.
 */
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Control.Rule;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Create
{
    public class InlineConnectorCreator : IOperation
    {
        protected ICircuitDesign _design;
        protected CacheProjectManager _cpm;
        protected IFigure _plugConnFig;
        protected IFigure _jackConnFig;
        /// <summary>
        /// Only set when a figure pair is given; ExcuteLInkActions uses it as the area for both the
        /// collision check and the wire trim/split info.
        /// </summary>
        protected Rectangle2D _rectArea;
        /// <summary>
        /// Direction used for the plug's name text and the plug side; the jack side gets the
        /// reversed direction.
        /// </summary>
        protected Direction _direct;

        public InlineConnectorCreator(ICircuitDesign design, Pair<IFigure, IFigure> inline, Direction figDirect)
        {
            _design = design;
            _cpm = CacheProjectManager.FromMemory(design.Project);
            // With a null pair both figures stay null, so CanCreate fails and Operate returns
            // null.
            if (inline != null)
            {
                _plugConnFig = inline.FirstItem;
                _jackConnFig = inline.SecondItem;
                _rectArea = GeometryHelper.ExtractPinPlacementBoundFromInline(_plugConnFig, _jackConnFig);
            }
            _direct = figDirect;
        }

        public EntityOperationInfo Operate()
        {
            var ei = new EntityOperationInfo();

            // Checked before SetConnectorFigureInfo so that null figures are never dereferenced.
            if (!CanCreate())
                return null;

            //將連接器的類別加入到其圖形物件中
            SetConnectorFigureInfo();

            //將連接器的圖形物件和圖層名稱配對進行加入
            ei.CreateFigures.Add(new Pair<IFigure, string>(_plugConnFig, CircuitLayerCategory.Connector.ToString()));
            ei.CreateFigures.Add(new Pair<IFigure, string>(_jackConnFig, CircuitLayerCategory.Connector.ToString()));

            //建立內連接器的元件實體物件
            ConnectorEntity plugCnEntity = new ConnectorEntity() { SubType = (int)MenuFlag.InlineConnectorPlug };
            ConnectorEntity jackCnEntity = new ConnectorEntity() { SubType = (int)MenuFlag.InlineConnectorJack };
            // Each name is requested with its own subtype, so the plug and the jack are named
            // separately.
            plugCnEntity.Name = _design.Project.NameByCreationCount((int)MenuFlag.Connector, (int)MenuFlag.InlineConnectorPlug);
            jackCnEntity.Name = _design.Project.NameByCreationCount((int)MenuFlag.Connector, (int)MenuFlag.InlineConnectorJack);
            //新增內連接器實體資料
            ei.CreateModels.Add(plugCnEntity);
            ei.CreateModels.Add(jackCnEntity);

            //建立迴路圖聯繫資料
            EntityConn plugEntityConn = new EntityConn(plugCnEntity.Id);
            EntityConn jackEntityConn = new EntityConn(jackCnEntity.Id);
            // Each connectivity stores the other's Id as both key and value, making the plug/jack
            // match symmetric; the schematic connectivities below repeat the same pattern.
            plugEntityConn.MatchIds.Add(jackEntityConn.Id, jackEntityConn.Id);
            jackEntityConn.MatchIds.Add(plugEntityConn.Id, plugEntityConn.Id);

            //新增迴路圖聯繫資料
            ei.CreateCvties.Add(plugEntityConn);
            ei.CreateCvties.Add(jackEntityConn);

            //建立迴路圖上其聯繫實體物件
            SchmConn plugSchmConn = new SchmConn(_plugConnFig.UniqueName, plugEntityConn.Id, plugCnEntity);
            SchmConn jackSchmConn = new SchmConn(_jackConnFig.UniqueName, jackEntityConn.Id, jackCnEntity);
            plugSchmConn.MatchIds.Add(jackSchmConn.Id, jackSchmConn.Id);
            jackSchmConn.MatchIds.Add(plugSchmConn.Id, plugSchmConn.Id);

            //新增迴路圖上之聯繫資料
            ei.CreateSchemCvties.Add(plugSchmConn);
            ei.CreateSchemCvties.Add(jackSchmConn);

            //建立圖檔和實體聯繫的使用資料
            ei.CreateUsages.Add(new CircuitDesignPackage.Manager.Usage(plugCnEntity.Id, plugEntityConn.Id, new CircuitDesignPackage.Manager.SchemUsageItem(plugSchmConn.Id)));
            ei.CreateUsages.Add(new CircuitDesignPackage.Manager.Usage(jackCnEntity.Id, jackEntityConn.Id, new CircuitDesignPackage.Manager.SchemUsageItem(jackSchmConn.Id)));

            //進行連接器名稱文字的建立動作
            var plugCircuitPTC = new PinOwnerTextCreator(_design, plugSchmConn, _plugConnFig.FitBox, _direct);
            ei.EtcActions.AddRange(plugCircuitPTC.CreateActions(plugCnEntity.Name));
            var jackCircuitPTC = new PinOwnerTextCreator(_design, jackSchmConn, _jackConnFig.FitBox, _direct);
            ei.EtcActions.AddRange(jackCircuitPTC.CreateActions(jackCnEntity.Name));

            //定義pin owner物件出現的方向
            Direction reDrt = DirectionUtil.ReverseDirection(_direct);
            // The Ctrl modifier state is read at the moment Operate runs, so holding Ctrl while
            // creating passes true as the last argument.
            PinOwnerCreationInfo poci = new PinOwnerCreationInfo(plugCnEntity, plugEntityConn, plugSchmConn, _plugConnFig, _direct, System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control);

            poci.AddMatchInfoFromInline(jackCnEntity, jackEntityConn, jackSchmConn, _jackConnFig, reDrt);

             //建立連線關係及移除共線的線段
            ExcuteLInkActions(ei, poci);

            return ei;
        }

        /// <summary>
        /// The Linker is always built and its actions are appended; when the collision check fails
        /// or poci.IsLibrary is true, it gets an empty spInfo and a null ttsInfo.
        /// </summary>
        protected void ExcuteLInkActions(EntityOperationInfo eoi, PinOwnerCreationInfo poci)
        {
            var edCollChk = new EdgeCollisionChecker(_design);
            var edgInfos = edCollChk.InlineEdges(_plugConnFig, _jackConnFig, _direct, _rectArea);
            edCollChk.Excute(edgInfos, _rectArea);

            var spInfo = new Dictionary<string, SegmentPointLinkerInfo>();
            WireTrimThenSplitterInfo ttsInfo = null;
            if (edCollChk.Success && !poci.IsLibrary)
            {
                // Keyed by UniqueName, so two figures sharing a name would make Dictionary.Add
                // throw.
                var commonFigs = new Dictionary<string, IFigure>();
                commonFigs.Add(_plugConnFig.UniqueName, _plugConnFig);
                commonFigs.Add(_jackConnFig.UniqueName, _jackConnFig);
                CircuitLinkHelper.AddPinAndWireLinkerActions(_design, spInfo, edCollChk, commonFigs);
                ttsInfo = new WireTrimThenSplitterInfo(commonFigs, edgInfos, _rectArea, edCollChk.CrossingWires);
            }
            var linker = new Linker(_design, _cpm, spInfo, ttsInfo, poci);
            eoi.EtcActions.AddRange(linker.Do());
        }

        protected void SetConnectorFigureInfo()
        {
            _plugConnFig.Category = (int)MenuFlag.Connector;
            _jackConnFig.Category = (int)MenuFlag.Connector;
        }

        /// <summary>
        /// Only the presence of both figures is checked here.
        /// </summary>
        protected bool CanCreate()
        {
            if (_plugConnFig == null || _jackConnFig == null ) return false;
            return true;
        }
    }
}
