/*
 * Holds one narrative result comment as plain settable properties on top of LISEntity: the comment
 * text with its ReporteName, sort position, key, delete and protection flags, tied to a result
 * through ResultId.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology
{
    [Obsolete("This wont be used anymore.")]
    public class NarrativeResultCommentViewModel : LISEntity
    {
        public string ReporteName { get; set; }
        public string Comment { get; set; }
        public int Sort { get; set; }
        public string Key { get; set; }
        public bool ToDelete { get; set; }
        public bool IsProtected { get; set; }
        public int ResultId { get; set; }
    }
}
