/*
 * Maps BillingTransaction's links to cases and documents through two join tables with explicit key
 * names. It also maps the transaction's self-referencing parent and child hierarchy.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions;

class BillingTransactionMap : LISEntityMap<BillingTransaction>
{
    public BillingTransactionMap()
    {

        HasMany(b => b.Cases).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingTransactionCase");
            // The left key holds this transaction's id and the right key holds the linked case's
            // id. These names must match the existing join table's columns.
            m.MapLeftKey("TransactionId");
            m.MapRightKey("CaseId");
        });
        
        HasMany(b => b.Documents).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingTransactionDocument");
            m.MapLeftKey("TransactionId");
            m.MapRightKey("DocumentId");
        });

        // Each child may have no ParentTransaction, so top-level transactions have a null parent.
        // The foreign key column name comes from conventions because none is given.
        HasMany(b => b.Children).WithOptional(x => x.ParentTransaction);

    }
}
