/*
 * Describes a uniqueness rule over a combination of fields: a predicate factory per entity, a
 * duplicate flag, a label list and the message text.
 */
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Utils.Validations
{
    public class CompositeFieldConstraint<T> where T : LISDTO
    {
        public Func<T, Expression<Func<T, bool>>> Predicate { get; set; }

        public bool AllowDuplicate { get; set; }

        public string CustomMessage { get; set; }

        public string FieldNames { get; set; }

        public string Text
        {
            get
            {
                if (!string.IsNullOrEmpty(CustomMessage))
                {
                    return CustomMessage;
                }

                // Format argument 0 is the class display name and argument 1 is FieldNames as set
                // by the caller.
                return string.Format(Properties.Resources.ValidatorDuplicateFieldCombination, typeof(T).GetClassDisplayName(), FieldNames);
            }
        }
    }
}
