using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using MIVITIX.LIS.Service;
using MIVITIX.LIS.Service.Enums;
using MIVITIX.LIS.Service.Topshelf;

using Xunit;

namespace MIVITIX.LIS.Service.Topshelf.Tests
{
    public class HostRulesTests
    {
        private class Host : TopshelfHostService
        {
        }

        private class RecordingComponent : IHostServiceComponent
        {
            private readonly string _name;
            private readonly List<string> _calls;

            public RecordingComponent(string name, List<string> calls)
            {
                _name = name;
                _calls = calls;
            }

            public ServiceStatus Status { get; private set; }

            public Task<bool> Start(params object[] parameters)
            {
                _calls.Add("start " + _name);
                return Task.FromResult(true);
            }

            public Task<bool> Stop()
            {
                _calls.Add("stop " + _name);
                return Task.FromResult(true);
            }
        }

        private class Component : TopshelfHostServiceComponent
        {
            public int Executions;
            public bool Fail;

            protected override void OnExecution()
            {
                Executions++;
                if (Fail)
                {
                    throw new InvalidOperationException("connection refused");
                }
            }
        }

        [Fact]
        public void Host_starts_and_stops_components_in_registration_order()
        {
            var calls = new List<string>();
            var host = new Host();
            host.Register(new RecordingComponent("a", calls));
            host.Register(new RecordingComponent("b", calls), new RecordingComponent("c", calls));

            host.Start();
            host.Stop();

            Assert.Equal(new[] { "start a", "start b", "start c", "stop a", "stop b", "stop c" }, calls);
        }

        [Fact]
        public void Register_refuses_null_but_keeps_the_components_before_it()
        {
            var calls = new List<string>();
            var host = new Host();

            Assert.Throws<ArgumentNullException>(() => host.Register(new RecordingComponent("a", calls), null));
            Assert.Throws<ArgumentNullException>(() => host.Register((IHostServiceComponent)null));

            host.Start();
            Assert.Equal(new[] { "start a" }, calls);
        }

        [Fact]
        public async Task Component_runs_once_and_stops_from_any_status()
        {
            var component = new Component();

            Assert.True(await component.Start());
            Assert.Equal(ServiceStatus.Running, component.Status);

            // A second start while running is refused: the work is not run again.
            Assert.True(await component.Start());
            Assert.Equal(1, component.Executions);

            Assert.True(await component.Stop());
            Assert.Equal(ServiceStatus.Stopped, component.Status);
        }

        [Fact]
        public async Task Component_that_fails_to_start_reports_false_and_is_faulted()
        {
            var component = new Component { Fail = true };

            Assert.False(await component.Start());
            Assert.Equal(ServiceStatus.Faulted, component.Status);

            Assert.True(await component.Stop());
            Assert.Equal(ServiceStatus.Stopped, component.Status);
        }
    }
}
