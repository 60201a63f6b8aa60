/*
 * Rule for one Test that pairs a ComparisonOperator with a decimal Value and an alert message. The
 * message is stored formatted without a fixed length and as plain text, the same pair DeltaCheck
 * uses.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results;

public class UnreportableResult : LISEntity
{
    public int TestId { get; set; }
    public virtual Test Test { get; set; }

    public ComparisonOperator ComparisonOperator { get; set; }

    public decimal Value { get; set; }

    [MaxLength]
    public string AlertMessage { get; set; }

    public string AlertMessagePlainText { get; set; }
}
