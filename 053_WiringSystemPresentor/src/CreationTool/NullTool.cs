/*
 * Placeholder tool that ignores all mouse and key input and only paints a "Cancel : ESC" hint in
 * the top-left corner of the view, scaled by 15. CanDraw returns true unconditionally.
 */
namespace WiringSystem.Presentor.CreationTool {
    using System.Windows.Forms;
    using System.Drawing;
    using ZenbeNex;
    using ZenbeNex.Controller;
    using ZenbeNex.Kernel;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;

    public class NullTool : CreateHarnessTool, IController {
        readonly IHarnessDesign m_design;

        public NullTool(IHarnessDesign design)
            : base(design) {
            m_design = design;           
        }

        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e) {
            
        }

        public void OnMouseDoubleDown(MouseEventArgs e) {
            return;
        }

        public void OnMouseMove(MouseEventArgs e) {
            return;
        }

        public void OnMouseUp(MouseEventArgs e) {
            return;
        }

        public void OnKeyDown(KeyEventArgs e) {
            return;
        }

        public void Update() {
            return;
        }

        public void Redraw(Graphics graphics) {
            var cancel = "Cancel : ESC";
            var font = GraphicsFactory.GetFont("Arial");

            // The scale enlarges the hint, and ResetTransform afterwards clears it so later
            // drawing on the same graphics is unscaled.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(cancel, font, Brushes.White, 0, 0);
            graphics.ResetTransform();
        }

        public override bool CanDraw {
            get {
                return true;
            }
        }

        #endregion
    }
}
