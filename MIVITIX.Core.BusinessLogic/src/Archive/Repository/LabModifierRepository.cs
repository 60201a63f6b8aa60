/*
 * Lists billing modifiers as view models, always starting with ModifierViewModel.Default, then one
 * entry per active lab modifier with its Id, Code and Name.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Repository
{
    [Obsolete("This wont be used anymore.")]
    public static class LabModifierRepository
    {
        public static IEnumerable<ModifierViewModel> GetModifierViewModels(this IRepository<LabModifier> repository)
        {
            // As an iterator, this check runs on first enumeration, not at the call.
            if (repository == null)
                throw new ArgumentNullException("repository");
            yield return ModifierViewModel.Default;
            var labModifiers = repository.GetAll(false).Where(m => m.Active);
            foreach (var labModifier in labModifiers)
            {
                yield return new ModifierViewModel
                {
                    Id = labModifier.Id,
                    Code = labModifier.Code,
                    Name = labModifier.Name
                };
            }
        }
    }
}
