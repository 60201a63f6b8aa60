using System;
using MIVITIX.LIS.Environment;
using Xunit;

namespace MIVITIX.LIS.Environment.Tests
{
    public class ServiceContainerTests
    {
        public interface IClock { }

        public class Clock : IClock { }

        [Fact]
        public void ARegisteredServiceIsFoundThroughTheCurrentConfiguration()
        {
            var clock = new Clock();
            GlobalConfiguration.Current.Services.Add<IClock>(clock);
            try
            {
                Assert.Same(clock, GlobalConfiguration.Current.Services.Get<IClock>());
            }
            finally
            {
                GlobalConfiguration.Current.Services.Clear<IClock>();
            }
        }

        [Fact]
        public void GetNeedsExactlyOneServiceOfTheType()
        {
            var services = new ServiceContainer();

            Assert.Throws<Exception>(() => services.Get<IClock>());

            services.Add<IClock>(new Clock());
            services.Add<IClock>(new Clock());
            Assert.Throws<InvalidOperationException>(() => services.Get<IClock>());

            services.Clear<IClock>();
            Assert.True(services.Has<IClock>());
            Assert.Throws<InvalidOperationException>(() => services.Get<IClock>());
        }

        [Fact]
        public void RemoveTakesOneServiceAndServicesCannotBeNull()
        {
            var services = new ServiceContainer();
            var clock = new Clock();
            services.Add(typeof(IClock), clock);

            Assert.True(services.Remove(typeof(IClock), clock));
            Assert.False(services.Remove(typeof(string), clock));
            Assert.Throws<ArgumentNullException>(() => new GlobalConfiguration().Services = null);
        }
    }
}
