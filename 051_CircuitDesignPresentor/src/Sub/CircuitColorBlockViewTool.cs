/*
 * Overlays the active CAD view with colour blocks for wire text, or with a layout drawing when
 * group detail data is supplied, and prints a three-line caption on top. The constructor looks up
 * which figure ids must stay hidden for the part, strips every other id from the container's
 * hidden set, and then fills _result through initData or initDataGp. Redraw paints _result and the
 * caption whenever the view repaints. Escape puts the hidden set back to that starting list. The
 * mouse handlers do nothing.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Helper;
using LocalizationPackage;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex.Command;
using CircuitDesignPackage;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Sub
{
    public class CircuitColorBlockViewTool : CreateHarnessTool, IController
    {
        IApp _app;
        MFGPartNumberData _part;
        /// <summary>
        /// Keys are the unique names of figures that stay hidden for this part; ClearUnvisibleFs
        /// keeps these ids and initData skips figures listed here.
        /// </summary>
        Dictionary<string, string> _uf;
        GroupDetailData _gData;

        IViewHandler _vh;
        ViewInfo _vi;
        CadControl _cadControl;

        /// <summary>
        /// _uf has to be filled before ClearUnvisibleFs and initData run, because both read it; the
        /// figures initDataGp hides are added after the clear, so they survive it.
        /// </summary>
        public CircuitColorBlockViewTool(IApp app, ICircuitDesign design, MFGPartNumberData part, GroupDetailData gData = null) : base(design)
        {
            _app = app;
            _part = part;
            _gData = gData;
            _vh = app.ActiveDesign.Presentor.View.ViewHandler;
            _vi = app.ActiveDesign.Presentor.View.ViewInformation;
            _cadControl = app.ActiveDesign.Presentor as CadControl;
            _uf = SubHelper.GetPartDrawingUnvisibleFs(design, part, null, null); ;

            ClearUnvisibleFs();

            if (_gData == null) initData();
            else initDataGp(_gData.Group);
        }

        protected override void Initialize()
        {
        }

        #region [Method - UnVisbleFs Init]

        /// <summary>
        /// Removes each hidden figure id that is not a key in _uf, leaving only the part's own
        /// hidden figures.
        /// </summary>
        public void ClearUnvisibleFs()
        {
            // The ids are copied to a list first, so deleting figures inside the loop does not
            // change the collection being enumerated.
            var uFsIds = _cadControl.FigureContainer.UnvisibleFigureIds.Values.ToList();
            foreach (var fId in uFsIds)
            {
                if (_uf.ContainsKey(fId)) { }
                else _cadControl.FigureContainer.DeleteUnvisibleFigure(fId);
            }
        }

        #endregion [Method - UnVisbleFs Init]

        #region [Method - Run Init]

        /// <summary>
        /// Figures painted by Redraw; initData appends to it, while initDataGp replaces it
        /// outright.
        /// </summary>
        List<IFigure> _result = new List<IFigure>();

        void initData()
        {
            //1. 자료 세팅
            var etcHelp = new EtcHelper(MFGMemCachedLib.LibColor);
            // Wire data is looked up by whpa name; a whpa with no entry, no figure on the text
            // layer, or a hidden figure gets no block.
            var eData = SubExClass.WireMap(_design);
            var layer = AppHelper.GetLayer(_design, MfgLayerCategory.MfgWhpaText);
            var whpas = SubExClass.Whpas(_design, -6998);

            //2. 데이터 추가
            foreach (var whpa in whpas)
            {
                if (!eData.ContainsKey(whpa.Name)) continue;
                var fig = layer.FindFigure(whpa.Id);
                if (fig == null) continue;
                if (_uf.ContainsKey(fig.UniqueName)) continue;

                // The block is sized to the text figure's height and takes its colour and size
                // from the wire entry; a null result is skipped.
                var res = etcHelp.GetColorBlock(_vh, fig.FitBox.Height, eData[whpa.Name].COL, eData[whpa.Name].SQUA, "");
                if (res == null) continue;

                // Centres the block on the text figure: a figure centred at (10,5) and a block
                // centred at (2,1) gives a move of (8,4).
                res.Move(new Vector2D(fig.FitBox.CenterX - res.FitBox.CenterX, fig.FitBox.CenterY - res.FitBox.CenterY));
                _result.Add(res);
            }
            //3. Control Render
            _cadControl.RenderAll(true);
        }

        void initDataGp(string gp)
        {
            var cd = new CreateLayoutDrawing(_app, _part, gp, _gData);
            // Item1 holds figures to hide, registered by key in the container; Item2 becomes the
            // complete drawing list.
            var pair = cd.GetFigures(false);

            foreach (var uF in pair.Item1)
            {
                _cadControl.FigureContainer.AddUnvisibleFigure(uF.Key);
            }

            _result = pair.Item2;
            _cadControl.RenderAll(true);
        }


        #endregion [Method - Run Init]

        #region [Method - Mouse Event]

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Escape also removes the figures hidden by initDataGp unless their ids are in _uf,
            // and then rerenders.
            if (e.KeyCode == Keys.Escape)
            {
                ClearUnvisibleFs();
                _cadControl.RenderAll(true);
            }
        }

        private void CanMove(MouseEventArgs e)
        {
            _design.Presentor.View.UpdateDynamicView();
        }

        #endregion [Method - Mouse Event]

        #region [Method - Render]

        public void Update()
        {
        }

        /// <summary>
        /// 결과 도형과 안내 문구(취소 키, 제목, 품번 또는 배치도 정보)를 화면에 그린다.
        /// </summary>
        /// <param name="graphics"></param>
        public void Redraw(Graphics graphics)
        {
            _vi.RenderGraphics = graphics;
            foreach (var r in _result)
            {
                r.Draw(_vi, _design.Presentor.View.ViewHandler);
            }

            string cancelp = "Cancel: ESC";
            string tp = "View Wire Color";
            string bp = _part == null ? "Partnumber : ALL" : "Partnumber : " + _part.PartNumber;
           
            // With group data, the part line moves up into the title slot and the bottom line
            // shows the group with its Insert/Total position.
            if (_gData != null)  
            {
                tp = _part == null ? "Partnumber : ALL" : "Partnumber : " + _part.PartNumber;
                bp = "Layout drawing : " + _gData.Group + " (" + _gData.Insert + "/" + _gData.Total + ")";
            }
            
            var font = GraphicsFactory.GetFont("Arial");
            // Text offsets are in scaled units, so the lines of 1.2 units sit 18 pixels apart and
            // the font grows by the same factor.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(cancelp, font, Brushes.White, 0.0f, 0.0f);
            graphics.DrawString(tp, font, Brushes.White, 0.0f, 1.2f);
            graphics.DrawString(bp, font, Brushes.White, 0.0f, 2.4f);
            // Resets the transform so that later drawing on this Graphics is not scaled by 15.
            graphics.ResetTransform();

            
        }

        #endregion [Method - Render]
    }
}
