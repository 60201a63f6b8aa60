using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    /// <summary>
    /// Modifier Data Access Object.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.Domain.Data.EntityFramework.DAO{BillingModifier}" />
    /// <seealso cref="MIVITIX.Core.Domain.Services.Billing.Interfaces.IDAOModifier" />
    public class DAOModifier : DAO<BillingModifier>, IDAOModifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DAOModifier"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The configuration.</param>
        public DAOModifier(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAOModifier"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public DAOModifier(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// Gets all modifier entities.
        /// </summary>
        /// <returns>An <see cref="IQueryable{BillingModifier}" /> type object</returns>
        public IQueryable<BillingModifier> GetAllModifierEntities()
        {
            // The false argument is passed unchanged to the base GetAll. This method returns the
            // entities without projecting them.
            return GetAll(false);
        }

        /// <summary>
        /// Gets all modifiers projected as <see cref="IQueryable{ModifierDTO}" />.
        /// </summary>
        /// <returns>An <see cref="IQueryable{ModifierDTO}" /> type object.</returns>
        public IQueryable<ModifierDTO> GetAllModifiers()
        {
            // Applies the same projection as GetActiveModifiers but to all modifiers, whether
            // active or not.
            return Projection()(GetAll(false));
        }

        /// <summary>
        /// Gets all active modifiers projected as <see cref="IQueryable{ModifierDTO}" />.
        /// </summary>
        /// <returns>An <see cref="IQueryable{ModifierDTO}" /> type object.</returns>
        public IQueryable<ModifierDTO> GetActiveModifiers()
        {
            // Only the rows the base GetActives returns are projected.
            return Projection()(GetActives());
        }

        /// <summary>
        /// Gets the modifier projected as <see cref="ModifierDTO"/> with the specified entity identifier.
        /// </summary>
        /// <param name="id">The entity identifier.</param>
        /// <returns>A <see cref="ModifierDTO"/> type object.</returns>
        public ModifierDTO GetByIdModifier(int id)
        {
            // The result of GetById is passed straight to the ModifierDTO constructor without a
            // null check here.
            var modifier = GetById(id);

            return new ModifierDTO(modifier);
        }

        /// <summary>
        /// Inserts the modifier.
        /// </summary>
        /// <param name="modifierProjection">The modifier.</param>
        /// <returns>The new entity identifier.</returns>
        public int InsertModifier(ModifierDTO modifierProjection)
        {
            var modifierEntity = new BillingModifier
            {
                Code = modifierProjection.Code,
                Name = modifierProjection.Name,
                Description = modifierProjection.Description,
                Comments = modifierProjection.Comments,
                Active = modifierProjection.Active,
            };

            // Returns the identifier the base Insert gives back for the new entity.
            return Insert(modifierEntity);
        }
        /// <summary>
        /// Updates the modifier and returns it projected as <see cref="ModifierDTO" />.
        /// </summary>
        /// <param name="modifierProjection">The Modifier.</param>
        /// <returns>A <see cref="ModifierDTO" /> type object.</returns>
        /// <exception cref="System.ArgumentNullException">entity</exception>
        public ModifierDTO UpdateModifier(ModifierDTO modifierProjection)
        {
            // A missing identifier makes the method throw ArgumentNullException instead of
            // returning null.
            var modifierEntity = GetById(modifierProjection.Id);

            if (modifierEntity == null)
                throw new ArgumentNullException("entity");

            // Every editable field is overwritten, including with null values from the DTO, so a
            // partial DTO clears the fields it leaves out.
            modifierEntity.Code = modifierProjection.Code;
            modifierEntity.Name = modifierProjection.Name;
            modifierEntity.Description = modifierProjection.Description;
            modifierEntity.Comments = modifierProjection.Comments;
            modifierEntity.Active = modifierProjection.Active;

            Update(modifierEntity);

            return new ModifierDTO(modifierEntity);
        }

        /// <summary>
        /// Gets the projection from modifier entities to <see cref="ModifierDTO" />.
        /// </summary>
        /// <returns>A <see cref="Func{T, TResult}" /> object.</returns>
        public static Func<IQueryable<BillingModifier>, IQueryable<ModifierDTO>> Projection()
        {
            // Only Id, Code, Name and Active are projected. Description and Comments stay unset in
            // list results, so a full modifier has to be read through GetByIdModifier.
            return t => t.Select(l => new ModifierDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                Active = l.Active
            });
        }
    }
}
