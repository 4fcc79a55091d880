/*
 * Creates a plug connector from a ghost rectangle and packs every change into one
 * EntityOperationInfo. Operate converts the ghost to a PlugFigure and returns null if that fails.
 * It then runs a collision check against the plug and builds the entity, its connectivity records,
 * its name and follow texts, and link actions to any devices and wires that were hit. Operate must
 * call SetCollisionCheck before CreateConnector, because CreateConnector reads the checker's
 * Success and HitDevices.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create
{
    public class ConnectorCreator : IOperation
    {
        #region field

        /** 电路设计文结果件. */
        protected ICircuitDesign _design;

        /** 元件方向. */
        protected Direction _figDirect;

        /** 图形. */
        protected RectangleFigure _ghostConnFig;

        /** 抽象实体. */
        protected EntityPack _entity;

        /// <summary>
        /// Replaced on every Operate by SetCollisionCheck. CreateConnector reads it, so a
        /// CreateConnector call without a preceding check would find it null.
        /// </summary>
        protected PinOwnerCollisionChecker _collCheck;

        /** 文档管理器. */
        protected CacheProjectManager _cpm;

        #endregion

        /// <summary>
        /// entity may be null, and CreateConnector then makes a new ConnectorEntity. Once one is
        /// made it is kept in _entity, so a second Operate reuses it. _cpm comes from the design's
        /// project and is used only by the Linker.
        /// </summary>
        public ConnectorCreator(ICircuitDesign design, Direction figDirect, RectangleFigure gConnFig, EntityPack entity)
        {
            _design = design;
            _figDirect = figDirect;
            _ghostConnFig = gConnFig;
            _entity = entity;

            _cpm = CacheProjectManager.FromMemory(design.Project);
        }

        public EntityOperationInfo Operate()
        {
            PlugFigure plugFig = GeometryHelper.ConvertPlugConnectorFigure(_design, _ghostConnFig,  _figDirect, true);
            if (plugFig == null) return null;

            SetCollisionCheck(plugFig);
            EntityOperationInfo stackInfo = CreateConnector(plugFig);
            return stackInfo;
        }

        protected void SetCollisionCheck(IFigure connFig)
        {
            // A fresh checker on each call keeps hits from an earlier Operate out of this result.
            _collCheck = new PinOwnerCollisionChecker(_design, false);
            // 检查非本身图元的设备层上是否有相交的设备
            _collCheck.Execute(connFig, EntityType.Plug);
        }

        /// <summary>
        /// 新建接插件.
        /// </summary>
        /// <param name="plugFig"> 接插件图形. </param>
        /// <returns> 实体操作信息. </returns>
        private EntityOperationInfo CreateConnector(CompoundFigure plugFig)
        {
            string newName;

            // 建立接插件实体
            if (_entity == null)
            {
                // The default name comes from the project's creation count for the plug type under
                // Boxlines.
                newName = _design.Project.NameByCreationCount((int)EntityType.Boxlines, (int)EntityType.Plug, "");
                _entity = new ConnectorEntity() { Name = newName, SubType = (int)EntityType.Plug };
            }

            // 建立接插件连接关系
            var cvty = new EntityConn(_entity.Id);
            // The schematic connection is keyed by the plug figure's unique name and points at the
            // new connectivity record, which in turn points at the entity id.
            var schmCvty = new SchmConn(plugFig.UniqueName, cvty.Id, _entity);

            var schemLayer = CircuitLayerCategory.Schematic.ToString();
            var crtPlugFig = new Pair<IFigure, string>(plugFig, schemLayer);

            var stackInfo = new EntityOperationInfo();

            #region handle item text actions
            // The name text is placed from the plug's FitBox and the creation direction.
            var pinOwnerTextCreator = new PinOwnerTextCreator(_design, schmCvty, plugFig.FitBox, _figDirect);
            stackInfo.EtcActions.AddRange(pinOwnerTextCreator.CreateActions(_entity.Name, "Name", null));


            var actions = new List<AbstractAction>();
            AttributesUtil.UpdatePinOwnerFollowTextActions(
                actions, _design, schmCvty, _entity, pinOwnerTextCreator);
            stackInfo.EtcActions.AddRange(actions);
            #endregion
     

            #region handle connect actions
            PinOwnerLinkerInfo pinOwnerLinkerInfo = new PinOwnerLinkerInfo();
            Dictionary<string, SegmentPointLinkerInfo> plPnts = new Dictionary<string, SegmentPointLinkerInfo>();

            // The flag is true only when Ctrl is held alone. Ctrl+Shift, for example, compares
            // unequal and gives false.
            var crtPinOwnerInfo = new PinOwnerCreationInfo(
                _entity, cvty, schmCvty, plugFig, _figDirect, Control.ModifierKeys == Keys.Control);

            // On a failed check, plPnts stays empty and pinOwnerLinkerInfo carries no device or
            // plug, so the Linker still runs with only the creation info.
            if (_collCheck.Success)
            {
                var devices = _collCheck.HitDevices.Values.ToList();
                // If several devices are hit, only the first in HitDevices' value order is linked.
                if (devices.Count == 0) pinOwnerLinkerInfo.Device = null;
                else pinOwnerLinkerInfo.Device = devices.First();

                pinOwnerLinkerInfo.AddPlug(plugFig, true);
                plPnts = CircuitLinkHelper.GetPinAndWireLinkerActions(_design, _collCheck, plugFig);
            }

            var gripLinker = new Linker(_design, _cpm, plPnts, pinOwnerLinkerInfo, crtPinOwnerInfo);
            stackInfo.EtcActions.AddRange(gripLinker.Do());
            #endregion

            // 操作实体管理器
            stackInfo.CreateModels.Add(_entity);

            // 操作图形管理器
            stackInfo.CreateFigures.Add(crtPlugFig);

            // 操作关系管理
            stackInfo.CreateCvties.Add(cvty);
            stackInfo.CreateSchemCvties.Add(schmCvty);
            // The usage ties the entity id, the connectivity id and the schematic connection id
            // together, so all three records created above are registered as one placement.
            stackInfo.CreateUsages.Add(
                new CircuitDesignPackage.Manager.Usage(_entity.Id, cvty.Id, new CircuitDesignPackage.Manager.SchemUsageItem(schmCvty.Id)));

            return stackInfo;
        }
    }
}
