using System;

namespace MIVITIX.LIS.Design.Patterns.Factory {
    public interface IFactory<TOutput> {
        void Register<TInput>(IFactoryComponent<TInput, TOutput> component);

        void Register<TInput>(Func<TInput, TOutput> func);

        void RegisterAsImplementedInterfaces(object component);

        void WithStrategy<TInput>(IFactoryComponentStrategy<TInput> strategy);

        void WithStrategy<TInput, TStrategy>() where TStrategy : IFactoryComponentStrategy<TInput>;

        TOutput Build<TInput>(TInput input);
    }
}
