/*
 * Fills the specification form's revision, fool-proof and circuit-test-pin grids and its approver
 * boxes from _currentConnDB.JigSpecification, and writes edits back to that same model. Each Set
 * method wraps model items in a BindingList of grid row objects, assigns that list as a grid
 * DataSource, then styles columns looked up by property name. The two save methods copy grid rows
 * and text boxes back into the model and ask for a revision note through CommonRevisionForm. Only
 * on OK do they append an SCRevision dated by server time, persist through
 * HarnessAppSettings.PartDB.UpdatePart and reload the form with SetSpecificationData.
 * CircuitTestPinSave first folds its rows into per-series PinSpec records via MakePinSpec, and it
 * abandons the whole save on the first conflict.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using WiringSystem.Model.Foundation;
// using WiringSystem.Model.JigSpecification; (no file declares this namespace)
using WiringSystem.Model.Parts;
// using WiringSystem.Presentor.CommonTool; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management.UserAuthMgr;
// using WiringSystem.Presentor.Manager.PartDBMgr; (no file declares this namespace)
using WiringSystem.Model;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors.Controls;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class SpecificationManagementForm : DevExpress.XtraEditors.XtraForm
    {
        #region 사양서 RevisionGrid 작업

        /// <summary>
        /// Shows the jig revision history and the circuit-test-pin revision history in two grids.
        /// Both grids use the same row type, so the same column names ("Content", "UserName",
        /// "Date") are styled in each. These lookups depend on LibJigSCRevDataGrid keeping
        /// properties with exactly those names.
        /// </summary>
        private void SetRevisionGrid()
        {
            BindingList<LibJigSCRevDataGrid> jigRevisionSource = new BindingList<LibJigSCRevDataGrid>();
            BindingList<LibJigSCRevDataGrid> pinRevisionSource = new BindingList<LibJigSCRevDataGrid>();

            List<SCRevision> revList = _currentConnDB.JigSpecification.Revisions;
            List<SCRevision> jcTestPinRevList = _currentConnDB.JigSpecification.CircuitTestPin.Revisions;

            // Walking the list backwards puts the last appended revision at the top. The save
            // methods append with Add, so revisions R1, R2, R3 are shown as R3, R2, R1.
            for (int i = revList.Count - 1; i > -1; i--)
            {
                LibJigSCRevDataGrid revData = new LibJigSCRevDataGrid(revList[i].Content, revList[i].Name, revList[i].Date);
                jigRevisionSource.Add(revData);
            }
            this.gridControl_jigRevision.DataSource = jigRevisionSource;
            // The indicator column is widened to 40 pixels and a custom draw handler is attached
            // to it. BestFitColumns runs after the alignment settings and fixed widths are
            // applied.
            this.gridView_jigRevision.IndicatorWidth = 40;
            this.gridView_jigRevision.Columns["UserName"].Width = 30;
            this.gridView_jigRevision.Columns["Date"].Width = 30;
            this.gridView_jigRevision.Columns["Content"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_jigRevision.Columns["UserName"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_jigRevision.Columns["Date"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_jigRevision.Columns["UserName"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_jigRevision.Columns["Date"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_jigRevision.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridView_jigRevision_CustomDrawRowIndicator);
            this.gridView_jigRevision.BestFitColumns(); 
            this.gridView_jigRevision.RefreshData();

            // Uses the same reverse copy for the circuit-test-pin revisions, which
            // CircuitTestPinSave appends to, so both grids list newest first.
            for (int i = jcTestPinRevList.Count - 1; i > -1; i--)
            {
                LibJigSCRevDataGrid revData = new LibJigSCRevDataGrid(jcTestPinRevList[i].Content, jcTestPinRevList[i].Name, jcTestPinRevList[i].Date);
                pinRevisionSource.Add(revData);
            }
            this.gridControl_pinRevision.DataSource = pinRevisionSource;
            gridView_pinRevision.IndicatorWidth = 40;
            this.gridView_pinRevision.Columns["UserName"].Width = 30;
            this.gridView_pinRevision.Columns["Date"].Width = 30;
            this.gridView_pinRevision.Columns["Content"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_pinRevision.Columns["UserName"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_pinRevision.Columns["Date"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_pinRevision.Columns["UserName"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_pinRevision.Columns["Date"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_pinRevision.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridView_pinRevision_CustomDrawRowIndicator);
            this.gridView_pinRevision.BestFitColumns();
            this.gridView_pinRevision.RefreshData();
        }

        #endregion Grid 작업

        #region fProof 작업

        /// <summary>
        /// Shows the fool-proof items in a grid where Number, Type and Option are made read-only
        /// and non-editable. ApplyItem is the only column a user can change, and TestJigSave reads
        /// every column back.
        /// </summary>
        private void SetfProofGrid()
        {
            BindingList<LibfProofDataGrid> dataSource = new BindingList<LibfProofDataGrid>();

            for (int i = 0; i < this._currentConnDB.JigSpecification.FoolProofItem.FoolProofItems.Count; i++)
            {
                // fpitmep is the model's own FPI object, not a new one, so the Option rename below
                // changes the specification in memory. The new label is what TestJigSave writes
                // back on the next save.
                FPI fpitmep = this._currentConnDB.JigSpecification.FoolProofItem.FoolProofItems[i];
                // Replaces one older option label with its current wording before display; items
                // with any other Option pass through unchanged.
                if (fpitmep.Option.Equals("쇼트바 정렬 검사"))
                    fpitmep.Option = "쇼트바 휨 정렬 검사";

                LibfProofDataGrid fpi = new LibfProofDataGrid(fpitmep.Number, fpitmep.Type, fpitmep.Option, fpitmep.ApplyItem);
                dataSource.Add(fpi);
            }
            this.gridControl_fProof.DataSource = dataSource;

            this.gridView_fProof.Columns["Number"].OptionsColumn.ReadOnly = true;
            this.gridView_fProof.Columns["Number"].OptionsColumn.AllowEdit = false;
            this.gridView_fProof.Columns["Number"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_fProof.Columns["Number"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_fProof.Columns["Type"].OptionsColumn.ReadOnly = true;
            this.gridView_fProof.Columns["Type"].OptionsColumn.AllowEdit = false;
            this.gridView_fProof.Columns["Type"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_fProof.Columns["Type"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_fProof.Columns["Option"].OptionsColumn.ReadOnly = true;
            this.gridView_fProof.Columns["Option"].OptionsColumn.AllowEdit = false;
            this.gridView_fProof.Columns["Option"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_fProof.Columns["Option"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            // ApplyItem stays editable. AllowMerge lets the view merge neighbouring cells with
            // equal values in this column when cell merging is enabled on the view.
            this.gridView_fProof.Columns["ApplyItem"].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_fProof.Columns["ApplyItem"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_fProof.Columns["ApplyItem"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            // An indicator width of 1 pixel all but hides the row header column in this grid.
            gridView_fProof.IndicatorWidth = 1;
            this.gridView_fProof.BestFitColumns();
            this.gridView_fProof.RefreshData();
        }

        #endregion fProof 작업

        #region CircuitTestPin 작업

        /// <summary>
        /// 회로시험 핀
        /// </summary>
        private void SetCircuitTestPinGird()
        {
            // The AddingNew handler and the Allow flags are set before any rows are added. This
            // lets the grid append blank rows, built by bindingCircuitTestPin_AddingNew, and
            // delete rows; CircuitTestPinSave later reads every row of this same list back. Each
            // model ctpVerification is copied into a row object field by field.
            BindingList<LibCircuitTestPinVerificationDataGrid> dataSource = new BindingList<LibCircuitTestPinVerificationDataGrid>();
            dataSource.AddingNew += new AddingNewEventHandler(bindingCircuitTestPin_AddingNew);
            this.InitCircuitTestPinBindingProperties(dataSource);

            foreach (ctpVerification ctpv in _currentConnDB.JigSpecification.CircuitTestPin.CircuitTestPinVer)
            {
                LibCircuitTestPinVerificationDataGrid ctpvn = new LibCircuitTestPinVerificationDataGrid(ctpv.Type,
                        ctpv.Series,
                        ctpv.Contact,
                        ctpv.PinLength,
                        ctpv.PinInsertLength,
                        ctpv.MarginLength,
                        ctpv.PinThickness,
                        ctpv.ApplyPin,
                        ctpv.Note);
                dataSource.Add(ctpvn);
            }
            // The headers and cells of all nine columns are centred.
            this.gridControl_circuitTestPinVer.DataSource = dataSource;
            this.gridView_circuitTestPinVer.Columns["Type"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["Type"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_circuitTestPinVer.Columns["Series"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["Series"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_circuitTestPinVer.Columns["Contact"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["Contact"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_circuitTestPinVer.Columns["PinLength"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["PinLength"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_circuitTestPinVer.Columns["PinInsertLength"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["PinInsertLength"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_circuitTestPinVer.Columns["MarginLength"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["MarginLength"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_circuitTestPinVer.Columns["PinThickness"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["PinThickness"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_circuitTestPinVer.Columns["ApplyPin"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["ApplyPin"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.gridView_circuitTestPinVer.Columns["Note"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_circuitTestPinVer.Columns["Note"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // Korean captions replace the property names. The "\n" splits the PinLength and
            // PinThickness headers over two lines, and the letters label PinInsertLength (A),
            // MarginLength (B), PinLength (C) and PinThickness (D).
            this.gridView_circuitTestPinVer.Columns["Type"].Caption = "구분";
            this.gridView_circuitTestPinVer.Columns["Series"].Caption = "시리즈";
            this.gridView_circuitTestPinVer.Columns["Contact"].Caption = "접촉방식";
            this.gridView_circuitTestPinVer.Columns["PinLength"].Caption = "핀 길이 \n (C)";
            this.gridView_circuitTestPinVer.Columns["PinInsertLength"].Caption = "(A)";
            this.gridView_circuitTestPinVer.Columns["MarginLength"].Caption = "(B)";
            this.gridView_circuitTestPinVer.Columns["PinThickness"].Caption = "핀 두께 \n (D)";
            this.gridView_circuitTestPinVer.Columns["ApplyPin"].Caption = "적용 검사핀";
            this.gridView_circuitTestPinVer.Columns["Note"].Caption = "비고";
            this.gridView_circuitTestPinVer.BestFitColumns();
            this.gridView_circuitTestPinVer.RefreshData();
        }

        #endregion CircuitTestPin 작업
        #region 결재자 입력

        /// <summary>
        /// Fills the author, reviewer and approver boxes for the jig specification and for the
        /// circuit test pin from their two approval records. A name that is present is shown and
        /// locked read-only. A null or empty name leaves that box's current text and editability as
        /// they were, so the box is not cleared on reload.
        /// </summary>
        private void SetApprovalInfo()
        {
            if (!string.IsNullOrEmpty(_currentConnDB.JigSpecification.SCApprovalInfo.approval1))
            {
                this.textEdit_jig작성.Text = _currentConnDB.JigSpecification.SCApprovalInfo.approval1;
                this.textEdit_jig작성.ReadOnly = true;
            }

            if (!string.IsNullOrEmpty(_currentConnDB.JigSpecification.SCApprovalInfo.approval2))
            {
                this.textEdit_jig검토.Text = _currentConnDB.JigSpecification.SCApprovalInfo.approval2;
                this.textEdit_jig검토.ReadOnly = true;
            }

            if (!string.IsNullOrEmpty(_currentConnDB.JigSpecification.SCApprovalInfo.approval3))
            {
                this.textEdit_jig승인.Text = _currentConnDB.JigSpecification.SCApprovalInfo.approval3;
                this.textEdit_jig승인.ReadOnly = true;
            }

            if (!string.IsNullOrEmpty(_currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval1))
            {
                this.textEdit_pin작성.Text = _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval1;
                this.textEdit_pin작성.ReadOnly = true;
            }

            if (!string.IsNullOrEmpty(_currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval2))
            {
                this.textEdit_pin검토.Text = _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval2;
                this.textEdit_pin검토.ReadOnly = true;
            }

            if (!string.IsNullOrEmpty(_currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval3))
            {
                this.textEdit_pin승인.Text = _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval3;
                this.textEdit_pin승인.ReadOnly = true;
            }
        }

        #endregion 결재자 입력

        #region 기타

        /// <summary>
        /// Supplies the row the grid appends for a new line: empty strings for the five text fields
        /// and zero for the four numeric ones. Until edited, such a row has an empty Series and a
        /// Type that matches none of the three values MakePinSpec tests.
        /// </summary>
        private void bindingCircuitTestPin_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new LibCircuitTestPinVerificationDataGrid("", "", "", 0, 0, 0, 0, "", "");
        }

        /// <summary>
        /// Enables add, remove and edit on the circuit-test-pin list and turns on ListChanged
        /// notifications so the bound grid sees those changes.
        /// </summary>
        private void InitCircuitTestPinBindingProperties(BindingList<LibCircuitTestPinVerificationDataGrid> ctpv)
        {
            ctpv.AllowNew = true;
            ctpv.AllowRemove = true;
            ctpv.RaiseListChangedEvents = true;
            ctpv.AllowEdit = true;
        }

        #region PinImage
        private void GetPinImageByImageType()
        {

        }



        #endregion

        /// <summary>
        /// Applies the same four settings to a pin-length list.
        /// </summary>
        private void InitPinLengthBindingProperties(BindingList<LibPinLengthDataGrid> pl)
        {
            pl.AllowNew = true;
            pl.AllowRemove = true;
            pl.RaiseListChangedEvents = true;
            pl.AllowEdit = true;
        }

        /// <summary>
        /// Applies the same four settings to a pin-length option list.
        /// </summary>
        private void InitPinLengthOptBindingProperties(BindingList<LibPinLengthOptDataGrid> plo)
        {
            plo.AllowNew = true;
            plo.AllowRemove = true;
            plo.RaiseListChangedEvents = true;
            plo.AllowEdit = true;
        }

        /// <summary>
        /// Copies the jig header fields, the six image notes, the image type, the notes and the
        /// fool-proof rows from the form into _currentConnDB.JigSpecification, then asks for a
        /// revision note. The model is changed before the dialog opens. Cancelling leaves those
        /// edits in memory but adds no revision and skips UpdatePart.
        /// </summary>
        private void TestJigSave()
        {
            this._currentConnDB.JigSpecification.Number = this.textEdit_jigNo.Text;
            this._currentConnDB.JigSpecification.PartName = this.textEdit_jigPartName.Text;
            this._currentConnDB.JigSpecification.PartNumber = this.textEdit_jigPartNumber.Text;
            this._currentConnDB.JigSpecification.ConnectorColor = this.textEdit_conColor.Text;

            this._currentConnDB.JigSpecification.SCImageInfo.Note1 = this.textEdit_image1.Text.ToString();
            this._currentConnDB.JigSpecification.SCImageInfo.Note2 = this.textEdit_image2.Text.ToString();
            this._currentConnDB.JigSpecification.SCImageInfo.Note3 = this.textEdit_image3.Text.ToString();
            this._currentConnDB.JigSpecification.SCImageInfo.Note4 = this.textEdit_image4.Text.ToString();
            this._currentConnDB.JigSpecification.SCImageInfo.Note5 = this.textEdit_image5.Text.ToString();
            this._currentConnDB.JigSpecification.SCImageInfo.Note6 = this.textEdit_image6.Text.ToString();

            // The check boxes are tested in the order M, F, A, and each later match overwrites the
            // earlier one. If M and A are both checked the type is "A"; with none checked the
            // empty string is stored.
            string type = String.Empty;
            
            if (this.checkEdit_mType.Checked) type = "M";
            if (this.checkEdit_fType.Checked) type = "F";
            if (this.checkEdit_aType.Checked) type = "A";
            
            this._currentConnDB.JigSpecification.SCImageInfo.Type = type;

            this._currentConnDB.JigSpecification.Note = this.memoEdit_jigNotes.Text;

            // The fool-proof list is replaced only while the grid is still bound to a BindingList
            // of LibfProofDataGrid; otherwise the model keeps its existing items. Rows are copied
            // into new FPI objects in grid order.
            BindingList<LibfProofDataGrid> fpList = this.gridControl_fProof.DataSource as BindingList<LibfProofDataGrid>;
            if(fpList!=null)
            {
                List<FPI> fpis = new List<FPI>();
                foreach (LibfProofDataGrid fp in fpList)
                {
                    FPI ftemp = new FPI()
                    {
                        Number = fp.Number,
                        Type = fp.Type,
                        Option = fp.Option,
                        ApplyItem = fp.ApplyItem
                    };
                    fpis.Add(ftemp);
                }
                _currentConnDB.JigSpecification.FoolProofItem.FoolProofItems = fpis;
            }

            // Saving happens only on an OK result. The note text, the current user's name and a
            // date fetched from the server address in HarnessAppSettings form a new SCRevision
            // appended to the jig revisions, which SetRevisionGrid then shows at the top.
            CommonRevisionForm cmr = new CommonRevisionForm();
            if (cmr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string s = cmr.GetNoteText();
                DateTime date = this._nt.GetDateTime(HarnessAppSettings.ServerIP);
                SCRevision sc = new SCRevision()
                {
                    Content = s,
                    Name = this._userInfo.UserNm,
                    Date = date
                };
                _currentConnDB.JigSpecification.Revisions.Add(sc);

                // After UpdatePart persists the whole part, _actvieDataCheck is set and
                // SetSpecificationData reloads the form from the saved model.
                HarnessAppSettings.PartDB.UpdatePart(_currentConnDB);
                XtraMessageBox.Show("저장 완료");
                this._actvieDataCheck = true;
                this.SetSpecificationData();
            }
        }

        /// <summary>
        /// Converts the table rows to ctpVerification, derives one PinSpec per series through
        /// MakePinSpec, stores both lists, then asks for a revision note and persists on OK. A
        /// conflict found by MakePinSpec returns before any model list is replaced and before the
        /// dialog opens, so nothing from that call is saved. If the view's DataSource is not the
        /// expected list, the conversion is skipped but the revision dialog still runs.
        /// </summary>
        private void CircuitTestPinSave()
        {
            BindingList<LibCircuitTestPinVerificationDataGrid> ctpvList = gridView_circuitTestPinVer.DataSource as BindingList<LibCircuitTestPinVerificationDataGrid>;

            if (ctpvList != null)
            {
                List<ctpVerification> cVerify = new List<ctpVerification>();
                foreach (LibCircuitTestPinVerificationDataGrid ctpv in ctpvList)
                {
                    ctpVerification ctpVfy = new ctpVerification()
                    {
                        Type = ctpv.Type,
                        Series = ctpv.Series,
                        Contact = ctpv.Contact,
                        PinLength = ctpv.PinLength,
                        PinInsertLength = ctpv.PinInsertLength,
                        MarginLength = ctpv.MarginLength,
                        PinThickness = ctpv.PinThickness,
                        ApplyPin = ctpv.ApplyPin,
                        Note = ctpv.Note
                    };
                    cVerify.Add(ctpVfy);
                }

                // Rows are sorted by Series before grouping. pinSpecMap starts empty and
                // MakePinSpec fills it in place, so the returned map only signals success
                // (non-null) or conflict (null).
                List<ctpVerification> cVerifyList = cVerify.OrderBy(x => x.Series).ToList();
                Dictionary<string, PinSpec> pinSpecMap = new Dictionary<string, PinSpec>();

                foreach (ctpVerification ctp in cVerifyList)
                {
                    Dictionary<string, PinSpec> map = MakePinSpec(pinSpecMap, ctp);
                    // On the first conflict the method exits. Specs gathered so far in pinSpecMap
                    // are dropped, and the model's PinSpecs and CircuitTestPinVer stay as they
                    // were.
                    if (map == null)
                        return;
                }

                // PinSpecs is rebuilt from scratch, so a series no longer present in the table
                // disappears from the specification.
                _currentConnDB.JigSpecification.PinSpecs = new List<PinSpec>();
                foreach (var temp in pinSpecMap)
                {
                    _currentConnDB.JigSpecification.PinSpecs.Add(temp.Value);
                }

                // The stored rows are ordered by Type, not by Series. OrderBy is stable, so rows
                // with the same Type keep their grid order.
                List<ctpVerification> cVerifyListOrderByType = cVerify.OrderBy(x => x.Type).ToList();
                _currentConnDB.JigSpecification.CircuitTestPin.CircuitTestPinVer = cVerifyListOrderByType;
            }

            // Follows the same revision flow as TestJigSave, but the revision is appended to
            // CircuitTestPin.Revisions and appears in the pin revision grid.
            CommonRevisionForm cmr = new CommonRevisionForm();
            if (cmr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string s = cmr.GetNoteText();
                DateTime date = this._nt.GetDateTime(HarnessAppSettings.ServerIP);
                SCRevision sc = new SCRevision()
                {
                    Content = s,
                    Name = this._userInfo.UserNm,
                    Date = date
                };
                _currentConnDB.JigSpecification.CircuitTestPin.Revisions.Add(sc);

                // The image type is read from the check boxes again here, with the same
                // last-match-wins order, and only when the dialog returns OK.
                string type = String.Empty;

                if (this.checkEdit_mType.Checked) type = "M";
                if (this.checkEdit_fType.Checked) type = "F";
                if (this.checkEdit_aType.Checked) type = "A";

                this._currentConnDB.JigSpecification.SCImageInfo.Type = type;

                HarnessAppSettings.PartDB.UpdatePart(_currentConnDB);
                XtraMessageBox.Show("저장 완료");
                this._actvieDataCheck = true;
                this.SetSpecificationData();
            }
        }

        /// <summary>
        /// Merges one row into psMap, keyed by Series, and returns the same map on success or null
        /// after showing a warning. A new series gets a PinSpec with the row's Contact and, for the
        /// three Type values tested, that Type's length and thickness. An existing series adopts
        /// the row's Contact if it has none and rejects a different Contact. It also rejects a row
        /// whose Type slot already passes FBDHelper.VariableDoubleCheck for the stored length or
        /// thickness.
        /// </summary>
        private Dictionary<string, PinSpec> MakePinSpec(Dictionary<string, PinSpec> psMap, ctpVerification ctpv)
        {

            // 시리즈로 PinSpec을 찾음
            // 없으면 Create 있으면 업데이트
            // 구분(메인 서브), 시리즈, 내외접촉, 핀 스팩 중복되면 경고창 띄움.
            if (!psMap.ContainsKey(ctpv.Series))
            {
                PinSpec psp = new PinSpec();
                psp.Series = ctpv.Series;
                psp.Contact = ctpv.Contact;

                // A Type matching none of the three strings still creates the PinSpec with Series
                // and Contact but fills no length or thickness slot.
                if (ctpv.Type.Equals("신안"))
                {
                    psp.PinLength.신안 = ctpv.PinLength;
                    psp.PinThickness.신안 = ctpv.PinThickness;
                }
                else if (ctpv.Type.Equals("거성"))
                {
                    psp.PinLength.거성 = ctpv.PinLength;
                    psp.PinThickness.거성 = ctpv.PinThickness;
                }
                else if (ctpv.Type.Equals("하닉스"))
                {
                    psp.PinLength.하닉스 = ctpv.PinLength;
                    psp.PinThickness.하닉스 = ctpv.PinThickness;
                }
                psMap.Add(psp.Series, psp);
            }
            else
            {
                PinSpec psp = psMap[ctpv.Series];
                psp.Series = ctpv.Series;
                // Consider rows (first Type, Series S1, Contact c1) and then (second Type, S1,
                // c1): they share one PinSpec with two slots filled. A later row (S1, Contact c2)
                // fails the check below because Equals finds c1 and c2 different.
                if (string.IsNullOrEmpty(psp.Contact))
                {
                    psp.Contact = ctpv.Contact;
                }
                else
                {
                    if (!psp.Contact.Equals(ctpv.Contact))
                    {
                        XtraMessageBox.Show("구분, 시리즈, 내외접촉, 핀 스팩 중복이 있습니다. \n확인 하십시오.");
                        return null;
                    }
                }

                // For the matching Type, a stored length or thickness that passes
                // VariableDoubleCheck means two rows share Series and Type, and the save stops.
                // Otherwise the row's values are written into that slot.
                if (ctpv.Type.Equals("신안"))
                {
                    if (FBDHelper.VariableDoubleCheck(psp.PinLength.신안)
                         || FBDHelper.VariableDoubleCheck(psp.PinThickness.신안))
                    {
                        XtraMessageBox.Show("구분, 시리즈, 내외접촉 중복이 있습니다. \n확인 하십시오.");
                        return null;
                    }
                    psp.PinLength.신안 = ctpv.PinLength;
                    psp.PinThickness.신안 = ctpv.PinThickness;
                }
                else if (ctpv.Type.Equals("거성"))
                {
                    if (FBDHelper.VariableDoubleCheck(psp.PinLength.거성)
                         || FBDHelper.VariableDoubleCheck(psp.PinThickness.거성))
                    {
                        XtraMessageBox.Show("구분, 시리즈, 내외접촉 중복이 있습니다. \n확인 하십시오.");
                        return null;
                    }
                    psp.PinLength.거성 = ctpv.PinLength;
                    psp.PinThickness.거성 = ctpv.PinThickness;
                }
                else if (ctpv.Type.Equals("하닉스"))
                {
                    if (FBDHelper.VariableDoubleCheck(psp.PinLength.하닉스)
                         || FBDHelper.VariableDoubleCheck(psp.PinThickness.하닉스))
                    {
                        XtraMessageBox.Show("구분, 시리즈, 내외접촉 중복이 있습니다. \n확인 하십시오.");
                        return null;
                    }
                    psp.PinLength.하닉스 = ctpv.PinLength;
                    psp.PinThickness.하닉스 = ctpv.PinThickness;
                }
            }
            return psMap;
        }
        #endregion 기타
    }
}
