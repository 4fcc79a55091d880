namespace CircuitDesignMain.Gui.Editor.Library.UI.Mvc
{
    partial class PnlPartMgr
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPartMgr));
            DevExpress.Utils.Animation.Transition transition1 = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.FadeTransition fadeTransition1 = new DevExpress.Utils.Animation.FadeTransition();
            DevExpress.Utils.Animation.Transition transition2 = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.PushTransition pushTransition1 = new DevExpress.Utils.Animation.PushTransition();
            DevExpress.Utils.Animation.Transition transition3 = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.ShapeTransition shapeTransition1 = new DevExpress.Utils.Animation.ShapeTransition();
            DevExpress.Utils.Animation.Transition transition4 = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.Transition transition5 = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.ClockTransition clockTransition1 = new DevExpress.Utils.Animation.ClockTransition();
            DevExpress.Utils.Animation.Transition transition6 = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.DissolveTransition dissolveTransition1 = new DevExpress.Utils.Animation.DissolveTransition();
            DevExpress.Utils.Animation.Transition transition7 = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.CoverTransition coverTransition1 = new DevExpress.Utils.Animation.CoverTransition();
            DevExpress.Utils.Animation.Transition transition8 = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.CombTransition combTransition1 = new DevExpress.Utils.Animation.CombTransition();
            this.menuContainer = new DevExpress.XtraEditors.XtraUserControl();
            this.transitionManager1 = new DevExpress.Utils.Animation.TransitionManager();
            this.SuspendLayout();
            // 
            // menuContainer
            // 
            resources.ApplyResources(this.menuContainer, "menuContainer");
            this.menuContainer.Name = "menuContainer";
            // 
            // transitionManager1
            // 
            this.transitionManager1.ShowWaitingIndicator = false;
            transition1.Control = this.menuContainer;
            fadeTransition1.Parameters.FrameInterval = 5000;
            fadeTransition1.Parameters.FramesCount = null;
            transition1.TransitionType = fadeTransition1;
            transition2.Control = null;
            pushTransition1.Parameters.EffectOptions = DevExpress.Utils.Animation.PushEffectOptions.FromRight;
            pushTransition1.Parameters.FrameInterval = 5000;
            pushTransition1.Parameters.FramesCount = null;
            transition2.TransitionType = pushTransition1;
            transition3.Control = null;
            shapeTransition1.Parameters.FrameInterval = 5000;
            shapeTransition1.Parameters.FramesCount = null;
            transition3.TransitionType = shapeTransition1;
            transition4.Control = null;
            transition4.TransitionType = fadeTransition1;
            transition5.Control = null;
            clockTransition1.Parameters.FrameInterval = 5000;
            clockTransition1.Parameters.FramesCount = null;
            transition5.TransitionType = clockTransition1;
            transition6.Control = null;
            dissolveTransition1.Parameters.FrameInterval = 5000;
            dissolveTransition1.Parameters.FramesCount = null;
            transition6.TransitionType = dissolveTransition1;
            transition7.Control = null;
            coverTransition1.Parameters.EffectOptions = DevExpress.Utils.Animation.CoverEffectOptions.FromRight;
            coverTransition1.Parameters.FrameInterval = 5000;
            coverTransition1.Parameters.FramesCount = null;
            transition7.TransitionType = coverTransition1;
            transition8.Control = null;
            combTransition1.Parameters.FrameInterval = 5000;
            combTransition1.Parameters.FramesCount = null;
            transition8.TransitionType = combTransition1;
            this.transitionManager1.Transitions.Add(transition1);
            this.transitionManager1.Transitions.Add(transition2);
            this.transitionManager1.Transitions.Add(transition3);
            this.transitionManager1.Transitions.Add(transition4);
            this.transitionManager1.Transitions.Add(transition5);
            this.transitionManager1.Transitions.Add(transition6);
            this.transitionManager1.Transitions.Add(transition7);
            this.transitionManager1.Transitions.Add(transition8);
            // 
            // PnlPartMgr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuContainer);
            this.Name = "PnlPartMgr";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.XtraUserControl menuContainer;
        private DevExpress.Utils.Animation.TransitionManager transitionManager1;
    }
}
