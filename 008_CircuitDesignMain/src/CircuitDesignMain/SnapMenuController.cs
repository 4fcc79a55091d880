/*
 * Links a set of checkable menu items to the snap point categories of every open design. The
 * constructor checks each item and subscribes to its clicks. Each item's Tag holds a category as
 * an int, and a negative tag means all categories. Set updates the other menu items in the all
 * case, then adds or removes the snap on the presenter of each live design.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ProjectSystem;
using DevExpress.XtraBars;
using ZenbeNex;

namespace CircuitDesignMain
{
    class SnapMenuController
    {
        readonly IApp _app;
        Dictionary<int, BarCheckItem> _items;

        public SnapMenuController(IApp app, Dictionary<int, BarCheckItem> items)
        {
            _app = app;
            _items = items;
            foreach (var chkitem in items.Values)
            {
                // Items start checked, but the constructor does not call Set, so the designs' snap
                // state is left unchanged here.
                chkitem.Checked = true;
                chkitem.ItemClick += SnapChkItem_Click;
            }
        }

        void SnapChkItem_Click(object sender, ItemClickEventArgs e)
        {
            BarCheckItem chkitem = e.Item as BarCheckItem;
            if (chkitem == null) return;
            bool check = chkitem.Checked;
            // Tag must hold a boxed int. Any other value makes this cast throw.
            int snap = (int)chkitem.Tag;
            Set(snap, check);
        }
        void Set(int snapCategory, bool check)
        {
            var designs = _app.LiveDesigns.Values;

            // In the all case, each item keyed by a SnapPointCategory value takes the new state.
            // Keys that match no category are left as they are.
            if (snapCategory < 0)//전체
            {
                var vals = Enum.GetValues(typeof(SnapPointCategory));
                foreach (var val in vals)
                {
                    int snap = (int)val;
                    if (_items.ContainsKey(snap))
                    {
                        _items[snap].Checked = check;
                    }
                }
            }

            foreach (var ap in designs)
            {
                var presentor = ap.Presentor;
                // Designs without a presenter are skipped.
                if (presentor == null) { continue; }

                if (snapCategory < 0)//전체
                {
                    var vals = Enum.GetValues(typeof(SnapPointCategory));
                    foreach (var val in vals)
                    {
                        if (check)
                            presentor.SnapController.AddSnap((SnapPointCategory)val);
                        else
                            presentor.SnapController.RmvSnap((SnapPointCategory)val);
                    }
                }
                else
                {
                    var type = (SnapPointCategory)snapCategory;
                    if (check)
                        presentor.SnapController.AddSnap(type);
                    else
                        presentor.SnapController.RmvSnap(type);
                }

            }
        }
    }
}
