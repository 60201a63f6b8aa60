/*
 * Wraps a BatchStatus value in a reference type whose Origin stays writable after construction.
 */
namespace App.Billing
{
    internal class OriginHolder
    {
        private BatchStatus _origin;

        public OriginHolder(BatchStatus origin)
        {
            Origin = origin;
        }

        public BatchStatus Origin
        {
            get => _origin;
            set => _origin = value;
        }
    }
}
