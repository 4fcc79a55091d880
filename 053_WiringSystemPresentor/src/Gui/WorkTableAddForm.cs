/*
 * Dialog that asks for two text values and accepts them only when both are filled in and the
 * second is not already among the known names. Each constructor gathers those names from a
 * different source list into _placeList. The OK button checks the input against that list and sets
 * DialogResult, and the caller reads the public text boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WiringSystem.Presentor.Management;
using System.Collections.Generic;
// using WiringSystem.Model.Repositories; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui
{
    public partial class WorkTableAddForm : XtraForm
    {
        private IList<ManHourUphDataPool> _ManHourUPHdata;
        private IList<Place_Info_Assembly> _PlaceInfo;
        private List<string> _placeList;

        /// <summary>
        /// Only the list passed to the constructor that was used is stored, so the other field
        /// stays null. Later code reads only _placeList.
        /// </summary>
        public WorkTableAddForm(IList<ManHourUphDataPool> mManHourUpHdata)
        {
            InitializeComponent();
            _ManHourUPHdata = mManHourUpHdata;

            _placeList = new List<string>();

            getMHPlaceList();
        }
        private void getMHPlaceList()
        {
            foreach (ManHourUphDataPool manHourUPHdata in _ManHourUPHdata)
            {
                _placeList.Add(manHourUPHdata.Place.Name);
            }
        }

        public WorkTableAddForm(IList<Place_Info_Assembly> mPlaceInfo )
        {
            InitializeComponent();
            _PlaceInfo = mPlaceInfo;
            _placeList = new List<string>();
            getPIPlaceList();
        }
        private void getPIPlaceList()
        {
            foreach (Place_Info_Assembly placeInfo in _PlaceInfo)
            {
                _placeList.Add(placeInfo.Name);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Subsidiary.Text))
            {
                XtraMessageBox.Show("법인을 입력하세요.");
                Subsidiary.Focus();
                return;
            }

            if (string.IsNullOrEmpty(Place.Text))
            {
                XtraMessageBox.Show("공장을 입력하세요.");
                Place.Focus();
                return;
            }

            // Equals is ordinal and case-sensitive with no trimming, so "a1" or "A1 " passes when
            // "A1" is listed.
            if (_placeList.Any(name => name.Equals(Place.Text)))
            {
                XtraMessageBox.Show("이미 등록되었습니다.");
                Place.Focus();
                return;
            }
            // Setting DialogResult closes a modal dialog. The validation paths return without
            // setting it, which keeps the form open.
            this.DialogResult = DialogResult.OK;
        }
        
    }
}
