namespace MIVITIX.LIS.Design.Patterns.Factory {
    public interface IFactoryComponent<TInput, TOutput> {
        TOutput Build(TInput obj);
    }
}
