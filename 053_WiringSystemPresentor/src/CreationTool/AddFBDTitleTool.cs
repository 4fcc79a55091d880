/*
 * Places a predefined title or legend block on the drawing. The constructor asks the user to
 * choose one through InsertTitleForm, loads the matching symbol's figures from its stored JSON
 * content, and wraps them in a compound figure; if the dialog is cancelled or nothing loads, the
 * fields stay null and the tool does nothing. Mouse moves keep the compound centred on the cursor
 * while Redraw outlines its box. A left click runs FBDTitleCreation with either the compound
 * (Legend) or the figure list (Title), then restores selection mode.
 */
using ZenbeNex;
// using ZenbeNex.CommonEditSetting; (no file declares this namespace)
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows.Forms;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.CreationTool
{

    public class AddFBDTitleTool : CreateHarnessTool, IController
    {
        List<IFigure> m_titleFigures = null;
        CompoundFigure m_titleCompF = null;
        private PointD m_movePoint;
        /// <summary>
        /// Set to Legend or Title from the chosen name in GetTitleFigure, or left empty; it decides
        /// which creation path OnMouseDown takes.
        /// </summary>
        private string _type = "";
        public AddFBDTitleTool(IHarnessDesign design) : base(design)
        {
            var figures = GetTitleFigure(Design);
            // A null result means the dialog was cancelled or the content deserialized to null;
            // returning early leaves m_titleCompF and m_titleFigures null, which every handler
            // checks.
            if (figures == null)
                return;
            // An empty list means the dialog did not yield any figures, for example when no symbol
            // manager matched, and this is reported in a message box.
            if (figures.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Title이 존재 하지 않습니다.");
                return;
            }
            m_movePoint = new PointD(0, 0);
            m_titleFigures = new List<IFigure>(figures);
            m_titleCompF = new CompoundFigure(figures);
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();
                if (CanDraw)
                {
                    // Legend passes the moved compound figure and Title passes the figure list; if
                    // _type is neither, nothing is created, but the view still returns to
                    // selection mode.
                    if (_type.Equals("Legend"))
                    {
                        if (m_titleCompF != null)
                        {
                            CompositeAction.FBDTitleCreation titileCreation = new CompositeAction.FBDTitleCreation(Design, m_titleCompF, _type);
                            titileCreation.Execute();
                        }
                    }
                    if (_type.Equals("Title"))
                    {
                        if (m_titleFigures != null)
                        {
                            CompositeAction.FBDTitleCreation titileCreation = new CompositeAction.FBDTitleCreation(Design, m_titleFigures, _type);
                            titileCreation.Execute();
                        }
                    }
                }

                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();

            }
        }
        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }
        public void OnMouseMove(MouseEventArgs e)
        {
            SetPoint(e.Location, ref m_movePoint);

            if (m_titleCompF != null)
            {
                // Moves the compound by the offset from its box centre to the cursor; for example,
                // centre (10,10) and cursor (25,5) give a move of (15,-5). SetBoundBoxes refreshes
                // the box so the next offset and Redraw use the new position.
                m_titleCompF.Move(new Vector2D(m_movePoint.X - m_titleCompF.FitBox.CenterX, m_movePoint.Y - m_titleCompF.FitBox.CenterY));
                m_titleCompF.SetBoundBoxes();
                Design.Presentor.View.UpdateDynamicView();
            }
        }
        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {

        }

        public void Update()
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            if (m_titleCompF != null)
            {
                // The preview outline is a closed polyline through the four corners of the
                // compound's FitBox.
                PointD[] rectPt = new PointD[]{new PointD(m_titleCompF.FitBox.Left, m_titleCompF.FitBox.Top),
                                               new PointD(m_titleCompF.FitBox.Right, m_titleCompF.FitBox.Top),
                                               new PointD(m_titleCompF.FitBox.Right, m_titleCompF.FitBox.Bottom),
                                               new PointD(m_titleCompF.FitBox.Left, m_titleCompF.FitBox.Bottom)};

                PolylineFigure boxF = new PolylineFigure(rectPt, true);
                boxF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);

                string draw_Guide = "[Title Input Mode]";
                string comment = "Cancle : ESC";
                var font = GraphicsFactory.GetFont("Arial");
                // Guide text is drawn in a 15x scaled space, putting the rows at 0 and 18 after
                // scaling, and the transform is reset afterwards.
                graphics.ScaleTransform(15f, 15f);
                graphics.DrawString(draw_Guide, font, System.Drawing.Brushes.White, 0, 0);
                graphics.DrawString(comment, font, System.Drawing.Brushes.White, 0, 1.2f);
                graphics.ResetTransform();
            }
        }

        protected override void Initialize()
        {

        }


        public override bool CanDraw
        {
            get { return (m_clickCounter >= -1); }
        }

        /// <summary>
        /// Returns null on cancel or when the content deserializes to null. It returns an empty
        /// list for any other non-OK result, or when OK was pressed but the name is empty or
        /// matches no symbol manager. Otherwise it returns the loaded figures.
        /// </summary>
        public List<IFigure> GetTitleFigure(IHarnessDesign design)
        {
            List<IFigure> titleF = new List<IFigure>();

            var form = new InsertTitleForm(design);
            if (form.ShowDialog() == DialogResult.OK)
            {
                var titleName = form.m_titleName;
                if (!string.IsNullOrEmpty(titleName))
                {
                    // The name checks are substring checks run in this order, so a name containing
                    // both words ends up as Title.
                    if (titleName.Contains("Legend"))
                        _type = "Legend";
                    if (titleName.Contains("Title"))
                        _type = "Title";
                    var harnessSymbolManagers = HarnessAppSettings.HarnessSymbolManagerDB.Items<HarnessDesignSymbolManager>(f => f.Name.Equals(titleName));
                    if (harnessSymbolManagers.Count != 0)
                    {
                        // Only the first manager with an exactly equal Name is used, and its
                        // SymbolId looks up the symbol whose Content holds the figures.
                        HarnessSymbol defaultSymbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(harnessSymbolManagers[0].SymbolId);
                        // TypeNameHandling.Objects makes Json.NET use the type names stored in the
                        // JSON, so the concrete classes behind IFigureContainer and its figures
                        // are restored.
                        var container = JsonConvert.DeserializeObject<IFigureContainer>(defaultSymbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });

                        if (container == null) return null;
                        foreach (var figure in container.AllFigures)
                        {
                            titleF.Add(figure);
                        }
                    }
                }
            }
            else if (form.DialogResult == DialogResult.Cancel)
            {
                titleF = null;
            }
            return titleF;
        }
    }
}
