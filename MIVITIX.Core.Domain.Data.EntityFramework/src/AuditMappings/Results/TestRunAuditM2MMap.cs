/*
 * Records audit history for test runs that belong to a parent test. The constructor registers the
 * tracked run properties. Result and SpecialResult get a custom builder that rounds numeric text
 * to the test's result scale before comparing, so changes that only differ in formatting are
 * dropped. The overrides name the entry "Runs", build a results audit entry from a key, select the
 * run's ParentId as that key, and render a one-line run summary with the same rounding.
 */
using System;
using System.Data.Entity;
using System.Globalization;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results
{
  public class TestRunAuditM2MMap : AuditM2MEntityMap<TestRun, ResultAuditEntry>
  {
    public TestRunAuditM2MMap()
    {
      Include(x => x.Symbol);
      // Result and SpecialResult go through ResultChangeBuilder instead of a plain old/new
      // comparison.
      Include(x => x.Result, null, null, ResultChangeBuilder());
      Include(x => x.SpecialResult, null, null, ResultChangeBuilder());
      Include(x => x.Flag);
      Include(x => x.ReportAs);
      Include(x => x.RunNumber);
      Include(x => x.ResultEnteredDate);
      Include(x => x.Cutoff);
      Include(x => x.ResultComments);
      Include(x => x.Comments);
      Include(x => x.ToxicologyVerificationValue);
      // DeltaCheck is logged as one summary string, and IsPercent appends "%" to the delta.
      IncludeForeignProperty(x => x.DeltaCheck, x => $"Is More: {x.IsMore}, Delta: {x.DeltaValue}{(x.IsPercent ? "%" : string.Empty)}, Alert Message: {x.AlertMessagePlainText}, Days: {x.Days}");
      IncludeForeignProperty(x => x.Instrument, x => $"{ x.Code } - { x.Name}");      
    }

    /// <summary>
    /// The builder returns null, meaning no detail entry, in three cases: both sides are null or
    /// empty, the entity is null, or both sides are equal once rounded. For example, with a result
    /// scale of 1, "1.50" and "1.5" both become "1.5", so nothing is logged.
    /// </summary>
    private static Func<DbContext, TestRun, EventEntryChange, ChangeDetailEntry> ResultChangeBuilder()
    {
      return (dbContext, entity, eventEntryChange) =>
      {
        //validate defaults
        if ((eventEntryChange.OriginalValue == null || eventEntryChange.OriginalValue is string originalResult && string.IsNullOrEmpty(originalResult))
            && (eventEntryChange.NewValue == null || eventEntryChange.NewValue is string newText && string.IsNullOrEmpty(newText))) return null;
        if (entity == null) return null;

        //Formatting for AUDIT
        var resultScale = entity.Parent?.Test?.ResultScale ?? 9;
        // Non-string values fail the parse inside ResultScaleFormatter, which then returns null,
        // so the ?? falls back to the value's ToString.
        var oldResult = ResultScaleFormatter(eventEntryChange.OriginalValue as string, resultScale) ?? eventEntryChange.OriginalValue?.ToString();
        var newResult = ResultScaleFormatter(eventEntryChange.NewValue as string, resultScale) ?? eventEntryChange.NewValue?.ToString();

        if (oldResult == newResult)
          return null;

        return new ChangeDetailEntry
        {
          Active = true,
          ChangeType = ChangeType.UpdateMultiprofilePanelValue,
          PropertyName = "Runs",
          OldValue = oldResult,
          Value = newResult
        };
      };
    }

    /// <summary>
    /// Returns the input unchanged when it is not a number, including null. Otherwise it rounds
    /// with Decimal.Round's default to-even rule: "2.345" at scale 2 gives "2.34", and "1,234.5"
    /// parses because of NumberStyles.Number and prints as "1234.5".
    /// </summary>
    private static string ResultScaleFormatter(string result, int resultScale)
    {
      // TryParse uses the invariant culture, so what counts as numeric doesn't depend on the
      // thread's culture.
      if (!decimal.TryParse(result, NumberStyles.Number, CultureInfo.InvariantCulture, out var _result))
        return result;

      // A negative scale would make Decimal.Round throw, so it is replaced by 9.
      var newScale = resultScale >= 0 ? resultScale : 9;
      return Decimal.Round(_result, newScale).ToString(CultureInfo.InvariantCulture);
    }

    protected override ResultAuditEntry GetAuditEntry(int mainForeignKey)
    {
      return new ResultAuditEntry
      {
        LogType = Shared.Enums.LogType.Results,
        M2MOrderTestId = mainForeignKey
      };
    }

    protected override Func<TestRun, int> GetMainForeignKeySelector(DbContext context)
    {
      return x => x.ParentId;
    }

    protected override string GetPropertyName()
    {
      return "Runs";
    }

    protected override string GetValue(DbContext context, TestRun entity)
    {
      // Uses the same rounding and the same scale fallback as the change builder, so the summary
      // shows results the way change entries do.
      return $"Run: {entity.RunNumber}   Result: {ResultScaleFormatter(entity.Result, entity.Parent?.Test?.ResultScale ?? 9)}   Flag: {entity.Flag}";
    }
  }
}
