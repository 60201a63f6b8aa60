// Stand-in for the Audit.NET library (Audit.Core): the global configuration, audit events and scopes, and the
// custom actions run when an event has been saved. Only the members MIVITIX calls.
using System;
using System.Collections.Generic;

namespace Audit.Core
{
    /// <summary>When a custom action runs.</summary>
    public enum ActionType
    {
        OnScopeCreated,
        OnEventSaving,
        OnEventSaved
    }

    /// <summary>An audit event: what happened, when and whether it succeeded.</summary>
    public class AuditEvent
    {
        public string EventType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }

    /// <summary>Takes a saved audit event somewhere.</summary>
    public abstract class AuditDataProvider
    {
        public abstract object InsertEvent(AuditEvent auditEvent);
    }

    /// <summary>The scope of one audited operation; saving it hands the event to the data provider and then runs
    /// the OnEventSaved actions.</summary>
    public class AuditScope : IDisposable
    {
        private bool _saved;

        public AuditScope(AuditEvent auditEvent)
        {
            Event = auditEvent;
            Configuration.RunCustomActions(ActionType.OnScopeCreated, this);
        }

        public AuditEvent Event { get; }

        public void Save()
        {
            if (_saved || Configuration.AuditDisabled)
            {
                return;
            }

            _saved = true;
            Event.EndDate = DateTime.Now;
            Configuration.RunCustomActions(ActionType.OnEventSaving, this);
            Configuration.DataProvider?.InsertEvent(Event);
            Configuration.RunCustomActions(ActionType.OnEventSaved, this);
        }

        public void Dispose()
        {
            Save();
        }
    }

    /// <summary>Fluent entry point of Configuration.Setup().</summary>
    public interface IConfigurator
    {
    }

    internal class Configurator : IConfigurator
    {
    }

    /// <summary>Process-wide audit settings.</summary>
    public static class Configuration
    {
        private static readonly Dictionary<ActionType, List<Action<AuditScope>>> _customActions = new Dictionary<ActionType, List<Action<AuditScope>>>();
        private static readonly object _lock = new object();

        /// <summary>When true, no event is raised and no action runs.</summary>
        public static bool AuditDisabled { get; set; }

        public static AuditDataProvider DataProvider { get; set; }

        public static IConfigurator Setup()
        {
            return new Configurator();
        }

        public static void AddCustomAction(ActionType when, Action<AuditScope> action)
        {
            lock (_lock)
            {
                if (!_customActions.TryGetValue(when, out var actions))
                {
                    actions = new List<Action<AuditScope>>();
                    _customActions[when] = actions;
                }

                actions.Add(action);
            }
        }

        internal static void RunCustomActions(ActionType when, AuditScope scope)
        {
            List<Action<AuditScope>> actions;

            lock (_lock)
            {
                if (!_customActions.TryGetValue(when, out var registered))
                {
                    return;
                }

                actions = new List<Action<AuditScope>>(registered);
            }

            foreach (var action in actions)
            {
                action(scope);
            }
        }
    }
}
