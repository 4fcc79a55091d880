// Stand-in for DevExpress.Utils.Behaviors and DevExpress.Utils.DragDrop (not the real library): BehaviorManager, DragDropBehavior dragging rows between grid views (or plain controls) with WinForms drag-and-drop, DragDropEvents and the event arguments, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Utils.Behaviors
{
    /// <summary>Something that adds a behavior to a control or view.</summary>
    public abstract partial class Behavior : IDisposable
    {
        public object Target { get; private set; }
        internal BehaviorManager Manager { get; set; }

        internal void Attach(object target)
        {
            Target = target;
            OnAttach();
        }

        protected virtual void OnAttach() { }
        protected virtual void OnDetach() { }

        public void Dispose() { OnDetach(); }
    }

    /// <summary>Keeps the behaviors attached to controls and views, and the event components (DragDropEvents) that also hear their events.</summary>
    public partial class BehaviorManager : Component
    {
        private readonly Dictionary<object, List<Behavior>> attached = new Dictionary<object, List<Behavior>>();

        public BehaviorManager() { }

        public BehaviorManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public Collection<object> Behaviors { get; } = new Collection<object>();
        public bool RaiseStickerEvents { get; set; } = true;

        public void Attach<T>(object target, Action<T> settings = null) where T : Behavior, new()
        {
            T behavior = GetOrAttach<T>(target);
            settings?.Invoke(behavior);
        }

        public void Detach(object target)
        {
            List<Behavior> list;
            if (!attached.TryGetValue(target, out list)) return;
            foreach (Behavior behavior in list) behavior.Dispose();
            attached.Remove(target);
        }

        /// <summary>The behavior of the given kind attached to the target; one is attached on first request.</summary>
        public T GetBehavior<T>(object target) where T : Behavior, new()
        {
            return target == null ? null : GetOrAttach<T>(target);
        }

        private T GetOrAttach<T>(object target) where T : Behavior, new()
        {
            List<Behavior> list;
            if (!attached.TryGetValue(target, out list)) attached[target] = list = new List<Behavior>();
            foreach (Behavior existing in list)
                if (existing is T) return (T)existing;
            var behavior = new T { Manager = this };
            list.Add(behavior);
            behavior.Attach(target);
            return behavior;
        }

        internal IEnumerable<DragDropEvents> EventComponents
        {
            get
            {
                foreach (object item in Behaviors)
                    if (item is DragDropEvents) yield return (DragDropEvents)item;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (object target in new List<object>(attached.Keys)) Detach(target);
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.DragDrop
{
    [Flags]
    public enum DragDropActions { None = 0, Copy = 1, Move = 2, Link = 4, All = Copy | Move | Link }

    public enum InsertType { None, Before, After, AsChild }

    public partial class DragOverEventArgs : EventArgs
    {
        public DragOverEventArgs(object source, object target, object data, Point location, DragDropActions action)
        {
            Source = source; Target = target; Data = data; Location = location; Action = action;
        }

        public object Source { get; private set; }
        public object Target { get; private set; }
        public object Data { get; private set; }
        public Point Location { get; private set; }
        public DragDropActions Action { get; set; }
        public InsertType InsertType { get; set; }
        public Rectangle InsertIndicatorLocation { get; set; }
        public Cursor Cursor { get; set; } = Cursors.Default;
        public bool Handled { get; set; }
        public bool Default { get; set; }

        public T GetData<T>() { return Data is T ? (T)Data : default(T); }
    }

    public delegate void DragOverEventHandler(object sender, DragOverEventArgs e);

    public partial class DragDropEventArgs : EventArgs
    {
        public DragDropEventArgs(object source, object target, object data, Point location, DragDropActions action, InsertType insertType)
        {
            Source = source; Target = target; Data = data; Location = location; Action = action; InsertType = insertType;
        }

        public object Source { get; private set; }
        public object Target { get; private set; }
        public object Data { get; private set; }
        public Point Location { get; private set; }
        public DragDropActions Action { get; private set; }
        public InsertType InsertType { get; private set; }
        public bool Handled { get; set; }

        public T GetData<T>() { return Data is T ? (T)Data : default(T); }
    }

    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);

    public partial class QueryContinueDragEventArgs : EventArgs
    {
        public QueryContinueDragEventArgs(bool escapePressed, DragDropActions action)
        {
            EscapePressed = escapePressed;
            Action = action;
        }

        public bool EscapePressed { get; private set; }
        public DragDropActions Action { get; private set; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void QueryContinueDragEventHandler(object sender, QueryContinueDragEventArgs e);

    /// <summary>A component that hears the drag events of every behavior of the manager it is added to.</summary>
    public partial class DragDropEvents : Component
    {
        public DragDropEvents() { }

        public DragDropEvents(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public event DragOverEventHandler DragOver;
        public event DragDropEventHandler DragDrop;
        public event QueryContinueDragEventHandler QueryContinueDrag;

        internal void RaiseDragOver(object sender, DragOverEventArgs e) { DragOver?.Invoke(sender, e); }
        internal void RaiseDragDrop(object sender, DragDropEventArgs e) { DragDrop?.Invoke(sender, e); }
        internal void RaiseQueryContinueDrag(object sender, QueryContinueDragEventArgs e) { QueryContinueDrag?.Invoke(sender, e); }
    }

    /// <summary>Lets the user drag the selected rows of a grid view (or a plain control) and drop them on another target with the same behavior.</summary>
    public partial class DragDropBehavior : DevExpress.Utils.Behaviors.Behavior
    {
        private sealed class Payload
        {
            public DragDropBehavior Source;
            public object Data;
        }

        private readonly List<Control> hooked = new List<Control>();
        private Point downPoint = Point.Empty;
        private bool mouseDown;

        public bool AllowDrag { get; set; } = true;
        public bool AllowDrop { get; set; } = true;

        public event DragOverEventHandler DragOver;
        public event DragDropEventHandler DragDrop;
        public event QueryContinueDragEventHandler QueryContinueDrag;

        private Control TargetControl
        {
            get
            {
                var view = Target as GridView;
                if (view != null) return view.GridControl;
                return Target as Control;
            }
        }

        protected override void OnAttach()
        {
            Control control = TargetControl;
            if (control != null) Hook(control);
        }

        protected override void OnDetach()
        {
            foreach (Control control in hooked)
            {
                control.MouseDown -= OnMouseDown;
                control.MouseUp -= OnMouseUp;
                control.MouseMove -= OnMouseMove;
                control.DragOver -= OnDragOver;
                control.DragDrop -= OnDragDrop;
                control.QueryContinueDrag -= OnQueryContinueDrag;
            }
            hooked.Clear();
        }

        private void Hook(Control control)
        {
            hooked.Add(control);
            control.AllowDrop = true;
            control.MouseDown += OnMouseDown;
            control.MouseUp += OnMouseUp;
            control.MouseMove += OnMouseMove;
            control.DragOver += OnDragOver;
            control.DragDrop += OnDragDrop;
            control.QueryContinueDrag += OnQueryContinueDrag;
            foreach (Control child in control.Controls) Hook(child);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = e.Button == MouseButtons.Left;
            downPoint = Control.MousePosition;
        }

        private void OnMouseUp(object sender, MouseEventArgs e) { mouseDown = false; }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!mouseDown || !AllowDrag || e.Button != MouseButtons.Left) return;
            Size drag = SystemInformation.DragSize;
            Point now = Control.MousePosition;
            if (Math.Abs(now.X - downPoint.X) < drag.Width && Math.Abs(now.Y - downPoint.Y) < drag.Height) return;
            mouseDown = false;
            object data = GetDragData();
            if (data == null) return;
            var dataObject = new DataObject();
            dataObject.SetData(typeof(Payload), new Payload { Source = this, Data = data });
            ((Control)sender).DoDragDrop(dataObject, DragDropEffects.Move | DragDropEffects.Copy);
        }

        /// <summary>The dragged data: the selected row handles of a grid view, or the control itself.</summary>
        private object GetDragData()
        {
            var view = Target as GridView;
            if (view == null) return Target;
            int[] rows = view.GetSelectedRows();
            return rows != null && rows.Length > 0 ? rows : null;
        }

        private static Payload GetPayload(DragEventArgs e)
        {
            return e.Data != null && e.Data.GetDataPresent(typeof(Payload)) ? (Payload)e.Data.GetData(typeof(Payload)) : null;
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            Payload payload = GetPayload(e);
            if (payload == null || !AllowDrop) { e.Effect = DragDropEffects.None; return; }
            var args = new DragOverEventArgs(payload.Source.Target, Target, payload.Data, new Point(e.X, e.Y),
                payload.Source == this ? DragDropActions.Move : DragDropActions.Copy);
            DragOver?.Invoke(this, args);
            if (Manager != null) foreach (DragDropEvents events in Manager.EventComponents) events.RaiseDragOver(this, args);
            if (!args.Handled && Target is GridView)
            {
                DevExpress.XtraGrid.Views.Grid.DragOverGridEventArgs grid = DragOverGridEventArgs.GetDragOverGridEventArgs(args);
                args.Action = grid.Action;
                args.InsertType = grid.InsertType;
            }
            // Handlers may set Cursor and InsertIndicatorLocation, but they are never read here:
            // only Action and InsertType carry on to the drop. DevExpress shows the chosen cursor
            // and draws the insert indicator at that location.
            lastInsertType = args.InsertType;
            lastAction = args.Action;
            e.Effect = (args.Action & DragDropActions.Move) != 0 ? DragDropEffects.Move : (args.Action & DragDropActions.Copy) != 0 ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private InsertType lastInsertType;
        private DragDropActions lastAction;

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            Payload payload = GetPayload(e);
            if (payload == null) return;
            var args = new DragDropEventArgs(payload.Source.Target, Target, payload.Data, new Point(e.X, e.Y), lastAction, lastInsertType);
            // The drop only raises events. No rows are moved and Handled is never read. The
            // DevExpress DragDropBehavior moves or copies the dragged grid rows itself when no
            // handler sets Handled.
            DragDrop?.Invoke(this, args);
            if (Manager != null) foreach (DragDropEvents events in Manager.EventComponents) events.RaiseDragDrop(this, args);
        }

        private void OnQueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            var args = new QueryContinueDragEventArgs(e.EscapePressed, lastAction);
            QueryContinueDrag?.Invoke(this, args);
            if (Manager != null) foreach (DragDropEvents events in Manager.EventComponents) events.RaiseQueryContinueDrag(this, args);
            if (args.Cancel || e.EscapePressed) e.Action = DragAction.Cancel;
        }
    }
}
