using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Design.Patterns.Factory;
using MIVITIX.LIS.Design.Patterns.Factory.Impl;
using Xunit;

namespace MIVITIX.LIS.Design.Patterns.Factory.Tests
{
    public class DefaultFactoryTests
    {
        public class Animal { }

        public class Dog : Animal { }

        public class Puppy : Dog { }

        public class Cat : Animal { }

        public class DogAndCatDescriber : IFactoryComponent<Dog, string>, IFactoryComponent<Cat, string>, IFactoryComponent<Cat, int>
        {
            public string Build(Dog obj) => "dog";

            string IFactoryComponent<Cat, string>.Build(Cat obj) => "cat";

            int IFactoryComponent<Cat, int>.Build(Cat obj) => 1;
        }

        public class LastBindingStrategy<T> : IFactoryComponentStrategy<T>
        {
            public FactoryComponentBinding GetComponent(T input, IEnumerable<FactoryComponentBinding> bindings) => bindings.LastOrDefault();
        }

        [Fact]
        public void BuildPicksTheBuilderOfTheNearestRegisteredTypeOfTheInput()
        {
            var factory = new DefaultFactory<string>();
            factory.Register<Animal>(a => "animal");
            factory.Register<Dog>(d => "dog");

            Assert.Equal("dog", factory.Build<Animal>(new Puppy()));
            Assert.Equal("animal", factory.Build(new Cat()));
            Assert.Null(factory.Build("unregistered"));
        }

        [Fact]
        public void TheStrategyChoosesAmongSeveralBuildersOfOneType()
        {
            var factory = new DefaultFactory<string>();
            factory.Register<Dog>(d => "first");
            factory.Register<Dog>(d => "second");

            Assert.Equal("first", factory.Build(new Dog()));

            factory.WithStrategy<Dog, LastBindingStrategy<Dog>>();
            Assert.Equal("second", factory.Build(new Dog()));
        }

        [Fact]
        public void ImplementedInterfacesRegisterOnlyMatchingOutputsAndNeedAStrategy()
        {
            var factory = new DefaultFactory<string>();
            factory.RegisterAsImplementedInterfaces(new DogAndCatDescriber());

            Assert.Throws<InvalidOperationException>(() => factory.Build(new Cat()));

            factory.WithStrategy(new LastBindingStrategy<Cat>());
            factory.WithStrategy(new LastBindingStrategy<Dog>());
            Assert.Equal("cat", factory.Build(new Cat()));
            Assert.Equal("dog", factory.Build(new Puppy()));
        }
    }
}
