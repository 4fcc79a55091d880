// Stand-in for DevExpress.Utils.Animation (not the real library): TransitionManager fading from a snapshot of a control to its new look, the transitions and their parameters, written from the calls this project makes.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DevExpress.Utils.Animation
{
    public enum CoverEffectOptions { FromLeft, FromTop, FromRight, FromBottom, FromTopLeft, FromTopRight, FromBottomLeft, FromBottomRight }

    public enum PushEffectOptions { FromLeft, FromTop, FromRight, FromBottom }

    public partial class TransitionParameters
    {
        public int FrameInterval { get; set; } = 10000;
        public int? FramesCount { get; set; }
    }

    public partial class CoverTransitionParameters : TransitionParameters
    {
        public CoverEffectOptions EffectOptions { get; set; }
    }

    public partial class PushTransitionParameters : TransitionParameters
    {
        public PushEffectOptions EffectOptions { get; set; }
    }

    /// <summary>A kind of transition; every kind is shown here as a cross-fade.</summary>
    public abstract partial class BaseTransition
    {
        public TransitionParameters Parameters { get; protected set; } = new TransitionParameters();
    }

    public partial class FadeTransition : BaseTransition { }
    public partial class DissolveTransition : BaseTransition { }
    public partial class ClockTransition : BaseTransition { }
    public partial class CombTransition : BaseTransition { }
    public partial class ShapeTransition : BaseTransition { }

    public partial class CoverTransition : BaseTransition
    {
        public CoverTransition() { base.Parameters = new CoverTransitionParameters(); }
        public new CoverTransitionParameters Parameters { get { return (CoverTransitionParameters)base.Parameters; } }
    }

    public partial class PushTransition : BaseTransition
    {
        public PushTransition() { base.Parameters = new PushTransitionParameters(); }
        public new PushTransitionParameters Parameters { get { return (PushTransitionParameters)base.Parameters; } }
    }

    public partial class Transition
    {
        public Control Control { get; set; }
        public BaseTransition TransitionType { get; set; }
        public bool ShowWaitingIndicator { get; set; }
    }

    /// <summary>StartTransition covers the control with a picture of its current look; EndTransition fades that picture out over the control's new look.</summary>
    public partial class TransitionManager : Component
    {
        private const int Frames = 10;
        private PictureBox cover;
        private Bitmap snapshot;
        private Timer timer;
        private int frame;

        public TransitionManager() { }

        public TransitionManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public Collection<Transition> Transitions { get; } = new Collection<Transition>();
        public bool ShowWaitingIndicator { get; set; }


        public void StartTransition(Control control)
        {
            FinishTransition();
            if (control == null || control.Parent == null || control.Width <= 0 || control.Height <= 0) return;
            snapshot = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(snapshot, new Rectangle(Point.Empty, control.Size));
            cover = new PictureBox { Bounds = control.Bounds, Image = snapshot, Anchor = control.Anchor, Dock = control.Dock };
            control.Parent.Controls.Add(cover);
            cover.BringToFront();
        }

        public void EndTransition()
        {
            if (cover == null) return;
            frame = 0;
            // EndTransition always runs ten frames 30 ms apart. It ignores FrameInterval,
            // FramesCount, the transition kind and both ShowWaitingIndicator flags. In DevExpress,
            // the transition parameters set the timing and the effect of the animation.
            timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                frame++;
                if (frame >= Frames || cover == null) { FinishTransition(); return; }
                Image previous = cover.Image;
                // Each frame blends the snapshot with the parent's BackColor, not with the
                // control's new look. That look shows only when FinishTransition removes the
                // cover. The DevExpress TransitionManager instead animates between captured images
                // of the old and new states.
                cover.Image = Fade(snapshot, 1f - (float)frame / Frames, cover.Parent);
                if (previous != null && previous != snapshot) previous.Dispose();
            };
            timer.Start();
        }

        /// <summary>The snapshot drawn with the given opacity over the parent's background.</summary>
        private static Image Fade(Bitmap source, float opacity, Control parent)
        {
            var result = new Bitmap(source.Width, source.Height);
            using (Graphics g = Graphics.FromImage(result))
            using (var attributes = new ImageAttributes())
            {
                g.Clear(parent != null ? parent.BackColor : SystemColors.Control);
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = opacity });
                g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }

        private void FinishTransition()
        {
            if (timer != null) { timer.Stop(); timer.Dispose(); timer = null; }
            if (cover == null) return;
            Image shown = cover.Image;
            if (cover.Parent != null) cover.Parent.Controls.Remove(cover);
            cover.Dispose();
            cover = null;
            if (shown != null && shown != snapshot) shown.Dispose();
            if (snapshot != null) { snapshot.Dispose(); snapshot = null; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) FinishTransition();
            base.Dispose(disposing);
        }
    }
}
