/*
 * Builds a per-test report model from an ordered test and its order record, copying test metadata,
 * the pending status and the attached document ids. It also loads the result comments of the
 * test's valid run into a dictionary indexed by comment key. Callers then add, update or flag
 * comments for deletion through that dictionary and read them back ordered by Sort.
 * GetReportFields maps template placeholder names to order and test values. CommentStatusText
 * derives a yes/no text from the delete flags and the pending state.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class NarrativeTestReport : LISEntity
    {
        private readonly string _TESTPENDING = EnumHelper.ValueToString(TestStatus.PENDING, true); 
        public IEnumerable<int> DocumentIds { get; set; }

        public NarrativeTestReport(M2MOrderTest test, OrderRecord order) {
            Id = test.Id;
            TestId = test.TestId;
            Order = order;
            Code = test.Test.Code;
            Name = test.Test.Name;
            // Falls back to the full name when the short name is null or empty.
            ShortName = !String.IsNullOrEmpty(test.Test.ShortName) ? test.Test.ShortName : test.Test.Name;
            WorksheetId = test.Test.WorksheetId;
            Type = test.Test.Type;
            ResultType = test.Test.ResultType;
            Comment = test.Test.ResultReportComments;
            CommentsByKey = new Dictionary<string, NarrativeResultCommentViewModel>();
            StillPending = test.Status == TestStatus.PENDING;
            // ToList takes a snapshot of the document ids at construction time.
            DocumentIds = test.Documents.Select(x => x.Id).ToList();
            // Must run after CommentsByKey is created above, since loading adds to that
            // dictionary.
            LoadNarrativecomment(test);
        }
        private void LoadNarrativecomment(M2MOrderTest test)
        {
            // With no valid run or no comment list, the dictionary stays empty.
            if ( test.ValidRun?.ResultComments != null )
                foreach ( TestRunResultComment item in test.ValidRun.ResultComments )
                {
                    var newItem = new NarrativeResultCommentViewModel
                    {
                        ResultId = test.Id,
                        Id = item.Id,
                        ReporteName = item.ReportName,
                        Comment = item.ResultComment,
                        Sort = item.Sort,
                        Key = item.Key,
                        IsProtected = item.IsProtected,
                        ToDelete = item.Deleted,
                    };
                    // Dictionary.Add throws if two comments of the run share a key or a key is
                    // null.
                    CommentsByKey.Add(item.Key, newItem);
                }
        }
        public int TestId { get; set; }
        public OrderRecord Order { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
        public string ShortName { get; set; }
        public Nullable<int> WorksheetId { get; set; }
        public ResultType ResultType { get; set; }
        public string Comment { get; set; }
        public string ResultComment { get; set; }
        public TestType Type { get; set; }
        public object SortNumber { get; set; }
        public string Status { get; set; }
        public bool StillPending { get; set; }

        public void AddOrUpdateComment(string key, string reportName, string comment, int sort, bool isProtected, int resultId)
        {
            // An existing entry keeps its Sort, ResultId and ToDelete values; only the report
            // name, text and protection change.
            if (CommentsByKey.ContainsKey(key))
            {
                CommentsByKey[key].ReporteName = reportName;
                CommentsByKey[key].Comment = comment;
                CommentsByKey[key].IsProtected = isProtected;
            }
            else
            {
                // A new entry has no Id set and starts with ToDelete false.
                var result = new NarrativeResultCommentViewModel()
                {
                    ReporteName = reportName,
                    Comment = comment,
                    Sort = sort,
                    Key = key,
                    IsProtected = isProtected,
                    ResultId = resultId,
                };
                CommentsByKey.Add(key, result);
            }
        }

        public bool AllCommentsToDelete
        {
            // All returns true on an empty dictionary, so a test with no comments counts as all to
            // delete.
            get => CommentsByKey.All(x => x.Value.ToDelete);
        }

        public void SetCommentToDelete(string key, bool value)
        {
            // Keys that are not present are ignored rather than added.
            if (CommentsByKey.ContainsKey(key))
                CommentsByKey[key].ToDelete = value;
        }

        public IEnumerable<NarrativeResultCommentViewModel> GetSortedComments()
        {
            // Sorting happens on every call, and the result is a new list. OrderBy is stable, so
            // comments with equal Sort keep the dictionary's enumeration order.
            return CommentsByKey.Select(x => x.Value).OrderBy(x => x.Sort).ToList();
        }

        public readonly Dictionary<string, NarrativeResultCommentViewModel> CommentsByKey; /*key , value*/

        public Dictionary<string, string> GetReportFields()
        {
            // Placeholder names are the keys and report values are the values. The patient name is
            // last name, a comma and first name, with no space. The result-type entry is always an
            // empty string.
            var constants = new Dictionary<string, string>
            {
                { "tmClientNombre", Order.ClientName },
                { "tmClientCodigo", Order.ClientCode },
                { "tmClientDireccion", Order.ClientAddress },
                { "tmClienteTelefono", Order.ClientPhone },
                { "tmPacienteNombre", Order.LastName + "," + Order.FirstName },
                { "tmPacienteNumeroInterno", Order.PatientCode },
                { "tmPacienteFechaNacimiento", Order.Birthdate },
                { "tmPruebaDescripcion", Name },
                { "tmPruebaDescripcionCorta", ShortName },
                { "tmPruebaClave", Code },
                { "tmPruebaTipoResltado", "" },
                { "tmPruebaFechaOrden", Order.OrderDate },
                { "tmPruebaFechaRecibo", Order.OrderCollectionDate },
                { "tmOrdenNumeroInterno", Order.Id.ToString() },
                { "tmPruebaNumeroInterno", Id.ToString() },
                { "tmMedicoNombreCompleto", Order.FullCode },
            };
            return constants;
        }

        public string CommentStatusText
        {
            get
            {
                // This also yields "No" when there are no comments. "Si" comes back only if at
                // least one comment is kept and the test is no longer pending.
                if (CommentsByKey.All(x => x.Value.ToDelete))
                    return "No";

                return StillPending ? "No" : "Si";
            }
        }
    }
}
