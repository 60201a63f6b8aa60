using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingInfoForm
    {
        /// <summary>
        /// Fills the insured relationship list with the relationship types as stored (their upper-case
        /// string forms, as the billing information service compares them). When the insured is not the
        /// patient (<paramref name="includeSelf"/> false) the Self relationship is left out.
        /// </summary>
        private void LoadInsuranceRelationships(bool includeSelf)
        {
            IEnumerable<InsuranceRelationshipType> items = Enum.GetValues(typeof(InsuranceRelationshipType)).OfType<InsuranceRelationshipType>()
                .Where(o => includeSelf || o != InsuranceRelationshipType.Self);

            List<EnumItem> relationships = items.Select(o => new EnumItem(EnumHelper.ValueToString(o, true))).ToList();

            relationshipEdit.LoadItems(relationships, null, false, ResourceStrings.GetString2(6082), ResourceStrings.GetString2(160931));
        }
    }
}
