/*
 * Builds one connector from a ghost rectangle figure. It produces the plug figure, the connector
 * entity, its entity and schematic connectivity records, its name text, and undo actions that link
 * it to pins and wires it touches. Operate converts the ghost figure first, then runs a collision
 * check whose result CreateConnector reads, so the check must come before creation. Everything is
 * returned together in one EntityOperationInfo for the caller to apply.
 */
using System.Windows.Forms;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
// using CircuitDesignPackage.CreationTool; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
using Lemonade;
using System.Collections.Generic;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using System.Linq;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// Keeps state between calls: an entity that was supplied or created once is reused by later
    /// Operate calls, while _collCheck is replaced on each call.
    /// </summary>
    public class ConnectorCreator : IOperation
    {
        // Required members
        protected ICircuitDesign      _design;
        protected Direction           _figDirect;
        /// <summary>
        /// Ghost rectangle that Operate turns into the real plug figure.
        /// </summary>
        protected RectangleFigure     _ghostConnFig;          
        // Must be initialized to work
        protected EntityPack          _entity;
        // Optional members
        protected PinOwnerCollisionChecker _collCheck;
        /// <summary>
        /// Project cache taken from the design's project in the constructor; it is only handed on
        /// to the Linker.
        /// </summary>
        protected CacheProjectManager _cpm;


        /// <summary>
        /// entity may be null, in which case CreateConnector makes a ConnectorEntity with a
        /// generated name.
        /// </summary>
        public ConnectorCreator( ICircuitDesign design, Direction figDirect, RectangleFigure gConnFig, EntityPack entity)
        {
            _design       = design;
            _figDirect    = figDirect;
            _ghostConnFig = gConnFig;
            _entity       = entity;
            _cpm          = CacheProjectManager.FromMemory(design.Project);
        }

        public EntityOperationInfo Operate()
        {
            // A null result means the ghost could not be converted; Operate then returns null and
            // creates nothing, so callers must handle a null result.
            var plugFig = GeometryHelper.ConvertPlugConnectorFigure( _design, _ghostConnFig, _figDirect, true);
            if (plugFig == null) return null;

            // Must run before CreateConnector, which reads _collCheck.Success and HitDevices.
            SetCollisionCheck(plugFig);
            
            EntityOperationInfo info = CreateConnector(plugFig);

            return info;
        }

        #region Protected

        ///////////////////////////////////////////////////////////////////////
        //                                                       Create helpers
        protected void SetCollisionCheck(IFigure connFig)
        {
            // A fresh checker on each call keeps hits from an earlier operation out of this one.
            _collCheck = new PinOwnerCollisionChecker(_design, false);
            _collCheck.Execute(connFig, EntityType.ConnectorEntity); 
        }

        private EntityOperationInfo CreateConnector(CompoundFigure plugFig)
        {
            if (_entity == null)
            {
                // The name comes from the project's creation count for the Connector type with the
                // ConnectorEntity subtype, and that subtype is also stored on the entity.
                var name = _design.Project.NameByCreationCount((int)EntityType.Connector, (int)EntityType.ConnectorEntity);
                _entity = new ConnectorEntity{ Name = name, SubType = (int)EntityType.ConnectorEntity };
            }

            // 라이브러리 아이디 받아오기
            DrawHelper helper = DrawHelper.Instance;
            // The library id is copied onto the entity only when it is non-empty, and only in that
            // case is the helper cleared.
            if (helper != null && !string.IsNullOrEmpty(helper.GetLibraryId()))
            {
                _entity.LibraryId = helper.GetLibraryId();
                helper.Clear();
            }
            
            var ec = new EntityConn( _entity.Id);
            // The schematic connection ties the plug figure's unique name to the entity
            // connection's id.
            var sc = new SchmConn( plugFig.UniqueName, ec.Id, _entity);
            var logicalFigureCategory = CircuitLayerCategory.Component.ToString();
            var fig = new Pair<IFigure,string>( plugFig, logicalFigureCategory);

            var info = new EntityOperationInfo();

            ////////////////////////////////
            // Text update
            var textCreator = new PinOwnerTextCreator( _design, sc, plugFig.FitBox, _figDirect);
            // Actions go into EtcActions in this order: name text, then follow-text updates, then
            // linker actions.
            info.EtcActions.AddRange( textCreator.CreateActions( _entity.Name, "Name"));

            List<GuiLabs.Undo.AbstractAction> updateActions = new List<AbstractAction>();
            AttributesUtil.UpdatePinOwnerFollowTextActions( updateActions, _design, sc, _entity, textCreator);
            info.EtcActions.AddRange(updateActions);

            var linkInfo  = new PinOwnerLinkerInfo();
            var linkerAct = new Dictionary<string, SegmentPointLinkerInfo>();

            // The flag is true only when Control alone is held; Control together with Shift
            // compares unequal to Keys.Control.
            var createInfo = new PinOwnerCreationInfo( _entity, ec, sc, plugFig, _figDirect, Control.ModifierKeys == Keys.Control);
            if ( _collCheck.Success)
            {
                // Only the first hit device is linked. When the dictionary is empty, Device stays
                // null but the plug is still added.
                var plugs = _collCheck.HitDevices.Values.ToList();
                if (plugs.Count == 0) linkInfo.Device = null;
                else linkInfo.Device = plugs.First();
                linkInfo.AddPlug( plugFig);

                // Replaces the empty dictionary, so without a successful hit the Linker gets no
                // pin or wire links.
                linkerAct = CircuitLinkHelper.GetPinAndWireLinkerActions( _design, _collCheck, plugFig);
            }

            var linker = new Linker( _design, _cpm,
                                         linkerAct,
                                         linkInfo,
                                         createInfo);
            // Set undo actions.
            info.EtcActions.AddRange( linker.Do());
            info.CreateModels.Add( _entity);
            info.CreateFigures.Add( fig);
            info.CreateCvties.Add( ec);
            info.CreateSchemCvties.Add( sc);
            // Each Create list gets exactly one item, and the Usage ties the entity, entity
            // connection and schematic connection together by id.
            info.CreateUsages.Add( new CircuitDesignPackage.Manager.Usage( _entity.Id, ec.Id, new CircuitDesignPackage.Manager.SchemUsageItem( sc.Id)));
            return info;
        }

        #endregion
    }
}
