/*
 * Shows where a schematic entity is shared across designs. Do picks the target figure, either the
 * constructor argument or the first selected figure. It lifts a cable segment to its parent cable,
 * finds the connectivity entity, and calls Find with that entity's id and the schematic type. Find
 * opens link data directly when the entity is unshared or used in only one design. Otherwise it
 * fills a PnlSharedFinder inside the given dock panel, reusing the existing panel when the dock is
 * not auto-hidden and already holds a control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Gui.Shared;
using DevExpress.XtraBars.Docking;
using ZenbeNex;
using CircuitDesignPackage.CableWiringConnectivity;
using devEX = DevExpress.XtraEditors;


namespace CircuitDesignPresentor.Tool
{
    public class SharedFinderTool
    {
        readonly ICircuitDesign _design;

        /// <summary>
        /// Set once, by the constructor or by SetFigure, and reused on later calls.
        /// </summary>
        private IFigure _f;
        private DockPanel _dock;

        public SharedFinderTool(ICircuitDesign design, DockPanel dock, IFigure figure = null)
        {
            _design = design;
            _dock = dock;
            _f = figure;
        }

        public bool Do()
        {
            SetFigure();

            if (_f == null || _design.Project == null) return false;

            var sc = FindQueries.Schm(_design, _f.UniqueName);

            if (sc == null) return false;

            if (sc.Type == (int)EntityType.CABLE)
            {
                // Only cables are lifted to their parent; other types keep their own schematic.
                if(sc.ExistParent) sc = FindQueries.Schm(_design, sc.ParentId);
            }

            var ec = FindQueries.Cvty(_design, sc);

            if (ec == null) return false;

            return Find(ec.EntityId, (EntityType)sc.Type);
        }

        public bool Find(string entityId, EntityType type)
        {
            // When the caller passes -1, the real type is taken from the entity pack, and Find
            // fails if that entity is missing.
            if ((int)type == -1)
            {
                EntityPack ep = FindQueries.EntityById<EntityPack>(_design, entityId);

                if (ep == null) return false;

                type = CircuitDesignPackage.Entity.EntityPack.GetRealType(ep);
            }

            EntityManager manager = _design.Project.ShareConnMgrFromMemory;

            ShareConn sp = manager.Find<ShareConn>(entityId);

            // With no shared record or zero usages, the entity is shown in the current design.
            if (sp == null || sp.TotalUsageCount == 0)
            {
                _design.App.ShowLinkData(_design.Id, new List<string> { entityId }, (int)type, false);

                return true;
            }

            // When the entity is used in exactly one design, that design is opened directly with
            // the shared id instead of listing choices.
            if (sp.UsedSchemCountPerDesignMap.Count == 1)
            {
                var designId = sp.UsedSchemCountPerDesignMap.First().Key;
                _design.App.ShowLinkData(designId, new List<string> { sp.Id }, (int)type, false);
                return true;
            }

            // Only the multi-design case needs the dock; without a dock Find returns false.
            if (_dock == null) return false;

            // Example: a 400x300 dock on a 1920x1080 primary screen floats at (760, 390).
            SetDockLocation();

            var uc = new PnlSharedFinder(_design)
            {
                Dock = DockStyle.Fill
            };

            var cc = _dock.Controls.OfType<ControlContainer>().FirstOrDefault();

            // An auto-hidden dock or an empty container gets a fresh panel and is shown; otherwise
            // the first existing control is reused.
            if (_dock.Visibility == DockVisibility.AutoHide || cc.Controls.Count == 0)
            {
                cc.Controls.Clear();
                cc.Controls.Add(uc);
                if (_dock != null)
                {
                    _dock.Refresh();
                    _dock.Show();
                }
                // The panel is filled only after it has been added and shown.
                uc.SetDesignNameMap(sp.Id, type);
                return true;
            }

            var pnl = cc.Controls[0] as PnlSharedFinder;

            if (pnl == null) return false;

            pnl.SetDesignNameMap(sp.Id, type);

            return true;
        }

        private void SetDockLocation()
        {
            _dock.FloatLocation = new Point(
                    (Screen.PrimaryScreen.Bounds.Width - _dock.Width) / 2,
                    (Screen.PrimaryScreen.Bounds.Height - _dock.Height) / 2);
        }

        private void SetFigure()
        {
            if (_f != null) return;

            var map = _design.Presentor.SelectionService.SelectionFigures;

            if (map.Count == 0) return;

            _f = new List<IFigure>(map.Values)[0];
        }

    }
}
