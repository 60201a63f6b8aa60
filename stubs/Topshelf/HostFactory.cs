// Stand-in for Topshelf's HostFactory: builds a console host from the program's configuration.
using System;

namespace Topshelf
{
    public static class HostFactory
    {
        public static Host New(Action<HostConfigurator> configure)
        {
            var configurator = new HostConfigurator();
            configure(configurator);
            return new Host(configurator);
        }
    }
}
