/*
 * Carries a billing modifier's code, name, description and comments, along with Id and Active from
 * the base, between the entity layer and callers. The second constructor fills it from a
 * BillingModifier entity.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing
{
    using MIVITIX.Core.Domain.Data.Entities.Billing;

    public class ModifierDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Comments { get; set; }

        public ModifierDTO()
        {
        }

        /// <summary>
        /// Copies Id, Active and the four text fields from the entity; Abbreviation, DeletedDate,
        /// Modifier1 and Value are left null.
        /// </summary>
        public ModifierDTO(BillingModifier billingModifier)
        {
            this.Id = billingModifier.Id;
            this.Active = billingModifier.Active;
            this.Code = billingModifier.Code;
            this.Name = billingModifier.Name;
            this.Description = billingModifier.Description;
            this.Comments = billingModifier.Comments;
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string Abbreviation { get; set; }
        public global::System.DateTime? DeletedDate { get; set; }
        public string Modifier1 { get; set; }
        public string Value { get; set; }
    }
}
