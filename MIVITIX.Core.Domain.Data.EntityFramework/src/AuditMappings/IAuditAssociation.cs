namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings
{
    /// <summary>
    /// Marks an audit map that turns added and removed links between TMain and TSecondary into audit
    /// entries of the main entity. The map has a CreateAssociationChanges(IEnumerable&lt;AssociationEntry&gt;)
    /// that EfUnitOfWork calls for such links, and one CreateAssociationChanges over (TMain, TSecondary, action)
    /// tuples per pair.
    /// </summary>
    public interface IAuditAssociation<TMain, TSecondary>
    {
    }
}
