/*
 * Keeps ribbon check items in step with the snap categories on every live design's presentor. The
 * constructor checks each item and hooks its click. A click reads the item's new Checked state and
 * its integer Tag, then Set adds or removes that snap category on each presentor. A negative Tag
 * stands for all categories: Set then copies the state to every item keyed by a SnapPointCategory
 * value and applies it to every enum value.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using CircuitDesignPackage.Document;
using ZenbeNex;
namespace CircuitDesignMain
{
    class SnapMenuController
    {
        readonly IApp _app;
        /// <summary>
        /// Keys are compared with SnapPointCategory values cast to int.
        /// </summary>
        Dictionary<int, BarCheckItem> _items;

        public SnapMenuController(IApp app, Dictionary<int, BarCheckItem> items)
        {
            _app = app;
            _items = items;

            foreach (BarCheckItem item in items.Values)
            {
                item.Checked = true;
                item.ItemClick += SnapChkItem_Click;
            }
        }

        void SnapChkItem_Click(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item = e.Item as BarCheckItem;
            if (item == null) return;

            bool check = item.Checked;
            // Tag must hold a boxed int, because the unboxing cast throws for any other type.
            int snapCat = (int)item.Tag;
            Set(snapCat, check);
        }

        void Set(int snapCategory, bool check)
        {
            var designs = _app.LiveDesigns.Values;
            SnapPointCategory snapCat = (SnapPointCategory)snapCategory;

            Array array = Enum.GetValues(typeof(SnapPointCategory));

            // Example: a Tag of -1 with check false unchecks each item whose key is an enum value,
            // then removes every category from each presentor.
            if (snapCategory < 0)
            {
                foreach (object value in array)
                {
                    int v = (int)value;
                    if (_items.ContainsKey(v))
                    {
                        _items[v].Checked = check;
                    }
                }
            }

            foreach (ICircuitDesign design in designs)
            {
                ZenbeNex.ICadPresentor cad = design.Presentor;
                // Designs without a presentor are skipped.
                if (cad == null)
                    continue;

                if (snapCategory < 0) // all menu
                {
                    foreach (object value in array)
                    {
                        if (check)
                            cad.SnapController.AddSnap((SnapPointCategory)value);
                        else
                            cad.SnapController.RmvSnap((SnapPointCategory)value);
                    }
                }
                else
                {
                    SnapPointCategory category = (SnapPointCategory)snapCategory;

                    if (check)
                        cad.SnapController.AddSnap(category);
                    else
                        cad.SnapController.RmvSnap(category);
                }
            }
        }
    }
}
