using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.Linq;

using NLog;

using MongoDB.Driver;
using MongoDB.Bson;
using MongoRepository;

using DevExpress.XtraEditors.ButtonPanel;

// using CadDataTypes; (no file declares this namespace)

using DevExpress.XtraBars;

using CircuitDesignCommands;
// using CircuitDesignCommands.Action; (no file declares this namespace)


using ZenbeNex;
using ZenbeNex.Command;

using ZenbeNex.Controller;
using ZenbeNex.View;

// using Lemonade.CadSytemInterface; (no file declares this namespace)

using GuiLabs;
using GuiLabs.Canvas;
using GuiLabs.Undo;
using GuiLabs.Canvas.Controls;
using GuiLabs.Canvas.Events;
using GuiLabs.Canvas.Renderer;

using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

using WW.Cad.Drawing;
using WW.Cad.Drawing.GDI;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Items; (no file declares this namespace)
using CircuitDesignPackage.Foundation;
// using CircuitDesignPackage.Foundation.CircuitElements; (no file declares this namespace)
using CircuitDesignPackage.Data;

// using CircuitDesignPresentor.DB; (no file declares this namespace)
// using CircuitDesignPresentor.DB.CircuitDocument; (no file declares this namespace)
// using CircuitDesignPresentor.DB.Cache; (no file declares this namespace)
// using CircuitDesignPresentor.DB.Query; (no file declares this namespace)
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Estimator; (no file declares this namespace)

// using WiringSystem.Logic.ChsIO; (no file declares this namespace)
// using ExternalIO; (no file declares this namespace)

using PanelUI.ProjectMgr;

// using InteractiveToolTip.View.Factory; (no file declares this namespace)

// using DBAccess; (no file declares this namespace)

using Localization;
using LocalizationPackage;

using DialogUI;

using NetDataPkg;
using DevExpress.XtraLayout;

using DevExpress.XtraTab;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Customization;
// using CircuitDesignCommands.View; (no file declares this namespace)
// using TooltipSrv.SignalServices; (no file declares this namespace)
using MongoRepository.Document;
// using CircuitDesignPresentor.DB.Drawing; (no file declares this namespace)

namespace ProjectSystem
{
    /// <summary>
    /// Starts the drawing tools. Each shape command first sets the repeat type, so the same tool
    /// can be started again later, then sets draw mode and puts the tool in place on the current
    /// view.
    /// </summary>
    public class PrimitiveDrawingCmdMgr : CmdMgr
    {
        /// <summary>
        /// Default fill for the filled shape tools, used in place of a color chosen by the user.
        /// </summary>
        private readonly Color _basicFillColor = Color.SkyBlue;

        public PrimitiveDrawingCmdMgr(IApp app)
            : base(app)
        {
        }

        #region 도형 그리기 명령 메서드, DrawMode가 true면 그린다.

        /// <summary>
        /// 직선 그리기를 수행한다. DrawTool을 지정한다.
        /// </summary>
        /// <returns></returns>
        public bool AddLineSegment()
        {
            _app.RepeatFactory.repeatType = RepeatType.LINE;
            _app.DrawMode = true;

            return SetDrawTool(Drawings.Line);
        }

        /// <summary>
        /// 중심을 지정함으로써 원호를 그린다.
        /// </summary>
        /// <returns></returns>
        public bool AddArc()
        {
            _app.RepeatFactory.repeatType = RepeatType.ARC;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.ArcFromCenterRadiusAngle);
        }

        /// <summary>
        /// 원호의 처음, 끝 지점을 지정하여 중간 지점을 지정하여 원호를 그린다.
        /// </summary>
        /// <returns></returns>
        public bool Add3PointArc()
        {
            _app.RepeatFactory.repeatType = RepeatType.ARC_START_END_MIDDLE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.ArcFromStartEndMiddle);
        }

        /// <summary>
        /// 경계선만 있는 원을 그린다.
        /// </summary>
        /// <returns></returns>
        public bool AddCircle()
        {
            _app.RepeatFactory.repeatType = RepeatType.CIRCLE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.Circle);
        }

        /// <summary>
        /// 경계선과 채움색이 존재하는 원을 그린다.
        /// </summary>
        /// <returns></returns>
        public bool AddFillCircle()
        {
            _app.RepeatFactory.repeatType = RepeatType.FILLCIRCLE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.FillCircle);
        }

        /// <summary>
        /// 경계선만 존재하는 타원을 그린다.
        /// </summary>
        /// <returns></returns>
        public bool AddEllipse()
        {
            _app.RepeatFactory.repeatType = RepeatType.ELLIPSE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.Ellipse);
        }

        /// <summary>
        /// 경계선과 채움색이 존재하는 타원을 그린다.
        /// </summary>
        /// <returns></returns>
        public bool AddFillEllipse()
        {
            _app.RepeatFactory.repeatType = RepeatType.FILLELLIPSE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.FillEllipse);
        }

        /// <summary>
        /// 자유형 곡선을 그린다.
        /// </summary>
        /// <returns></returns>
        public bool AddCurve()
        {
            _app.RepeatFactory.repeatType = RepeatType.BEZIERSPLINE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.Curve);
        }

        /// <summary>
        /// 일정 개수의 점을 지정하여 다각형 형태의 곡선을 만든다.
        /// 점 여부는 오른쪽 버튼을 클릭하여 완료시킨다.
        /// </summary>
        /// <returns></returns>
        public bool AddPolyline()
        {
            _app.RepeatFactory.repeatType = RepeatType.POLYLINE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.Polyline);
        }

        /// <summary>
        /// 일정 개수의 점을 지정하여 다각형 형태의 경계선을 만든다. 끝점을 지정하기 위해서 오른쪽 버튼을 클릭시킨다.
        /// </summary>
        /// <returns></returns>
        public bool AddPolygon()
        {
            _app.RepeatFactory.repeatType = RepeatType.POLYGON;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.Polygon);
        }

        /// <summary>
        /// 일정 개수의 점을 지정하여 다각형 형태의 경계선과 채움색을 만든다. 끝점을 지정하기 위해서 오른쪽 버튼을 클릭시킨다.
        /// </summary>
        /// <returns></returns>
        public bool AddFillPolygon()
        {
            _app.RepeatFactory.repeatType = RepeatType.FILLPOLYGON;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.FillPolygon);
        }

        /// <summary>
        /// 두점을 찍어서 만들어지는 대각선 좌표의 사각형을 경계선으로만 만든다.
        /// </summary>
        /// <returns></returns>
        public bool AddRect()
        {
            _app.RepeatFactory.repeatType = RepeatType.RECTANGLE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.Rectangle);
        }

        /// <summary>
        /// 두점을 찍어서 만들어지는 대각선 좌표의 사각형을 경계선과 채움색으로 만든다.
        /// </summary>
        /// <returns></returns>
        public bool AddFillRect()
        {
            _app.RepeatFactory.repeatType = RepeatType.FILLRECTANGLE;
            _app.DrawMode = true;
            return SetDrawTool(Drawings.FillRectangle);
        }
        #endregion

        /// <summary>
        /// Annotation을 추가한다.
        /// </summary>
        /// <returns></returns>
        public bool AddText()
        {
            // The text tool waits for the user to place the figure, so this always returns false,
            // even after the paste tool has been set.
            ICadPresentor presenter = CAD;
            if (presenter == null) return false;

            _app.RepeatFactory.repeatType = RepeatType.TEXT;

            var dlg = new DlgSinglelineText(string.Empty, true, CAD.View.SurfaceColor, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                CircuitDesignPackage.Data.TextProperties textProps = CircuitDesignPresentor.Util.GUIUtil.GetTextProperties(dlg);
                IFigure tf;
                // An aligned text box keeps its align category; plain text has none.
                if (dlg.ceUseAlignBox.Checked)
                {
                    var atf = new AlignBoxTextFigure(textProps.Content, textProps.FontFamily,
                                                            textProps.Style, new PointD(0, 0),
                                                            textProps.Height)
                    {
                        FillColor = textProps.Color
                    };
                    ((BaseFigure)atf).Tag = textProps.Tag;
                    atf.AlignCategory = textProps.AlignCatg;
                    tf = atf;
                }
                else
                {
                    var t = new TextFigure(textProps.Content, textProps.FontFamily,
                                        textProps.Style, new PointD(0, 0),
                                        textProps.Height)
                    {
                        FillColor = textProps.Color
                    };
                    ((BaseFigure)t).Tag = textProps.Tag;

                    tf = t;
                }

                PasteDrawTool tool =
                        new PasteDrawTool(presenter, new List<IFigure>() { tf }, false);

                presenter.Controller = tool;
            }

            return false;
        }

        /// <summary>
        /// Table을 추가한다.
        /// </summary>
        /// <returns></returns>
        public bool AddTable()
        {
            var dlg = new InsertTableDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Tool 선택
                _app.RepeatFactory.repeatType = RepeatType.TABLE;
                var rows = dlg.Rows;
                var cols = dlg.Cols;
                // Rows and columns come straight from the dialog; the table tool decides how a
                // figure of that size is drawn.
                var tool = new TableTool(CAD, new TableCreationInfo(rows, cols));
                CAD.Controller = tool;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 사진을 추가한다.
        /// </summary>
        /// <returns></returns>
        public bool AddImage()
        {
            // A null current design means no document is open, so the image tool is not started.
            if (CurrentDesign == null) return false;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = CurrentDesign.App.Localizer.GetCaption(MenuStrings.SEL_IMAGE);
            ofd.Filter = "Image files (*.jpg, *.png, *.bmp)|*.jpg;*.png;*.bmp";

            ofd.FilterIndex = 1;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                _app.RepeatFactory.repeatType = RepeatType.IMAGE;
                string filePath = ofd.FileName;
                if (filePath.Length > 0)
                {
                    // The image is loaded from disk at once; the file path is kept too, so the
                    // figure can refer to it.
                    Image img = Image.FromFile(filePath);
                    ICadPresentor presenter = CAD;
                    var tool = new RectDrawTool(presenter);

                    tool.ImgSrc = img;
                    tool.ImageFilePath = filePath;

                    presenter.Controller = tool;

                    // The dialog is disposed on both paths, before each return.
                    ofd.Dispose();

                    return true;
                }
            }

            ofd.Dispose();
            return false;
        }

        /// <summary>
        /// 표 내부의 셀에서 한줄을 위로 보낸다.
        /// </summary>
        /// <returns></returns>
        public bool AddRowAbove()
        {
            bool pushed = InsertCells(CellInsertPosition.Upper);

            return pushed;
        }

        /// <summary>
        /// 표 내부의 셀에서 한줄을 아래로 보낸다.
        /// </summary>
        /// <returns></returns>
        public bool AddRowBelow()
        {
            bool pushed = InsertCells(CellInsertPosition.Below);

            return pushed;
        }

        /// <summary>
        /// 표 내부의 셀에서 한줄을 왼쪽으로 보낸다.
        /// </summary>
        /// <returns></returns>
        public bool AddColLeft()
        {
            bool pushed = InsertCells(CellInsertPosition.Left);

            return pushed;
        }

        /// <summary>
        /// 표 내부의 셀에서 한줄을 오른쪽으로 보낸다.
        /// </summary>
        /// <returns></returns>
        public bool AddColRight()
        {
            bool pushed = InsertCells(CellInsertPosition.Right);

            return pushed;
        }

        /// <summary>
        /// 표 내부의 셀에서 한줄을 삭제한다.
        /// </summary>
        /// <returns></returns>
        public bool DeleteRow()
        {
            bool pushed = DeleteCells(TableCatg.Row);

            return pushed;
        }

        /// <summary>
        /// 표 내부의 셀에서 한줄을 삭제한다.
        /// </summary>
        /// <returns></returns>
        public bool DeleteCol()
        {
            bool pushed = DeleteCells(TableCatg.Col);

            return pushed;
        }

        /// <summary>
        /// 표 내부의 셀에 추가한다.
        /// </summary>
        /// <param name="cip"></param>
        /// <returns></returns>
        private bool InsertCells(CellInsertPosition cip)
        {
            // Table edits act on the cell that is active in the one selected table; any other
            // selection makes them return false.
            Pair<TableFigure, Cell> cellInfo = GetCellInfo();
            if (cellInfo == null) return false;

            var action = new InsertCellsAction(CAD, cellInfo.FirstItem,
                                               cellInfo.SecondItem, cip);

            ActionManager am = CAD.FigureContainer.ActionManager;

            // The action is recorded inside a transaction, so the whole insert or delete undoes as
            // one step.
            using (am.CreateTransaction())
            {
                am.RecordAction(action);
            }

            // The full view is redrawn, because inserting cells can resize the whole table and not
            // just the active cell.
            CAD.View.RenderAll(true);

            return true;
        }

        /// <summary>
        /// 표 내부의 셀에서 삭제한다.
        /// </summary>
        /// <param name="tc"></param>
        /// <returns></returns>
        private bool DeleteCells(TableCatg tc)
        {
            Pair<TableFigure, Cell> cellInfo = GetCellInfo();
            if (cellInfo == null) return false;

            var action = new DeleteCellsAction(CAD, cellInfo.FirstItem,
                                               cellInfo.SecondItem, tc);

            ActionManager am = CAD.FigureContainer.ActionManager;

            using (am.CreateTransaction())
            {
                am.RecordAction(action);
            }
            CAD.View.RenderAll(true);

            return true;
        }

        /// <summary>
        /// 표가 선택되어졌는지 검사한다.
        /// </summary>
        /// <returns></returns>
        private Pair<TableFigure, Cell> GetCellInfo()
        {
            if (CAD == null) return null;

            IDictionary<string, IFigure> figs = CAD.SelectionService.SelectionFigures;
            // More than one selected figure, or none, cancels the table edit, even if one of them
            // is a table.
            if (figs.Count != 1) return null;

            IFigure fig = figs.Values.ToList<IFigure>()[0];
            TableFigure table = fig as TableFigure;
            if (table == null) return null;

            // A selected table may not yet have a controller, so the lookup is checked before the
            // cast.
            if (!CAD.SelectionService.FigureControllers.ContainsKey(table.UniqueName))
                return null;

            var activateFigureCtrl = CAD.SelectionService.FigureControllers[table.UniqueName] as TableFigureController;
            if (activateFigureCtrl == null) return null;

            if (activateFigureCtrl.ActivateCell == null) return null;


            return new Pair<TableFigure, Cell>(table, activateFigureCtrl.ActivateCell);
        }

        /// <summary>
        /// 화면에 보여지는 figure를 Controller를 교체한다.
        /// 그림이 선택되어졌을 때, 아래에 controller handle를 보여준다.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private bool SetDrawTool(Drawings d)
        {
            ICadPresentor presenter = CAD;
            if (presenter == null) return false;

            // A Drawings value not handled in the switch yields no tool, so the current controller
            // stays as it is and false is returned.
            IController tool = DrawTool(d);
            if (tool == null) return false;

            presenter.Controller = tool;

            return true;
        }

        /// <summary>
        /// Drawings의 종류를 선택하여 DrawFactory에서 Tool을 생성한다.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private IController DrawTool(Drawings d)
        {
            ICadPresentor presenter = CAD;

            // The contrast color is worked out from the view's surface and is used only by the
            // three-point arc tool, for its guide drawing.
            Color reverseColor = DrawUtil.ReverseColor(presenter.View);

            switch (d)
            {
                case Drawings.Line:
                    return new SegmentDrawTool(presenter);
                case Drawings.ArcFromCenterRadiusAngle:
                    return new CenterArcDrawTool(presenter);
                case Drawings.ArcFromStartEndMiddle:
                    return new Point3ArcDrawTool(presenter, reverseColor, ArcCreationType.StartEndMiddle);
                case Drawings.Circle:
                    return new CircleDrawTool(presenter);
                case Drawings.FillCircle:
                    return new CircleDrawTool(presenter)
                    {
                        DrawType = CircleDrawType.Fill,
                        FillColor = _basicFillColor
                    };
                case Drawings.Ellipse:
                    return new EllipseDrawTool(presenter);
                case Drawings.FillEllipse:
                    return new EllipseDrawTool(presenter)
                    {
                        DrawType = DrawType.Fill,
                        FillColor = _basicFillColor
                    };
                case Drawings.Curve:
                    return new BezierSplineDrawTool(presenter);
                case Drawings.Polyline:
                    return new PolylineDrawTool(presenter);
                case Drawings.Polygon:
                    return new PolygonDrawTool(presenter);
                case Drawings.FillPolygon:
                    return new PolygonDrawTool(presenter)
                    {
                        DrawType = DrawType.Fill,
                        FillColor = _basicFillColor
                    };
                case Drawings.Rectangle:
                    return new RectDrawTool(presenter);
                case Drawings.FillRectangle:
                    return new RectDrawTool(presenter)
                    {
                        DrawType = RectDrawType.Fill,
                        FillColor = _basicFillColor
                    };
                default:
                    return null;
            }
        }
    }
}
