/*
 * Links one Finding with an optional CultureQuantity. Name properties are read from the navigation
 * objects, and methods copy those objects' ids back into the id fields.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

public class M2MFindingMicrobiologyAutovalidationRule : LISEntity
{
    public int FindingId { get; set; }
    public virtual Finding Finding { get; set; }

    public int? CultureQuantityId { get; set; }
    public virtual CultureQuantity CultureQuantity { get; set; }

    /// <summary>
    /// Reads Finding.Name directly, so Finding must be set. CultureQuantityName instead returns an
    /// empty string when there is no quantity.
    /// </summary>
    public string FindingName => Finding.Name;
    public string CultureQuantityName => CultureQuantity is null ? string.Empty : CultureQuantity.Name;

    /// <summary>
    /// Call after replacing the navigation objects so both id fields match them.
    /// </summary>
    public void ReloadIds()
    {
        ReloadQuantityId();
        ReloadOrganismId();
    }

    public void ReloadQuantityId()
    {
        CultureQuantityId = CultureQuantity?.Id;
    }

    public void ReloadOrganismId()
    {
        // With no Finding, the id becomes 0 because FindingId is not nullable, whereas a missing
        // CultureQuantity gives a null id.
        FindingId = Finding?.Id ?? 0;
    }

    /// <summary>
    /// Copies only the two ids and leaves the navigation objects null, so FindingName on a clone
    /// needs Finding set first.
    /// </summary>
    public M2MFindingMicrobiologyAutovalidationRule Clone()
    {
        return new()
        {
            FindingId = FindingId,
            CultureQuantityId = CultureQuantityId
        };
    }
}
