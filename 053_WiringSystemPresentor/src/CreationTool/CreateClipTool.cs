/*
 * Places a clip on a chosen node with one left click, after Space has turned it in quarter turns.
 * The constructor folds an angle above 90 and up to 270 back by 180, turns a preview copy of the
 * clip by it about the node's center, and builds the optional texts and image from ClipInfo around
 * the unturned clip. Each Space advances a counter through 0 to 3 and turns the preview another 90
 * degrees. A left click then turns the real clip, texts and image by the mapped quarter turn plus
 * the folded angle and runs FBDClipCreation with them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Entity; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class CreateClipTool : CreateHarnessTool, IController
    {
        private ClipInfo _clipInfo;
        private double _angle;
        private int _rotationAngleCount = 0;
        private IFigure _clipFigure;
        /// <summary>
        /// Preview only: turned on construction and by each Space, and never handed to the creation
        /// command.
        /// </summary>
        private IFigure _copyClipFigure;
        private IFigure _selNodeF;
        /// <summary>
        /// Maps the Space counter 0..3 to an extra turn of 0, 90, 180 or 270 degrees.
        /// </summary>
        private Dictionary<int, double> _angleMap;
        private TextFigure _intTxtF = null;
        private TextFigure _taldavexTxtF = null;
        private TextFigure _sectionATf = null;
        private TextFigure _sectionBTf = null;
        private TextFigure _clipcodeTxtF = null;
        private ImageFigure _imageF = null;

        #region Constructor
        public CreateClipTool(IHarnessDesign design, IFigure selNodeF, double angle, IFigure clipF, ClipInfo clipInfo)
            : base(design)
        {
            _clipInfo = clipInfo;
            _clipFigure = clipF;
            _copyClipFigure = clipF.Copy();
            // Example: 200 becomes 20 and 270 becomes 90, while 90 and 300 stay as they are.
            if (angle > 90 && angle <= 270)
                angle = angle - 180;
            _copyClipFigure = _copyClipFigure.RotateAt(angle, new PointD(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY));
            _selNodeF = selNodeF;
            _angle = angle;
            CreateAngleMap();
            CreateTextFigures();
        }
        #endregion

        private void CreateAngleMap()
        {
            _angleMap = new Dictionary<int, double>();
            _angleMap.Add(0, 0);
            _angleMap.Add(1, 90);
            _angleMap.Add(2, 180);
            _angleMap.Add(3, 270);
        }

        /// <summary>
        /// Each text or image is built only when its ClipInfo value is non-empty, so any of these
        /// fields can stay null; all are placed against the clip before any turn.
        /// </summary>
        private void CreateTextFigures()
        {
            if (!string.IsNullOrEmpty(_clipInfo.InternalNumber))
            {
                _intTxtF = FBDHelper.CreateClipTextFigure(Design, _clipFigure, _clipInfo.InternalNumber, Color.Blue, 5, HarnessTags.ClipAnnotation);
            }
            if (!string.IsNullOrEmpty(_clipInfo.TALDAVEXPartNumber))
            {
                _taldavexTxtF = FBDHelper.CreateClipTextFigure(Design, _clipFigure, _clipInfo.TALDAVEXPartNumber, Color.Red, 1, HarnessTags.ClipAnnotation);
            }
            if (!string.IsNullOrEmpty(_clipInfo.SectionCode))
            {
                _sectionATf = FBDHelper.CreateClipSectionCodeText(Design, _clipFigure, _clipInfo.SectionCode, HarnessTags.ClipSectionA, _clipInfo.ClipType);
                _sectionBTf = FBDHelper.CreateClipSectionCodeText(Design, _clipFigure, _clipInfo.SectionCode, HarnessTags.ClipSectionB, _clipInfo.ClipType);
            }
            if (!string.IsNullOrEmpty(_clipInfo.ClipCode))
            {
                _clipcodeTxtF = FBDHelper.CreateClipTextFigure(Design, _clipFigure, _clipInfo.ClipCode, Color.Magenta, 9, HarnessTags.ClipCode);
            }
            if (!string.IsNullOrEmpty(_clipInfo.ImageId))
            {
                _imageF = FBDHelper.GetClipImageFigure(_clipFigure, _clipInfo);
            }
        }

        /// <summary>
        /// Turns the real clip and its annotations about the node's center by the current count's
        /// quarter turn plus the folded angle, matching the preview. Example: folded angle 20 and
        /// two Spaces give count 2 and a turn of 200, the same as the preview's 20 + 90 + 90.
        /// </summary>
        private void ClipAndRelationFigureRotate()
        {
            if (_angleMap.ContainsKey(_rotationAngleCount))
            {
                bool isExecutionRequired = false;
                double angle90 = _angleMap[_rotationAngleCount];
                double angle = angle90 + _angle;
                PointD pt = new PointD(_selNodeF.FitBox.CenterX, _selNodeF.FitBox.CenterY);
                // For the 90 and 180 extra turns, each text is then turned a further -180 about
                // its own center after the shared turn.
                if (_rotationAngleCount == 1 || _rotationAngleCount == 2)
                    isExecutionRequired = true;

                if (_clipFigure != null)
                    _clipFigure = _clipFigure.RotateAt(angle, pt);
                if (_intTxtF != null)
                {
                    _intTxtF = _intTxtF.RotateAt(angle, pt) as TextFigure;
                    if (isExecutionRequired)
                        _intTxtF = _intTxtF.RotateAt(-180, new PointD(_intTxtF.FitBox.CenterX, _intTxtF.FitBox.CenterY)) as TextFigure;
                }
                if (_taldavexTxtF != null)
                {
                    _taldavexTxtF = _taldavexTxtF.RotateAt(angle, pt) as TextFigure;
                    if (isExecutionRequired)
                        _taldavexTxtF = _taldavexTxtF.RotateAt(-180, new PointD(_taldavexTxtF.FitBox.CenterX, _taldavexTxtF.FitBox.CenterY)) as TextFigure;
                }
                if (_sectionATf != null)
                {
                    _sectionATf = _sectionATf.RotateAt(angle, pt) as TextFigure;
                    if (isExecutionRequired)
                        _sectionATf = _sectionATf.RotateAt(-180, new PointD(_sectionATf.FitBox.CenterX, _sectionATf.FitBox.CenterY)) as TextFigure;
                }
                if (_sectionBTf != null)
                {
                    _sectionBTf = _sectionBTf.RotateAt(angle, pt) as TextFigure;
                    if (isExecutionRequired)
                        _sectionBTf = _sectionBTf.RotateAt(-180, new PointD(_sectionBTf.FitBox.CenterX, _sectionBTf.FitBox.CenterY)) as TextFigure;
                }
                if (_clipcodeTxtF != null)
                {
                    _clipcodeTxtF = _clipcodeTxtF.RotateAt(angle, pt) as TextFigure;
                    if (isExecutionRequired)
                        _clipcodeTxtF = _clipcodeTxtF.RotateAt(-180, new PointD(_clipcodeTxtF.FitBox.CenterX, _clipcodeTxtF.FitBox.CenterY)) as TextFigure;
                }
                if (_imageF != null)
                {
                    // The image's Tag is read before the turn and set again on the result, so the
                    // rotated image carries the same Tag.
                    var tag = _imageF.Tag;
                    _imageF = _imageF.RotateAt(angle, pt) as ImageFigure;
                    _imageF.Tag = tag;
                }
                isExecutionRequired = false;
            }
        }



        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The turn is applied once, just before the command is built, so the figures
                // handed to FBDClipCreation are in their final position.
                ClipAndRelationFigureRotate();
                var command = new FBDClipCreation(Design, _clipFigure, _selNodeF, _clipInfo, _intTxtF, _taldavexTxtF, _sectionATf, _sectionBTf, _clipcodeTxtF, _imageF);
                command.Execute();
                Design.Presentor.View.RestoreSelectionMode();
                Design.Presentor.View.RenderAll(true);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e) { }

        public void OnMouseUp(MouseEventArgs e) { }

        public void OnKeyDown(KeyEventArgs e)
        {
            var key = e.KeyCode;
            if (key != Keys.Space) return;
            // Counter and preview advance together, keeping the preview's turn equal to what a
            // click will apply; after 270 the counter wraps to 0 as the preview completes a full
            // turn.
            IncreaseRotationCounter();
            SetRotationFigure();
            Design.Presentor.View.UpdateDynamicView();
        }

        public void Update()
        {
        }

        /// <summary>
        /// The mode label is drawn at the top-left under a 15x scale; the second line sits 1.2
        /// scaled units, 18 device units, below the first.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                if (_copyClipFigure != null)
                    _copyClipFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);

                string str = "[Clip Create Mode]";
                string str1 = "Cancle : ESC";
                var font = GraphicsFactory.GetFont("Arial");
                graphics.ScaleTransform(15, 15);
                graphics.DrawString(str, font, Brushes.White, 0, 0);
                graphics.DrawString(str1, font, Brushes.White, 0, 1.2F);
                graphics.ResetTransform();
            }
        }

        protected override void Initialize()
        {

        }

        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= -1;
            }
        }

        private void IncreaseRotationCounter()
        {
            // Wraps after 3, so the counter only takes 0 to 3 and each value has an entry in
            // _angleMap.
            if (_rotationAngleCount >= 3)
            {
                _rotationAngleCount = 0;
            }
            else
            {
                _rotationAngleCount++;
            }
        }

        private void SetRotationFigure()
        {
            _copyClipFigure = _copyClipFigure.RotateAt(90, new PointD(_selNodeF.FitBox.CenterX, _selNodeF.FitBox.CenterY));
        }
    }
}
