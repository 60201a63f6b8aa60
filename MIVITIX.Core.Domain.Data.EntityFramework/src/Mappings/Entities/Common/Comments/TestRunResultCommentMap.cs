/*
 * Ties each TestRunResultComment to a required TestRun through TestRunId; the run exposes these
 * comments as ResultComments.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    internal class TestRunResultCommentMap : LISEntityMap<TestRunResultComment>
    {
        public TestRunResultCommentMap()
        {
            //Relationships

            HasRequired(t => t.TestRun)
                .WithMany(m => m.ResultComments)
                .HasForeignKey(t => t.TestRunId);
        }
    }
}
