/*
 * Shows a device's on and off linked-pin tables as two read-only grids. Do takes the first entity
 * as a device, rebuilds each binding list through SetPinTableData, binds the lists to the grids
 * and then applies the shared column styling. SetPinTableData turns stored pin references into
 * entity names using the design, so Do must set the design before building any rows.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Foundation;
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlLogicPinTable : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set by Do and read by SetPinTableData for every pin lookup.
        /// </summary>
        private ICircuitDesign _design;
        private List<EntityPack> _ent;

        /// <summary>
        /// Created once in the constructor and reused, so each call to Do clears and refills the
        /// same list before rebinding it.
        /// </summary>
        private BindingList<PinTableViewManager> _pvmOn;
        private BindingList<PinTableViewManager> _pvmOff;

        public PnlLogicPinTable()
        {
            InitializeComponent();

            _pvmOn = new BindingList<PinTableViewManager>();
            _pvmOff = new BindingList<PinTableViewManager>();

            GvOnPinTable.ShowingEditor += PinTable_ShowingEditor;
            GvOffPinTable.ShowingEditor += PinTable_ShowingEditor;
        }

        public void Do(ICircuitDesign design, List<EntityPack> ent)
        {
            _design = design;
            _ent = ent;

            // Only the first entity in the list is shown.
            var device = _ent.First() as DeviceEntity;

            var view = SetPinTableData(_pvmOn, device.OnPinTable);
            GcOnPinTable.DataSource = view;

            view = SetPinTableData(_pvmOff, device.OffPinTable);
            GcOffPinTable.DataSource = view;

            PropertyGridStyleHelper.SetGridColumnOptions(GvOnPinTable);
            PropertyGridStyleHelper.SetGridColumnOptions(GvOffPinTable);
        }

        /// <summary>
        /// Builds one row per table entry. When Direction is true and the reference pin resolves,
        /// the text starts with its name and " &gt; ". For example, a reference named P1 with pins
        /// P2 and P3 gives "P1 &gt; P2, P3".
        /// </summary>
        private BindingList<PinTableViewManager> SetPinTableData(BindingList<PinTableViewManager> vm, List<LinkedPinData> pinTable)
        {
            vm.Clear();
            foreach (LinkedPinData pintable in pinTable)
            {
                string firstPin = string.Empty;
                if (pintable.Direction == true) //인접 핀 존재
                {
                    // An empty reference adds no prefix, but the entry is still added.
                    if (pintable.ReferencePin != string.Empty)
                    {
                        var pin = FindQueries.Schm(_design, pintable.ReferencePin);
                        if (pin == null)
                        {
                            // An unresolved reference drops the whole entry.
                            continue;
                        }
                        var ent = FindQueries.EntityBySchmId<PinEntity>(_design, pin.Id, (EntityType)pin.Type);
                        if (ent == null)
                        {
                            continue;
                        }
                        firstPin = ent.Name + " > ";
                    }
                }

                var pins = new List<string>();
                foreach (var item in pintable.Pins)
                {
                    var schm = FindQueries.Schm(_design, item);
                    if (schm == null)
                    {
                        // An unresolved pin is left out, but the rest of the row is kept.
                        continue;
                    }
                    else
                    {
                        var ent = FindQueries.EntityBySchmId<PinEntity>(_design, schm.Id, (EntityType)schm.Type);
                        if (ent == null)
                        {
                            continue;
                        }
                        pins.Add(ent.Name);
                    }
                }

                // If no pin resolves, the row keeps only the prefix, or an empty string.
                firstPin += string.Join(", ", pins.ToArray());
                vm.Add(new PinTableViewManager(pintable.Direction, firstPin));
            }

            return vm;
        }

        /// <summary>
        /// Both grids share this handler, so the sender tells which grid's focused column to check.
        /// Cancelling keeps the Direction and Pins cells read-only.
        /// </summary>
        private void PinTable_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var gv = sender as GridView;
            var col = gv.FocusedColumn;
            if (col == null)
            {
                return;
            }

            if (col.FieldName.Equals("Direction"))
            {
                e.Cancel = true;
            }

            if (col.FieldName.Equals("Pins"))
            {
                e.Cancel = true;
            }
        }
    }
}
