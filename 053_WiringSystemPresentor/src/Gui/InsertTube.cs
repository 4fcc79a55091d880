/*
 * Lets the user pick a tube part from a grid of thumbnails, fill in its spec, and hand back a
 * TubeAssignment, its label texts and its symbol figures. The constructor loads the parent
 * Revision from the design, builds the thumbnails with LoadTubeData (caching each preview as a
 * JPEG) and fills the taping material list from the revision's tape config. Clicking a thumbnail
 * stores the tube's description in Description, and LoadTubeWidthData then fills the size choices.
 * Description is the state that links a selection to BtnOkClick, which looks the tube up again,
 * loads its symbol, parses the inputs and sets DialogResult to OK when every check passes. The
 * optional cover size map, keyed by connector assignment id, drives the default size and a
 * mismatch warning through GetCoverSizeByOption.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Helper;
using beldazo.TumbnailDotnet;
using MongoRepository;
using Newtonsoft.Json;
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public partial class InsertTube : XtraForm
    {
        /// <summary>
        /// Supplies ParentRevisionId, the Presentor used to initialise figures, and
        /// Document.PartAssignments for the cover lookup.
        /// </summary>
        private readonly IHarnessDesign _mDesign;
        /// <summary>
        /// Loaded once in the constructor; TapeConfigSetName and PartList are read from it.
        /// </summary>
        private Revision _Rev;
        private readonly ArrayList _mTubeWidthList;
        /// <summary>
        /// Six entries built on OK, in this order: size, crimping mark, length, option, taping
        /// code, non-combine mark.
        /// </summary>
        public List<string> TextList { get; set; }
        /// <summary>
        /// A fresh copy of the chosen symbol's default figures, filled by LoadTubeSymbol during OK.
        /// </summary>
        public List<IFigure> TubeFigures { get; set; }
        public TubeAssignment Ta { get; set; }
        /// <summary>
        /// Description of the last clicked thumbnail; while it is empty, OK refuses to proceed, and
        /// it is the key that GetSelectedTube and LoadTubeWidthData match on.
        /// </summary>
        public string Description { get; set; }
        public string Alias { get; set; }
        /// <summary>
        /// Receives a new Guid each time LoadTubeSymbol succeeds.
        /// </summary>
        public string TubeId { get; set; }
        /// <summary>
        /// Thumbnail size in pixels; the grid step of 97 leaves a 2-pixel gap.
        /// </summary>
        private const int ImgW = 95;
        private const int ImgH = 95;
        /// <summary>
        /// Keys are connector assignment ids resolved with FindItem, values are cover sizes; null
        /// turns off auto-filled sizes and the mismatch check.
        /// </summary>
        private Dictionary<string, double> _coverSizeMap;
        private readonly IList<PartList> openPartnumberlist;
        /// <summary>
        /// Set to 1 and then overwritten with the tube's own LineType on OK; the value 3 enables
        /// the cover size comparison.
        /// </summary>
        public int LineType { get; set; }
        MongoRepository<HarnessSymbol> symbolDB;
        MongoRepository<HarnessDesignSymbolManager> symMgrDB;
        private readonly List<string> _tapetypelist = new List<string>();
        /// <summary>
        /// Written in tb_Option_KeyDown and read in the KeyPress that follows for the same
        /// keystroke; true when Ctrl is not held.
        /// </summary>
        private bool TF_Key = false;

        public InsertTube(IHarnessDesign design, Dictionary<string, double> coverSizeMap)
        {
            // Must run first, because the loaders below add viewers to xtraScrollableControl and
            // items to tp_Material.
            InitializeComponent();
            symMgrDB = HarnessAppSettings.HarnessSymbolManagerDB.GetRepository<HarnessDesignSymbolManager>();
            symbolDB = HarnessAppSettings.SymbolDB.GetRepository<HarnessSymbol>();
            _mDesign = design;
            _coverSizeMap = coverSizeMap;

            // _Rev has to be loaded before LoadTapeLibrary, which reads TapeConfigSetName from it.
            _Rev = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(_mDesign.ParentRevisionId);
            _mTubeWidthList = new ArrayList();
            LoadTubeData();
            LoadTapeLibrary();
            openPartnumberlist = _Rev.PartList;
        }

        /// <summary>
        /// A tube gets a thumbnail when it has a Description and an Alias and both its symbol
        /// manager and its symbol resolve; tubes are ordered by Description, and skipped tubes take
        /// no grid cell.
        /// </summary>
        private void LoadTubeData()
        {
            var tubeList = HarnessAppSettings.PartDB.Parts<Tube>();

            int top = 0;
            int left = 0;
            int idx = 0;

            // Cached files are named by tube Id, so a preview is rendered once and reused on later
            // runs until the file is removed.
            var path = Application.CommonAppDataPath + @"\TubeImage";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            foreach (var tube in tubeList.Where(tube => !string.IsNullOrEmpty(tube.Description) && !string.IsNullOrEmpty(tube.Alias)).OrderBy(t => t.Description))
            {
                var harnessDesignSymbolManager = symMgrDB.GetById(tube.SymbolId);
                if (harnessDesignSymbolManager == null) continue;

                var tubSym = symbolDB.GetById(harnessDesignSymbolManager.SymbolId);
                if (tubSym == null) continue;

                string imgFilePath = path + @"\" + tube.Id + ".jpg";

                var imgView = new ImageViewer();

                // 기존에 있던거는 다시 생성하지 않음. 오래시간 걸림.
                if (!File.Exists(imgFilePath))
                {
                    // An off-screen CadControl at thumbnail size renders the symbol so its bitmap
                    // can be saved.
                    var cadControl = new CadControl { Width = ImgW, Height = ImgH };

                    LoadTubeSymbolPreview(tubSym, cadControl);
                    var bitmap = cadControl.OffScreenBitmap;

                    if (bitmap != null)
                    {
                        var previewImage = bitmap.Clone() as Image;
                        previewImage.Save(imgFilePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }

                // Image.FromFile keeps the file open for as long as the image lives.
                var image = File.Exists(imgFilePath) ? Image.FromFile(imgFilePath) : null;

                // When no image exists, the viewer is still added but has no Tag, so clicking it
                // sets Description to null.
                if (image != null)
                {
                    if (imgView.Image != null) imgView.Image.Dispose();
                    imgView.LoadImage(image, tube.Id, ImgW, ImgH);
                    imgView.Tag = tube.Description;
                    imgView.Cursor = Cursors.Hand;
                }

                xtraScrollableControl.Controls.Add(imgView);
                // Controls[idx] is the viewer just added, because the scroll control holds only
                // these viewers and idx counts them.
                xtraScrollableControl.Controls[idx].Click += TubeButtonControlClick;
                xtraScrollableControl.Controls[idx].DoubleClick += TubeButtonControlDoubleClick;
                xtraScrollableControl.Controls[idx].MouseEnter += InsertTube_MouseEnter;
                xtraScrollableControl.Controls[idx].MouseLeave += InsertTube_MouseLeave;
                xtraScrollableControl.Controls[idx].KeyDown += form_KeyDown;

                imgView.Width = ImgW;
                imgView.Height = ImgH;
                imgView.IsThumbnail = true;
                imgView.Top = top;
                imgView.Left = left;

                // Six per row: idx 0 to 5 sit at left 0, 97 … 485; after idx 5, (5+1)%6 is 0, so
                // idx 6 starts at top 97, left 0.
                if ((idx + 1) % 6 == 0 && idx > 0)
                {
                    left = 0;
                    top += 97;
                }
                else
                {
                    left += 97;
                }

                idx++;
            }
        }

        /// <summary>
        /// Finds the tape manager whose name equals the revision's TapeConfigSetName and loads the
        /// distinct values of its segmentTapeList into the material combo, sorted.
        /// </summary>
        private void LoadTapeLibrary()
        {
            var tapetypelist = new List<string>();


            MFGTapeManager mfgTapeManager = HarnessAppSettings.BomManagerDB.Items<MFGTapeManager>(t => t.name.Equals(_Rev.TapeConfigSetName)).FirstOrDefault();
            if (mfgTapeManager == null)
            {
                // If no manager is found, a message naming the set is shown and tp_Material keeps
                // only its designer text "B" with no items.
                XtraMessageBox.Show("Tape Config list를 찾을 수 없습니다. - " + _Rev.TapeConfigSetName);
                return;
            }
            foreach (KeyValuePair<string, string> tapes in mfgTapeManager.segmentTapeList)
            {
                if (!tapetypelist.Contains(tapes.Value))
                    tapetypelist.Add(tapes.Value);
            }
            tapetypelist.Sort();
            tp_Material.Properties.Items.AddRange(tapetypelist);
        }

        /// <summary>
        /// Resolves the manager and then the symbol, returning false if either is missing, in which
        /// case OK just stops without a message.
        /// </summary>
        private bool LoadTubeSymbol(string symbolId)
        {
            var harnessDesignSymbolManager = symMgrDB.GetById(symbolId);
            if (harnessDesignSymbolManager == null) return false;

            var tubSym = symbolDB.GetById(harnessDesignSymbolManager.SymbolId);
            if (tubSym == null) return false;

            TubeId = Guid.NewGuid().ToString();
            IFigureContainer iFigureContainer;
            if (tubSym == null) return false;
            {
                // TypeNameHandling.Objects restores the concrete figure types recorded in the
                // symbol's JSON Content.
                iFigureContainer = JsonConvert.DeserializeObject<IFigureContainer>(tubSym.Content, new JsonSerializerSettings {TypeNameHandling = TypeNameHandling.Objects});
                TubeFigures = new List<IFigure>(iFigureContainer.DefaultFigures);
            }
            // The figures are initialised against the design's presentor, viewed as a CadControl.
            FigureLoaderHelper.InitFigure(_mDesign.Presentor as CadControl, TubeFigures);

            return true;
        }

        /// <summary>
        /// Each failed check returns early, so DialogResult stays unset and the form stays open.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Description))
            {
                XtraMessageBox.Show("Tube Symbol is not Exist");
                return;
            }

            LineType = 1;
            var tube = GetSelectedTube();

            if (tube == null)
            {
                XtraMessageBox.Show("Tube Library is not Exist");
                return;
            }

            LineType = tube.LineType;
            Alias = tube.Alias;
            bool isLoadTubeSymbol = LoadTubeSymbol(tube.SymbolId);
            if (!isLoadTubeSymbol) return;

            var tubeAssy = new TubeAssignment
                           {
                               PartId = tube.Id,
                               Description = Description,
                               Alias = this.Alias
                           };

            tubeAssy.OptionExpression.Content = tb_Option.Text;
            try
            {
                tubeAssy.Length = string.IsNullOrEmpty(tb_Length.Text) ? 0 : Convert.ToDouble(tb_Length.Text);
                tubeAssy.TappingTypeCode = tp_Material.Text;
                tubeAssy.TappingMethodCode = tp_Method.Text;
                tubeAssy.IsBeforeClampping = tb_Crimping.Checked;
                tubeAssy.NotCombine = tb_nonCombine.Checked;
                tubeAssy.notRoundDown = tb_sameLength.Checked;
                Ta = tubeAssy;
                // A "~" marks a range: "~5" becomes "0~5", giving range 0–5; "3~" becomes "3~99";
                // Width is 0. Beyond the first two parts, anything is ignored.
                if (tb_Size.Text.Contains("~"))
                {
                    string min = tb_Size.Text.Split('~')[0] == "" ? "0" : tb_Size.Text.Split('~')[0];
                    string max = tb_Size.Text.Split('~')[1] == "" ? "99" : tb_Size.Text.Split('~')[1];
                    tb_Size.Text = min + "~" + max;
                    Ta.WidthRange.Minimum = Convert.ToDouble(tb_Size.Text.Split('~')[0]);
                    Ta.WidthRange.Maximum = Convert.ToDouble(tb_Size.Text.Split('~')[1]);
                    Ta.Width = 0d;
                }
                else
                {
                    // A single size such as "3" sets Width 3 and widens the range to the full
                    // double span.
                    Ta.Width = string.IsNullOrEmpty(tb_Size.Text) ? 0 : Convert.ToDouble(tb_Size.Text);
                    Ta.WidthRange.Minimum = Double.MinValue;
                    Ta.WidthRange.Maximum = Double.MaxValue;

                }
            }
            catch (FormatException)
            {
                XtraMessageBox.Show("Length or Size is not a valid number");
                return;
            }

            // Example: size 5, crimping on, length 120, no option, material T, method B,
            // non-combine off gives "5", "%", "120", "", "-TB", "".
            TextList = new List<string>{
                                     tb_Size.Text == "" ? "0" : tb_Size.Text,
                                    tb_Crimping.Checked ? "%" : "x",
                                    tb_Length.Text == "" ? "0" : tb_Length.Text,
                                    tb_Option.Text == "" ? "" : tb_Option.Text,
                                    tp_Material.Text == "" ? "" : "-" + tp_Material.Text + tp_Method.Text,
                                    tb_nonCombine.Checked ? "★" : ""
                                };

            // Only when a map is given, the tube has LineType 3 and it is not "LC/TUBE(B)".
            // Non-matching options yield 0, which skips the check.
            double coverSize = _coverSizeMap == null ? 0 : GetCoverSizeByOption(tb_Option.Text);
            if (coverSize > 0 && tube.Description != "LC/TUBE(B)" && LineType == 3)
            {
                // This compares text, so a size typed as "5.0" differs from a cover size of 5 and
                // still raises the prompt.
                if (tb_Size.Text != coverSize.ToString())
                {
                    DialogResult result = XtraMessageBox.Show("인접한 커넥터의 커버 사이즈와 콜게이트 사이즈가 다릅니다.\n계속 진행하시겠습니까?", "Check C/TUBE Size",
                                                             MessageBoxButtons.OKCancel,
                                                             MessageBoxIcon.Question);
                    // Cancel puts focus back on the size box and leaves the form open for a
                    // correction.
                    if (result != DialogResult.OK)
                    {
                        tb_Size.Focus();
                        return;
                    }
                }
            }
            // Setting DialogResult on a modal form closes it, and the caller then reads Ta,
            // TextList, TubeFigures, Alias and LineType.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Queries the part DB again on each call; when several tubes share a description, the
        /// first one returned is used.
        /// </summary>
        private Tube GetSelectedTube()
        {
            var tubelist = HarnessAppSettings.PartDB.Parts<Tube>();
            return tubelist.FirstOrDefault(tube => tube.Description == Description);
        }

        /// <summary>
        /// Every figure is given a new Guid UniqueName, and the layers are initialised before the
        /// container is assigned; ZoomDocumentArea fits the symbol into the control.
        /// </summary>
        private void LoadTubeSymbolPreview(HarnessSymbol tubeSym, CadControl buttonCadControl)
        {
            var iFigureContainer = JsonConvert.DeserializeObject<IFigureContainer>(tubeSym.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
            foreach (var figure in iFigureContainer.DefaultFigures)
                figure.UniqueName = Guid.NewGuid().ToString();
            var basicFigureContainer = new BasicFigureContainer(buttonCadControl) { SaveFigures = new List<IFigure>(iFigureContainer.DefaultFigures), Layers = iFigureContainer.Layers };


            FigureLoaderHelper.InitLayers(buttonCadControl, basicFigureContainer);
            buttonCadControl.FigureContainer = basicFigureContainer;
            buttonCadControl.ZoomDocumentArea();
        }

        /// <summary>
        /// Because of the break, only the first tube with this description is used: its spec sizes
        /// fill the combo, and TUBE_OPEN tubes default both taping codes to "B", others to empty.
        /// </summary>
        private void LoadTubeWidthData(string tubeDesc)
        {
            _mTubeWidthList.Clear();
            tb_Size.Properties.Items.Clear();

            var tubeList = HarnessAppSettings.PartDB.Parts<Tube>();
            foreach (var tube in tubeList.Where(tube => tube.Description == tubeDesc))
            {
                foreach (TubeSpec t in tube.Specifications)
                {
                    tb_Size.Properties.Items.Add(t.Size);
                }
                tp_Material.Text = tube.SubType.Equals("TUBE_OPEN") ? "B" : "";
                tp_Method.Text = tube.SubType.Equals("TUBE_OPEN") ? "B" : "";

                // For LineType 3 other than "LC/TUBE(B)", the size is taken from the cover size
                // for the current option (0 when none matches); with several covers it is shown in
                // red with a hint. If the map is null or empty, the size text is left as it was.
                if (tube.LineType == 3 && tube.Description != "LC/TUBE(B)")
                {
                    if (_coverSizeMap != null)
                    {
                        if (_coverSizeMap.Count != 0)
                        {
                            var coverSize = GetCoverSizeByOption(tb_Option.Text);
                            if (_coverSizeMap.Count == 1)
                            {
                                tb_Size.Text = coverSize.ToString();
                            }
                            else if (_coverSizeMap.Count > 1)
                            {
                                tb_Size.Text = coverSize.ToString();
                                tb_Size.ToolTip = "Select cover size by option expression";
                                tb_Size.ForeColor = Color.Red;
                            }
                        }
                    }
                }
                else
                {
                    tb_Size.Text = "0";
                }
                break;
            }
        }

        private void TpMaterialSelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty material disables and clears the method code; a non-string EditValue counts
            // as not empty.
            tp_Method.Enabled = (tp_Material.EditValue as string) != "";
            if ((tp_Material.EditValue as string) == "") tp_Method.Text = "";
        }

        /// <summary>
        /// Every child is treated as an ImageViewer; all are deactivated before the clicked one is
        /// highlighted.
        /// </summary>
        private void TubeButtonControlClick(object sender, EventArgs e)
        {
            ImageViewer iv = sender as ImageViewer;

            foreach (var control in xtraScrollableControl.Controls)
            {
                (control as ImageViewer).IsActive = false;
            }

            iv.IsActive = true;

            // Clicking the same tube again returns before LoadTubeWidthData runs, so any size
            // already typed is kept.
            if (string.IsNullOrEmpty(Description))
                Description = iv.Tag as string;
            else if (Description.Equals(iv.Tag as string))
                return;

            Description = iv.Tag as string;

            LoadTubeWidthData(Description);
        }

        private void InsertTube_MouseEnter(object sender, EventArgs e)
        {
            ImageViewer iv = sender as ImageViewer;
            string tip = iv.Tag as string;
            // The hint shows the tube description stored in the viewer's Tag.
            m_toolTipController.ShowHint(tip, iv, ToolTipLocation.BottomLeft);
        }

        private void InsertTube_MouseLeave(object sender, EventArgs e)
        {
            m_toolTipController.HideHint();
        }

        private void tb_Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // SuppressKeyPress keeps Enter from reaching tb_Option_KeyPress and opening the
                // option editor.
                OKButton.PerformClick();
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.Escape)
                this.Dispose();

            TF_Key = (ModifierKeys != Keys.Control);     // Ctrl + Key이벤트
        }

        /// <summary>
        /// Without Ctrl, a typed character is swallowed and FrmOptionEditor opens beside the option
        /// box; the text is replaced by _ValidOption only when that editor returns OK, with the
        /// caret placed at the end. Ctrl combinations pass through as normal input.
        /// </summary>
        private void tb_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                e.Handled = true;
                Point BottomPointOfOptionLbl = new Point(tb_Option.Right, tb_Option.Bottom);
                Point BottomPointOfScreen = PointToScreen(BottomPointOfOptionLbl);
                FrmOptionEditor frmOptionEditor = new FrmOptionEditor(openPartnumberlist, tb_Option.Text, BottomPointOfScreen);
                frmOptionEditor.ShowDialog();
                if (frmOptionEditor.DialogResult == DialogResult.OK)
                {
                    tb_Option.Text = frmOptionEditor._ValidOption;
                    tb_Option.SelectionStart = tb_Option.Text.Length;
                }
            }
            else e.Handled = false;
        }

        /// <summary>
        /// Checking forces the length to "0" and locks the box; the flag is stored as notRoundDown
        /// on OK.
        /// </summary>
        private void tb_sameLength_CheckedChanged(object sender, EventArgs e)
        {
            if (tb_sameLength.Checked)
            {
                tb_Length.Text = "0";
                tb_Length.Enabled = false;
            }
            else
            {
                tb_Length.Enabled = true;
            }
            
        }

        /// <summary>
        /// Shared by most controls: Enter runs the full OK path and Escape disposes the form.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                OKButton.PerformClick();

            if (e.KeyCode == Keys.Escape)
                this.Dispose();
        }

        /// <summary>
        /// The Click fired by the first press has already set Description, so OK sees the
        /// selection.
        /// </summary>
        private void TubeButtonControlDoubleClick(object sender, EventArgs e)
        {
            OKButton.PerformClick();
        }

        /// <summary>
        /// Recomputes the size for the new option and resets the colour to black, which undoes the
        /// red set in LoadTubeWidthData; does nothing without a map.
        /// </summary>
        private void tb_Option_EditValueChanged(object sender, EventArgs e)
        {
            if (_coverSizeMap == null) return;

            var tubeOption = tb_Option.Text;
            double size = GetCoverSizeByOption(tubeOption);

            tb_Size.Text = size.ToString();
            tb_Size.ForeColor = Color.Black;
        }

        /// <summary>
        /// For each connector key whose option text equals the tube option exactly, scans its
        /// SUB_COVER assignments with that same option; each match sets the size to that key's
        /// value, so the last match wins, and 0 means none matched.
        /// </summary>
        private double GetCoverSizeByOption(string tubeOption)
        {
            double size = 0;
            foreach (string key in _coverSizeMap.Keys)
            {
                ConnectorAssignment coverConnAssignment = _mDesign.Document.PartAssignments.FindItem<ConnectorAssignment>(key);
                string CovOptStr = coverConnAssignment.OptionExpression.Content;

                    if (tubeOption == CovOptStr)//Cover에 잡힌 옵션이 Tube 옵션과 동일하면
                    {
                        foreach (AssignmentInfo ai in coverConnAssignment.AssociatedPartAssignments.Values)//Cover와 연결되어 있는 Sub PartAttachment 를 찾는다.
                        {
                            var dAssy = ai.AssignmentItem as DefaultAssignment;
                            if (dAssy == null)
                                continue;

                            if (dAssy.Type != "SUB_COVER")
                                continue;

                            string subCovOptStr = dAssy.OptionExpression.Content;

                            if (tubeOption == subCovOptStr)// Cover 옵션과 SubCover 옵션이 같다면
                                size = _coverSizeMap[key];
                        }
                    }
            }
            return size;
        }

    }
}
