/*
 * Audits report comments attached to a test run. It tracks the comment's key, name, status,
 * protection, deletion and sort fields. The comment's entry is keyed by its run's ParentId, so it
 * is filed with the same parent that run audits use, under the name "Report Comment for Run".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results
{
  public class TestRunResultCommentAuditM2MMap : AuditM2MEntityMap<TestRunResultComment, ResultAuditEntry>
  {
    public TestRunResultCommentAuditM2MMap()
    {
      Include(x => x.Key);
      Include(x => x.ReportName);
      Include(x => x.Status);
      Include(x => x.IsProtected);
      Include(x => x.Deleted);
      Include(x => x.Sort);
    }
    protected override ResultAuditEntry GetAuditEntry(int mainForeignKey)
    {
      return new ResultAuditEntry
      {
        LogType = Shared.Enums.LogType.Results,
        M2MOrderTestId = mainForeignKey
      };
    }

    protected override Func<TestRunResultComment, int> GetMainForeignKeySelector(DbContext context)
    {
      // Dereferences TestRun without a null check, so each comment must have its TestRun
      // navigation available when this selector runs.
      return x => x.TestRun.ParentId;
    }

    protected override string GetPropertyName()
    {
      return "Report Comment for Run";
    }

    protected override string GetValue(DbContext context, TestRunResultComment entity)
    {
      // The summary shows only the report name and status.
      return $"Name: {entity.ReportName},  Status:{entity.Status}";
    }
  }
}
