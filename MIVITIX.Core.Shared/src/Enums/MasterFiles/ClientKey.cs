using System.Collections.Generic;

namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Grouping key that wraps a client id. Two keys with the same id are equal, so grouping rows
    /// by it gives one group per client.
    /// </summary>
    public sealed class ClientKey<T>
    {
        public ClientKey(T clientId)
        {
            ClientId = clientId;
        }

        public T ClientId { get; }

        public override bool Equals(object obj)
        {
            return obj is ClientKey<T> other && EqualityComparer<T>.Default.Equals(ClientId, other.ClientId);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(ClientId);
        }
    }
}
