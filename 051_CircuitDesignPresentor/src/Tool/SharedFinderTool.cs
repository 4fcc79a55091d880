/*
 * Locates where a shared entity is used and navigates to it. Do resolves a figure (the one passed
 * in or the first selected one) to its schematic record, lifting a wire segment to its parent
 * wire, then to its connectivity entity, and passes that entity's id to Find. Find shows the
 * current design when the entity has no share entry or no usages, and jumps straight to the design
 * when exactly one design uses it. When several designs use it, Find lists them in a
 * PnlSharedFinder hosted in the dock panel, reusing the existing panel when one is already
 * visible.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Shared;
using DevExpress.XtraBars.Docking;
using ZenbeNex;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Tool
{
    /// <summary>
    /// Shared 에 대한 배선도 jump 기능을 구현한 클래스
    /// </summary>
    public class SharedFinderTool
    {
        #region PRIVATE MEMBER VARIABLE
        private readonly ICircuitDesign _design = null;
        private IFigure _f = null;
        private DockPanel _dock = null;
        #endregion PRIVATE MEMBER VARIABLE

        #region CONSTRUCTOR
        public SharedFinderTool(ICircuitDesign design, DockPanel dock, IFigure figure = null)
        {
            _design = design;
            _dock = dock;
            _f = figure;
        }
        #endregion CONSTRUCTOR

        #region OVERRIDE FUNCTIONS
        public bool Do()
        {
            this.SetFigure();

            if (_f == null || _design.Project == null)
                return false;

            SchmConn schm = FindQueries.Schm(_design, _f.UniqueName);
            if (schm == null)
                return false;

            if (schm.Type == (int)EntityType.WIRE)
            {
                // A segment that has a parent is replaced by its parent wire, so the share lookup
                // uses the whole wire.
                if (((Connectivity)schm).ExistParent == true)
                    schm = FindQueries.Schm(_design, ((Connectivity)schm).ParentId);
            }

            EntityConn cnty = FindQueries.Cvty(_design, schm);
            if (cnty == null)
                return false;

            // The type passed on comes from the schematic record, which is the lifted wire when a
            // segment was selected.
            return this.Find(cnty.EntityId, (EntityType)schm.Type);
        }
        #endregion OVERRIDE FUNCTIONS

        #region PRIVATE FUNCTIONS
        public bool Find(string entityId, EntityType type)
        {
            // An undefined type is resolved from the entity pack before it is used for display.
            if (type == EntityType.TYPE_UNDEFINED)
            {
                CircuitDesignPackage.Entity.EntityPack entityPack = FindQueries.EntityById<CircuitDesignPackage.Entity.EntityPack>(_design, entityId);
                if (entityPack == null)
                    return false;

                type = CircuitDesignPackage.Entity.EntityPack.GetRealType(entityPack);
            }

            EntityManager shareMgr = _design.Project.ShareConnMgrFromMemory;
            ShareConn share = shareMgr.Find<ShareConn>(entityId);
            // With no share entry or zero usages, the current design is shown with the entity id
            // itself rather than a share id.
            if (share == null || share.TotalUsageCount == 0)
            {
                _design.App.ShowLinkData(_design.Id, new System.Collections.Generic.List<string> { entityId }, (int)type);
                return true;
            }

            // The map is keyed by design id, so a single entry means exactly one design uses the
            // entity and no chooser is needed.
            if (share.UsedSchemCountPerDesignMap.Count == 1)
            {
                var designId = ((System.Collections.Generic.KeyValuePair<string, int>)share.UsedSchemCountPerDesignMap.First()).Key;
                _design.App.ShowLinkData(designId, new System.Collections.Generic.List<string> { share.Id }, (int)type);
            }
            else
            {
                // Listing several designs requires the dock panel, so without one the call reports
                // failure.
                if (_dock == null)
                    return false;

                this.SetDockLocation();

                PnlSharedFinder finder = new PnlSharedFinder(_design) { Dock = DockStyle.Fill };
                ControlContainer container = _dock.Controls.OfType<ControlContainer>().FirstOrDefault();

                // A new finder is placed in the dock when the dock is hidden or its container is
                // empty; otherwise the finder already present is reused and only refilled.
                if (_dock.Visibility == DockVisibility.Hidden || container.Controls.Count == 0)
                {
                    container.Controls.Clear();
                    container.Controls.Add(finder);

                    if (_dock != null)
                    {
                        _dock.Refresh();
                        _dock.Show();
                    }

                    // The finder is filled after it has been added and the dock has been shown.
                    finder.SetDesignNameMap(share.Id, type);
                }
                else
                {
                    // The reused finder must be the container's first control; any other control
                    // type makes the call fail.
                    PnlSharedFinder prevFinder = container.Controls[0] as PnlSharedFinder;
                    if (prevFinder == null)
                        return false;
                    
                    prevFinder.SetDesignNameMap(share.Id, type);
                }
            }

            return true;
        }

        private void SetDockLocation()
        {
            // Centers the floating dock on the primary screen; for a 1920x1080 screen and a
            // 400x300 dock this gives (760, 390).
            _dock.FloatLocation =
                new Point((Screen.PrimaryScreen.Bounds.Width - _dock.Width) / 2,
                          (Screen.PrimaryScreen.Bounds.Height - _dock.Height) / 2);
        }
        private void SetFigure()
        {
            if (_f != null)
                return;

            var select = _design.Presentor.SelectionService.SelectionFigures;
            if (select.Count == 0)
                return;

            // The selection is a dictionary, so "first" follows the order of its Values
            // collection.
            _f = (new System.Collections.Generic.List<ZenbeNex.IFigure>(select.Values))[0];
        }
        #endregion PRIVATE FUNCTIONS
    }
}
