// Stand-in for DevExpress.Utils.DragDrop (DevExpress not served): a DragDropBehavior makes the control of its target
// (a control, or a view with a GridControl) a Windows Forms drag source and drop target. Dragging carries the selected
// row handles (GetSelectedRows of the view) or the control itself; DragOver and DragDrop are raised on the behavior and
// its DragDropEvents, with source, target, data, screen location and the action the handlers choose.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Behaviors;

namespace DevExpress.Utils.DragDrop
{
    [Flags] public enum DragDropActions { None = 0, Copy = 1, Move = 2, Link = 4, Cancel = 8, All = 7 }
    public enum InsertType { None, Before, After, AsChild, AsChildNode }

    public class DXDefaultEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class DXDragEventArgs : DXDefaultEventArgs
    {
        internal DXDragEventArgs(object source, object target, object data, Point location, DragDropActions action)
        {
            Source = source; Target = target; Data = data; Location = location; Action = action;
        }
        public object Source { get; }
        public object Target { get; }
        public object Data { get; }
        public Point Location { get; }
        public DragDropActions Action { get; set; }
        public InsertType InsertType { get; set; }
        public Keys KeyState { get; internal set; }
        public T GetData<T>() => Data is T value ? value : default(T);
    }

    public class DragOverEventArgs : DXDragEventArgs
    {
        internal DragOverEventArgs(object source, object target, object data, Point location, DragDropActions action) : base(source, target, data, location, action) { }
        public Point InsertIndicatorLocation { get; set; }
        public Size InsertIndicatorSize { get; set; }
        public void Default() { }
    }

    public class DragDropEventArgs : DXDragEventArgs
    {
        internal DragDropEventArgs(object source, object target, object data, Point location, DragDropActions action) : base(source, target, data, location, action) { }
    }

    public delegate void DragOverEventHandler(object sender, DragOverEventArgs e);
    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);

    /// <summary>A designer component whose DragOver/DragDrop handlers every behavior created with it raises.</summary>
    public class DragDropEvents : Component
    {
        public DragDropEvents() { }
        public DragDropEvents(IContainer container) : this() { container?.Add(this); }
        public event DragOverEventHandler DragOver;
        public event DragDropEventHandler DragDrop;
        public event EventHandler EndDragDrop;
        internal void RaiseDragOver(object sender, DragOverEventArgs e) => DragOver?.Invoke(sender, e);
        internal void RaiseDragDrop(object sender, DragDropEventArgs e) => DragDrop?.Invoke(sender, e);
        internal void RaiseEnd(object sender) => EndDragDrop?.Invoke(sender, EventArgs.Empty);
    }

    public class DragDropBehavior : Behavior
    {
        private const string Format = "DevExpress.Utils.DragDrop.Payload";
        private Control control;
        private Point downAt;
        private bool mouseDown;

        public Type SourceType { get; private set; }
        public bool AllowDrop { get; set; } = true;
        public bool AllowDrag { get; set; } = true;
        public bool PreviewVisible { get; set; } = true;
        public bool InsertIndicatorVisible { get; set; } = true;
        public DragDropEvents Events { get; private set; }

        public event DragOverEventHandler DragOver;
        public event DragDropEventHandler DragDrop;

        public static DragDropBehavior Create(Type sourceType) => Create(sourceType, true, true, true, true, null);
        public static DragDropBehavior Create(Type sourceType, bool previewVisible, bool insertIndicatorVisible, bool allowDrop) =>
            Create(sourceType, previewVisible, insertIndicatorVisible, allowDrop, true, null);
        public static DragDropBehavior Create(Type sourceType, bool previewVisible, bool insertIndicatorVisible, bool allowDrop, DragDropEvents events) =>
            Create(sourceType, previewVisible, insertIndicatorVisible, allowDrop, true, events);
        public static DragDropBehavior Create(Type sourceType, bool previewVisible, bool insertIndicatorVisible, bool allowDrop, bool allowDrag, DragDropEvents events) =>
            new DragDropBehavior { SourceType = sourceType, PreviewVisible = previewVisible, InsertIndicatorVisible = insertIndicatorVisible, AllowDrop = allowDrop, AllowDrag = allowDrag, Events = events };

        /// <summary>The Windows Forms control of the target: itself, or its GridControl.</summary>
        private static Control ControlOf(object target) => target as Control ?? target?.GetType().GetProperty("GridControl")?.GetValue(target) as Control;

        protected override void OnAttach()
        {
            control = ControlOf(Target);
            if (control == null) return;
            control.AllowDrop = AllowDrop;
            control.MouseDown += OnMouseDown;
            control.MouseUp += OnMouseUp;
            control.MouseMove += OnMouseMove;
            control.DragOver += OnDragOver;
            control.DragDrop += OnDragDrop;
        }

        protected override void OnDetach()
        {
            if (control == null) return;
            control.MouseDown -= OnMouseDown;
            control.MouseUp -= OnMouseUp;
            control.MouseMove -= OnMouseMove;
            control.DragOver -= OnDragOver;
            control.DragDrop -= OnDragDrop;
            control = null;
        }

        private void OnMouseDown(object sender, MouseEventArgs e) { mouseDown = e.Button == MouseButtons.Left; downAt = e.Location; }
        private void OnMouseUp(object sender, MouseEventArgs e) => mouseDown = false;

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!mouseDown || !AllowDrag) return;
            var drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - downAt.X) < drag.Width && Math.Abs(e.Y - downAt.Y) < drag.Height) return;
            mouseDown = false;
            var rows = Target?.GetType().GetMethod("GetSelectedRows", Type.EmptyTypes)?.Invoke(Target, null);
            var payload = new DataObject(Format, new Payload { Source = Target, Data = rows ?? Target });
            control.DoDragDrop(payload, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
            Events?.RaiseEnd(this);
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            if (!(e.Data.GetData(Format) is Payload payload)) { e.Effect = DragDropEffects.None; return; }
            var args = new DragOverEventArgs(payload.Source, Target, payload.Data, new Point(e.X, e.Y), payload.Source == Target ? DragDropActions.Move : DragDropActions.Copy);
            DragOver?.Invoke(this, args);
            Events?.RaiseDragOver(this, args);
            e.Effect = ToEffect(args.Action);
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            if (!(e.Data.GetData(Format) is Payload payload)) return;
            var args = new DragDropEventArgs(payload.Source, Target, payload.Data, new Point(e.X, e.Y), ToAction(e.Effect));
            DragDrop?.Invoke(this, args);
            Events?.RaiseDragDrop(this, args);
        }

        private static DragDropEffects ToEffect(DragDropActions action) =>
            (action & DragDropActions.Cancel) != 0 || action == DragDropActions.None ? DragDropEffects.None
            : (action & DragDropActions.Move) != 0 ? DragDropEffects.Move : (action & DragDropActions.Link) != 0 ? DragDropEffects.Link : DragDropEffects.Copy;

        private static DragDropActions ToAction(DragDropEffects effect) =>
            effect == DragDropEffects.Move ? DragDropActions.Move : effect == DragDropEffects.Link ? DragDropActions.Link : effect == DragDropEffects.None ? DragDropActions.None : DragDropActions.Copy;

        private sealed class Payload
        {
            public object Source;
            public object Data;
        }
    }
}
