/*
 * Reads an invoice line that points to one billable item through several optional references:
 * additional fee, procedure, test, travel fee, organism, sensitivity organism or billing rule.
 * Name, ItemId and GetBillableType each check these in a fixed order and use the first one that is
 * set. The diagnosis and modifier helpers work over four numbered slots, and UpdatePrice
 * recomputes the total.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class InvoiceDataExtension
{
    public static string Name(this InvoiceData self)
    {
        var name = string.Empty;

        // Name checks navigation objects rather than ids, so an unloaded reference falls through
        // to the next one; a sensitivity line reads "SENSITIVITY" plus its Number.
        if (self.AditionalFee != null)
            name = self.AditionalFee.Name;
        else if (self.Procedure != null)
            name = self.Procedure.Name;
        else if (self.Test != null)
            name = self.Test.ShortName;
        else if (self.TravelFee != null)
            name = self.TravelFee.Name;
        else if (self.Organism != null)
            name = self.Organism.Name;
        else if (self.SensitivityOrganism != null) return $"SENSITIVITY {self.Number}";

        return name;
    }

    public static int ItemId(this InvoiceData self)
    {
        if (self.AditionalFeeId.HasValue)
            return self.AditionalFeeId.Value;
        if (self.ProcedureId.HasValue)
            return self.ProcedureId.Value;
        if (self.TestId.HasValue)
            return self.TestId.Value;
        if (self.TravelFeeId.HasValue)
            return self.TravelFeeId.Value;
        if (self.OrganismId.HasValue)
            return self.OrganismId.Value;
        // 0 means none of the five ids is set.
        return 0;
    }

    public static BillableType GetBillableType(this InvoiceData self)
    {
        if (self.AditionalFeeId.HasValue)
            return BillableType.Additionalfee;
        if (self.ProcedureId.HasValue)
            return BillableType.Procedure;
        if (self.TestId.HasValue)
            return BillableType.Test;
        if (self.TravelFeeId.HasValue)
            return BillableType.Travelfee;
        if (self.OrganismId.HasValue)
            return BillableType.Organism;
        if (self.TestBillingRuleId.HasValue) return BillableType.TestBillingRule;
        // Panel is the fallback when no id is set.
        return BillableType.Panel;
    }

    public static int DiagnosisCount(this InvoiceData self)
    {
        // Counts filled slots regardless of position, so slots 1 and 3 set give 2.
        return new int?[]
        {
            self.Diagnosis1Id,
            self.Diagnosis2Id,
            self.Diagnosis3Id,
            self.Diagnosis4Id
        }.Count(t => t != null);
    }

    public static IEnumerable<int> GetDiagnosesId(this InvoiceData self)
    {
        // Yields the ids lazily in slot order and skips empty slots.
        if (self.Diagnosis1Id != null) yield return self.Diagnosis1Id.Value;

        if (self.Diagnosis2Id != null) yield return self.Diagnosis2Id.Value;

        if (self.Diagnosis3Id != null) yield return self.Diagnosis3Id.Value;

        if (self.Diagnosis4Id != null) yield return self.Diagnosis4Id.Value;
    }

    public static int ModifierCount(this InvoiceData self)
    {
        return new int?[]
        {
            self.Modifier1Id,
            self.Modifier2Id,
            self.Modifier3Id,
            self.Modifier4Id
        }.Count(t => t != null);
    }


    public static void UpdatePrice(this InvoiceData self)
    {
        // A single price of 12.50 with 3 units sets Price to 37.50; call this again after changing
        // either value.
        self.Price = self.SinglePrice * self.UnitCount;
    }
}
