// Stand-in for DevExpress.Utils.Behaviors (DevExpress not served): a BehaviorManager attaches behaviors (drag and
// drop, disabled cells) to controls or grid views and hands them back by type.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Utils.Behaviors
{
    public abstract class Behavior : IDisposable
    {
        public object Target { get; private set; }
        internal void AttachTo(object target) { Target = target; OnAttach(); }
        protected virtual void OnAttach() { }
        protected virtual void OnDetach() { }
        public void Dispose() { OnDetach(); Target = null; }
    }

    public class BehaviorManager : Component, ISupportInitialize
    {
        private readonly List<(object target, Behavior behavior)> attached = new List<(object, Behavior)>();

        public BehaviorManager() { }
        public BehaviorManager(IContainer container) : this() { container?.Add(this); }

        public void SetBehaviors(object target, params Behavior[] behaviors)
        {
            foreach (var behavior in behaviors)
            {
                attached.Add((target, behavior));
                behavior.AttachTo(target);
            }
        }

        public T GetBehavior<T>(object target) where T : Behavior => attached.Where(a => a.target == target).Select(a => a.behavior).OfType<T>().FirstOrDefault();

        /// <summary>Attaches a behavior of type T (its settings from the source behavior's properties, if given); disposing the result detaches it.</summary>
        public IDisposable Attach<T>(object target, Behavior source = null) where T : Behavior, new()
        {
            var behavior = source as T ?? new T();
            SetBehaviors(target, behavior);
            return new Detacher(() => { attached.RemoveAll(a => a.behavior == behavior); behavior.Dispose(); });
        }
        public IDisposable Attach<T>(object target, Action<T> configure) where T : Behavior, new()
        {
            var behavior = new T();
            configure?.Invoke(behavior);
            return Attach<T>(target, behavior);
        }

        public void Detach(object target) { foreach (var a in attached.Where(a => a.target == target).ToList()) { attached.Remove(a); a.behavior.Dispose(); } }

        public void BeginInit() { }
        public void EndInit() { }

        private sealed class Detacher : IDisposable
        {
            private Action action;
            public Detacher(Action action) { this.action = action; }
            public void Dispose() { action?.Invoke(); action = null; }
        }
    }
}

namespace DevExpress.Utils.Behaviors.Common
{
    /// <summary>Marks cells of a grid view as disabled; the grid reads the behavior's properties when it paints.</summary>
    public class DisabledCellBehavior : Behavior
    {
        public object Criteria { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
