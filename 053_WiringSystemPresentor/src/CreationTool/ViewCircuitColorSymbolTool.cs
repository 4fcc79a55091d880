/*
 * Shows a coloured size symbol above each circuit figure until the tool is dismissed. The
 * constructor reads the wire list for the design. For every wire it finds the circuit figures with
 * that wire's name and asks FBDHelper for a colour block from the wire's base colour and
 * cross-section. Each block is enlarged and moved over its circuit figure, then stored by
 * UniqueName. Redraw paints all stored blocks with the preview pen and a cancel hint. All mouse
 * and key handlers are empty, so the tool takes no input.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using System.Windows.Forms;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
// using ZenbeNex.Dimensioning; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Collections; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.CreationTool
{
    public class ViewCircuitColorSymbolTool : CreateHarnessTool, IController
    {
        readonly IHarnessDesign m_design;
        readonly IList<WireList> mWireList;
        readonly Dictionary<string, IFigure> m_circuitColorFigureMap;

        public ViewCircuitColorSymbolTool(IHarnessDesign design)
            : base(design)
        {
            m_design = design;
            // A null wire list leaves the map empty, so Redraw draws only the cancel hint.
            mWireList = FindHelper.GetDbWireListByIHarnessDesign(m_design, null);
            m_circuitColorFigureMap = new Dictionary<string, IFigure>();
            if (mWireList == null)
                return;
            foreach (WireList item in mWireList)
            {
                string csa = item.CrossSectionAreaVal.ToString();
                // Keeps the text before the first underscore, e.g. "R_W" gives "R"; a colour
                // without an underscore is used whole.
                string color = item.Color.Contains("_") ? item.Color.Split('_')[0] : item.Color;
                Dictionary<string, IFigure> circuitFigures
                    = FindHelper.GetCircuitFigureMapByCircuitName(m_design, item.WireName);

                foreach (IFigure curf in circuitFigures.Values)
                {
                    IFigure colorF = FBDHelper.GetColorBlockforMFG(color, csa);
                    // Colour and size pairs that yield no block are skipped.
                    if (colorF == null)
                        continue;
                    // Scales the block by 3 around its own centre, so its centre does not move.
                    colorF = colorF.ScaleAt(3, new PointD(colorF.FitBox.CenterX, colorF.FitBox.CenterY));
                    // Puts the block's centre at the circuit's horizontal centre and at its
                    // FitBox.Y, e.g. circuit centre X 100 with Y 50 and block centre (10,10) give
                    // the vector (90,40).
                    Vector2D v1 = new Vector2D(curf.FitBox.CenterX - colorF.FitBox.CenterX,
                        curf.FitBox.Y - colorF.FitBox.CenterY);
                    colorF.Move(v1);

                    // Dictionary.Add throws if two blocks share a UniqueName.
                    m_circuitColorFigureMap.Add(colorF.UniqueName, colorF);


                }
            }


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

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            ViewInfo viewInfo = new ViewInfo
            {
                Stroke = GraphicsFactory.GetPen("PreViewPenID"),
                RenderGraphics = graphics
            };

            foreach (string key in m_circuitColorFigureMap.Keys)
            {
                // Figures are drawn in world coordinates through the view handler, with the
                // preview pen as stroke.
                m_circuitColorFigureMap[key].Draw(viewInfo, Design.Presentor.View.ViewHandler);
            }

            Font font = GraphicsFactory.GetFont("Arial");

            graphics.ScaleTransform(15, 15);
            graphics.DrawString("Cancel : ESC", font, Brushes.White, 1, 0);
            graphics.ResetTransform();
        }

        public override bool CanDraw
        {
            get
            {
                // CanDraw is true for any counter of -1 or more; CanCreate below is true only at
                // exactly 0.
                return m_clickCounter >= -1;
            }
        }

        private bool CanCreate
        {
            get
            {
                return m_clickCounter == 0;
            }
        }
    }
}
