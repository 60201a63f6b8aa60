using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using App.Billing;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraEditors;
using LIS.Automapper;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Pathology;
using MIVITIX.LIS.Environment;
using Xunit;

namespace LIS.Tests
{
    /// <summary>Jobs 10 to 16 (results: entry, release, calls, microbiology, toxicology, pathology, history) from the main window.</summary>
    public class ResultJobTests : Desktop
    {
        private static T Service<T>() where T : class, IDisposable => GlobalConfiguration.Current.Services.Get<IProviderService>().Create<T>();

        private int _seeded;

        /// <summary>An order for a patient with one test of the given kind; with a value, the test carries a chosen run holding it.</summary>
        private (int Order, int Result) SeedResult(TestType type, ResultType resultType, string value = null)
        {
            string code = "O-" + ++_seeded;
            using (IUnitOfWork unitOfWork = Data())
            {
                var client = NewClient("C-" + _seeded);
                var patient = new Patient { Code = "P-" + _seeded, FirstName = "Ann", LastName = "Lee", Client = client };
                var test = new Test { Code = "T-" + _seeded, Name = type + " test", ShortName = "T", Type = type, ResultType = resultType, Active = true };
                var order = new Order { CodeValue = code, OrderDate = DateTime.Today, Patient = patient, PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client };
                var result = new M2MOrderTest { Order = order, Test = test, Status = value == null ? TestStatus.Pending : TestStatus.ResultEntered };
                unitOfWork.Insert(result);
                unitOfWork.Commit();
                if (value != null)
                {
                    var run = new TestRun { Parent = result, IsTheOne = true, RunNumber = 1, Result = value, ResultEnteredDate = DateTime.UtcNow };
                    unitOfWork.Insert(run);
                    unitOfWork.Commit();
                    result.ValidRun = run;
                    unitOfWork.Commit();
                }
                return (order.Id, result.Id);
            }
        }

        private M2MOrderTest Stored(int resultId)
        {
            using (IUnitOfWork unitOfWork = Data())
            {
                M2MOrderTest result = unitOfWork.GetRepository<M2MOrderTest>().GetAll().Single(r => r.Id == resultId);
                _ = result.ValidRun?.Result;
                _ = result.Order.Status;
                return result;
            }
        }

        /// <summary>What the entry screens do with a value typed into a result cell: a new chosen run holding it.</summary>
        private static T Enter<T>(T result, string value) where T : ResultDTO
        {
            result.Runs.Add(new TestRunDTO { IsTheOne = true, Result = value, Active = true });
            return result;
        }

        [Fact]
        public void StandardResultEntry_SaveATypedValue_StoresItAsTheEnteredResult()
        {
            SignIn();
            MainWindow();
            (int order, int id) = SeedResult(TestType.Standard, ResultType.Numeric);

            // The item stops in ExpressCustomLayoutComboBox's constructor: its button tags are hidden strings that read empty.
            // What ResultEntryForm does: load the order's results (GetTestResultDtos), then save the typed one (ConfirmResultsAsync).
            using (var services = Service<ResultStandardServices>())
            {
                ResultStandardDTO result = services.GetResultByOrderId(new[] { order }, x => x.ResultType != ResultType.Canceled).Cast<ResultStandardDTO>().Single();
                services.Save(new[] { Enter(result, "5.2") });
            }

            M2MOrderTest stored = Stored(id);
            Assert.Equal("5.2", stored.ValidRun.Result);
            Assert.Equal(TestStatus.ResultEntered, stored.Status);
            using (var services = Service<ResultStandardServices>())
                Assert.Equal("5.2", services.GetResultByOrderId(new[] { order }).Cast<ResultStandardDTO>().Single().Result);
        }

        [Fact]
        public void ReviewRelease_ReleaseAnOrder_FinalizesItsEnteredResults()
        {
            SignIn();
            MainWindow();
            (int order, int id) = SeedResult(TestType.Standard, ResultType.Numeric, "7.1");

            // The item stops in ExpressCustomLayoutComboBox's constructor: its button tags are hidden strings that read empty.
            // What ReviewReleaseForm.ReleaseResultsAsync does with the picked orders.
            using (var services = Service<ResultServices>())
                services.Release(services.GetResultReleaseByOrderId(new[] { order }).Select(x => x.Id).ToList());

            M2MOrderTest released = Stored(id);
            Assert.True(released.Released && released.Reviewed);
            Assert.Equal(TestStatus.Finalized, released.Status);
            Assert.NotNull(released.ReleasedDate);
        }

        [Fact]
        public void CriticalCalls_SearchByOrderDate_ListsTheResultsToCall()
        {
            SignIn();
            (int order, int id) = SeedResult(TestType.Standard, ResultType.Numeric, "900");
            using (IUnitOfWork unitOfWork = Data())
            {
                var rule = new CallRule { Code = "CR-1", Name = "Critical potassium", Active = true };
                M2MOrderTest result = unitOfWork.GetRepository<M2MOrderTest>().GetAll(false).Single(r => r.Id == id);
                unitOfWork.Insert(new Call { CallRule = rule, OrderId = order, ResultsToCall = new List<M2MOrderTest> { result }, Active = true });
                unitOfWork.Commit();
            }
            ExpressMainForm main = MainWindow();

            Click(main, "OpenThirteenthReportMenuItem");
            CallOrderForm form = Opened<CallOrderForm>(main);
            Field<DateRangeSelector>(form, "datePicker").StartDate = DateTime.Today.AddDays(-1);
            Field<DateRangeSelector>(form, "datePicker").EndDate = DateTime.Today.AddDays(1);
            Field<SimpleButton>(form, "btnSearch").PerformClick();
            // The list found then opens in OrderResultGrid, which stops in ExpressCustomLayoutComboBox's constructor (hidden strings read empty).
            Pump(() => form.CallOrderResults.Any(), 15000);

            CallOrderResultDTO call = Assert.Single(form.CallOrderResults);
            Assert.Equal((order, id, "Critical potassium"), (call.OrderId, call.ResultId, call.CallName));
        }

        [Fact]
        public void MicrobiologyAlphaEntry_SaveATypedValue_StoresItPendingRelease()
        {
            SignIn();
            MainWindow();
            (int order, int id) = SeedResult(TestType.Microbiology, ResultType.Alpha);

            // The item stops in ExpressCustomLayoutComboBox's constructor: its button tags are hidden strings that read empty.
            // What AlphaMicrobiologyResultEntry does: load the order's alpha results, then save the typed one (SaveAlphaResultsAsync).
            using (var services = Service<MicrobiologyResultServices>())
            {
                var result = services.GetResultAlphaByOrderId(new[] { order }).Cast<ResultMicrobiologyAlphaDTO>().Single();
                services.Save(new[] { Enter(result, "NO GROWTH") });
            }

            M2MOrderTest stored = Stored(id);
            Assert.Equal("NO GROWTH", stored.ValidRun.Result);
            Assert.Equal(TestStatus.PendingForRelease, stored.Status);
        }

        [Fact]
        public void ToxicologyResults_SaveAValue_ShowsItInThePatientsHistory()
        {
            SignIn();
            MainWindow();
            (int order, int id) = SeedResult(TestType.Toxicology, ResultType.Numeric);

            // The items stop in ExpressCustomLayoutComboBox's constructor (the history screen in its CreateAsync): hidden strings read empty.
            // What ToxicologyResultsView saves (Save), then what ToxicologyResultHistoryForm lists for the patient and test.
            using (var services = Service<ResultToxicologyServices>())
                services.Save(new[] { Enter(services.GetResultByOrderId(new[] { order }).Cast<ResultToxicologyDTO>().Single(), "250") });
            int patient = Stored(id).Order.PatientId, test = Stored(id).TestId;
            DateTime from = DateTime.Today.AddDays(-30);
            List<ResultHistoryToxicologyDTO> history;
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().CreateBasicOperationService<ResultHistoryToxicologyDTO>())
                history = service.GetAll().Where(x => x.PatientId == patient && x.TestId == test && x.OrderDate >= from).ToList();

            ResultHistoryToxicologyDTO row = Assert.Single(history);
            Assert.Equal(("250", "O-1"), (row.Result, row.OrderCode));
            Assert.NotEqual(TestStatus.Pending, row.Status);
        }

        [Fact]
        public void PathologyRelease_SaveAReportThenRelease_FinalizesTheReport()
        {
            SignIn();
            MainWindow();
            (int order, int id) = SeedResult(TestType.Pathology, ResultType.Comment);

            // The items stop in ExpressCustomLayoutComboBox's constructor: its button tags are hidden strings that read empty.
            // What PathologyResultReleaseForm does through its result services: save the written report, then release it.
            using (var services = Service<ResultPathologyServices>())
            {
                var result = services.GetResultByOrderId(new[] { order }).Cast<ResultPathologyDTO>().Single();
                result.Reports = new List<TestRunResultCommentDTO> { new TestRunResultCommentDTO { ReportName = "Diagnosis", ResultComment = "Benign nevus", Key = "k1", Status = PathologyReportStatus.Blank } };
                services.Save(new[] { result });
                Assert.Equal(TestStatus.ResultEntered, Stored(id).Status);
                services.Release(services.GetResultReleaseByOrderId(new[] { order }).Select(x => x.Id).ToList());
            }

            M2MOrderTest stored = Stored(id);
            Assert.True(stored.Released);
            Assert.Equal(TestStatus.Released, stored.Status);
            using (IUnitOfWork unitOfWork = Data())
            {
                TestRunResultComment report = unitOfWork.GetRepository<TestRunResultComment>().GetAll().Single(r => r.TestRunId == stored.ValidRunId);
                Assert.Equal(("Benign nevus", PathologyReportStatus.Final), (report.ResultComment, report.Status));
            }
        }

        [Fact]
        public void PathologyEntry_SaveAReportWithNoChosenRun_StoresItOnANewChosenRun()
        {
            SignIn();
            MainWindow();
            (int order, int id) = SeedResult(TestType.Pathology, ResultType.Comment, "Draft");

            // The screen's result save when no run of a result that already has one is chosen.
            using (var services = Service<ResultPathologyServices>())
            {
                var result = services.GetResultByOrderId(new[] { order }).Cast<ResultPathologyDTO>().Single();
                result.Runs.ForEach(r => r.IsTheOne = false);
                result.Reports = new List<TestRunResultCommentDTO> { new TestRunResultCommentDTO { ReportName = "Diagnosis", ResultComment = "Benign nevus", Key = "k1", Status = PathologyReportStatus.Blank } };
                services.Save(new[] { result });
            }

            M2MOrderTest stored = Stored(id);
            Assert.Equal(TestStatus.ResultEntered, stored.Status);
            using (IUnitOfWork unitOfWork = Data())
            {
                Assert.Equal(new[] { stored.ValidRunId.Value }, unitOfWork.GetRepository<TestRun>().GetAll().Where(r => r.ParentId == id && r.IsTheOne).Select(r => r.Id));
                Assert.Equal("Benign nevus", unitOfWork.GetRepository<TestRunResultComment>().GetAll().Single(r => r.TestRunId == stored.ValidRunId).ResultComment);
            }
        }

        [Fact]
        public void Autovalidation_ReviewAPreliminarilyReleasedResult_KeepsItsPreliminaryReleaseDate()
        {
            SignIn();
            MainWindow();
            (_, int id) = SeedResult(TestType.Standard, ResultType.Numeric, "4.4");
            var preliminary = new DateTime(2026, 3, 2, 8, 30, 0);
            using (IUnitOfWork unitOfWork = Data())
            {
                M2MOrderTest result = unitOfWork.GetRepository<M2MOrderTest>().GetAll(false).Single(r => r.Id == id);
                result.PreliminaryReleased = true;
                result.PreliminaryReleasedDate = preliminary;
                unitOfWork.Commit();
            }

            // What AutovalidationRuleService.ReviewResults does with the results its rules pass.
            using (var service = Service<ResultService>())
                service.Review(service.GetResultById(new[] { id }).ToList());

            M2MOrderTest stored = Stored(id);
            Assert.True(stored.Reviewed);
            Assert.Equal(preliminary, stored.PreliminaryReleasedDate);
        }

        [Fact]
        public void ResultEntry_MarkAPreliminarilyReleasedResultForRerun_ClearsItsPreliminaryRelease()
        {
            SignIn();
            MainWindow();
            (int order, int id) = SeedResult(TestType.Standard, ResultType.Numeric, "6.3");
            using (IUnitOfWork unitOfWork = Data())
            {
                M2MOrderTest result = unitOfWork.GetRepository<M2MOrderTest>().GetAll(false).Single(r => r.Id == id);
                result.PreliminaryReleased = true;
                result.PreliminaryReleasedDate = DateTime.UtcNow;
                unitOfWork.Commit();
            }

            // What ResultEntryForm's rerun button does for the chosen results.
            using (var services = Service<ResultStandardServices>())
                services.MarkForRerun(new[] { id });

            M2MOrderTest stored = Stored(id);
            Assert.True(stored.MarkedForRerun);
            Assert.Equal((false, (DateTime?)null), (stored.PreliminaryReleased, stored.PreliminaryReleasedDate));
        }

        [Fact]
        public void RatioResults_NonHdlCholesterolAndFemaleEgfr_AreWorkedOutFromTheirOperands()
        {
            // What result entry evaluates for a ratio test from its operands' results and the patient's age and gender.
            string nonHdl = RatioFormulaService.Evaluate(RatioFormulaService.GetRatioConfiguration(RatioFormula.NON_HDL_CHOL),
                new Dictionary<string, decimal> { { "Cholesterol", 200m }, { "HDL", 50m } }, null);
            string egfr = RatioFormulaService.Evaluate(RatioFormulaService.GetRatioConfiguration(RatioFormula.EGFR),
                new Dictionary<string, decimal> { { "Creatinine Serum", 1m } }, new Dictionary<string, string> { { RatioFormulaService.PatientAge, "1" }, { RatioFormulaService.PatientGender, "F" } });

            Assert.Equal("150", nonHdl);
            Assert.Equal(138.012m, decimal.Parse(egfr));
        }

        [Fact]
        public void ResultHistory_ForAPatientAndTest_ListsTheStoredResults()
        {
            SignIn();
            MainWindow();
            (int order, int id) = SeedResult(TestType.Standard, ResultType.Numeric, "4.4");
            int patient = Stored(id).Order.PatientId, test = Stored(id).TestId;
            DateTime from = DateTime.Today.AddDays(-30);

            // The item (resultHistoryButton_Click) stops in ResultHistoryForm.CreateAsync at ExpressCustomLayoutComboBox's
            // constructor, and OpenTwentyFourthReportMenuItem in EntityEditor2.SetStatusText: hidden strings read empty.
            // What ResultHistoryForm's editor loads for the chosen patient, test and order dates.
            List<ResultHistoryStandardDTO> history;
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().CreateBasicOperationService<ResultHistoryStandardDTO>())
                history = service.GetAll().Where(x => x.PatientId == patient && x.TestId == test && x.OrderDate >= from).ToList();

            ResultHistoryStandardDTO row = Assert.Single(history);
            Assert.Equal(("4.4", "O-1", "Ann"), (row.Result, row.OrderCode, row.FirstName));
        }

        /// <summary>True when the RTF's root group stays open until the last character and every group is closed.</summary>
        private static bool IsBalanced(string rtf)
        {
            int depth = 0;
            for (int i = 0; i < rtf.Length; i++)
            {
                if (rtf[i] == '{') depth++;
                else if (rtf[i] == '}' && --depth == 0 && i != rtf.Length - 1) return false;
                if (depth < 0) return false;
            }
            return depth == 0;
        }

        [Fact]
        public void PathologyReportResultTextsAreWellFormedRtf()
        {
            // The builders read no field of the form, so an uninitialised instance is enough.
            var form = FormatterServices.GetUninitializedObject(typeof(PathologyReportForm));
            var results = new List<OrderResultDTO>
            {
                new OrderResultDTO { TestCode = "GLU", TestName = "Glucose", Unit = "mg/dL" },
                new OrderResultDTO { TestCode = "NA", TestName = "Sodium", Unit = "mmol/L" },
            };
            var micro = new List<OrderMicrobiologyResultDTO> { new OrderMicrobiologyResultDTO { TestCode = "CUL", TestName = "Culture" } };

            var resultsText = (string)typeof(PathologyReportForm).GetMethod("BuildResultsText", Private).Invoke(form, new object[] { results, true });
            var summaryText = (string)typeof(PathologyReportForm).GetMethod("BuildSummaryText", Private).Invoke(form, new object[] { results, true });
            var microText = (string)typeof(PathologyReportForm).GetMethod("BuildMicrobiologyText", Private).Invoke(form, new object[] { micro, true });

            Assert.True(IsBalanced(resultsText), resultsText);
            Assert.True(IsBalanced(summaryText), summaryText);
            Assert.True(IsBalanced(microText), microText);
        }

        /// <summary>
        /// RatioFormulaDefinition.RefreshToxicologyTests: a toxicology ratio test whose formula is not iron saturation
        /// (here ACR, 1.43 x its operand) takes the value worked out from its operand instead of stopping on the
        /// definition's missing result action.
        /// </summary>
        [Fact]
        public void ToxicologyRatio_OtherThanIronSaturation_IsWorkedOutFromItsOperand()
        {
            int ratioTestId, operandTestId;
            using (IUnitOfWork unitOfWork = Data())
            {
                var ratio = new Test { Code = "ACR", Name = "ACR", ShortName = "ACR", Active = true, Type = TestType.ToxicologyFormula, RatioFormula = RatioFormula.Acrc };
                var operand = new Test { Code = "ALB", Name = "Albumin", ShortName = "ALB", Active = true };
                // The operand's name in the formula is a hidden string, which reads empty.
                unitOfWork.Insert(new RatioFormulaItemTest { Test = ratio, FormulaItemTest = operand, FormulaItemName = string.Empty, RatioFormula = RatioFormula.Acrc });
                unitOfWork.Commit();
                (ratioTestId, operandTestId) = (ratio.Id, operand.Id);
            }

            var ratioResult = new ToxTest { TestId = ratioTestId, Type = TestType.ToxicologyFormula, RatioFormula = RatioFormula.Acrc };
            var operandResult = new ToxTest { TestId = operandTestId, Type = TestType.Toxicology, DecimalResult = 2m };
            using (IUnitOfWork unitOfWork = Data())
                RatioFormulaDefinition.RefreshToxicologyTests(ratioResult, new List<IToxicologyTest> { operandResult }, unitOfWork);

            Assert.Equal(2.86m, ratioResult.DecimalResult);
        }

        [Fact]
        public void ResultEntry_NumericResultStoredAsText_IsNoChangeUntilEdited()
        {
            SignIn();
            (int order, int id) = SeedResult(TestType.Standard, ResultType.Numeric, ">100");
            using (IUnitOfWork unitOfWork = Data())
            {
                M2MOrderTest stored = unitOfWork.GetRepository<M2MOrderTest>().GetAll().Single(r => r.Id == id);
                (stored.Status, stored.Released) = (TestStatus.Released, true);
                unitOfWork.Commit();
            }

            // ResultEntryForm.GetTestResultDtos loads the rows as grid items; its save sends a row whose comment alone changed.
            using (var services = Service<ResultStandardServices>())
            {
                ResultStandardDTO result = services.GetResultByOrderId(new[] { order }).Cast<ResultStandardDTO>().Single();
                Assert.False(new[] { result }.AsQueryable().ProjectTo<TestResultItem>(LISMapper.Instance.ConfigurationProvider).Single().HasChanges);
                result.Comments = "Checked";
                services.Save(new[] { result });
            }

            Assert.True(Stored(id).Released);
        }

        [Fact]
        public void ResultModels_AcceptedQuantitativeAndScaledNumericResults_CountAndShowAsEntered()
        {
            Assert.True(new ResultStandardItem { Type = TestType.Quantitative, SourceUpdated = false, Updated = true }.HasChanges);

            var model = new ResultReleaseStandardModel { ResultType = ResultType.Numeric, ResultScale = 2, ValidRun = new TestRunDTO { Result = "1234.5" } };
            Assert.Equal(1234.5m.ToString("#,0.00"), model.ResultFormatted);
        }

        [Fact]
        public void PathologyTemplates_PickTheReferencesCategory_ListsOnlyItsTemplates()
        {
            using (var form = new TemplateSelectionForm())
            {
                Field<ComboBoxEdit>(form, "templateCategoryComboBox").SelectedIndex = 2;

                var shown = ((IEnumerable<PathologyTemplate>)Field<ListBoxControl>(form, "templateListControl").DataSource).ToList();
                Assert.Equal(3, shown.Count);
                Assert.All(shown, t => Assert.Equal(PathologyTemplateCategory.Referencies, t.Category));
            }
        }

        /// <summary>A result of the toxicology screen as RatioFormulaDefinition reads and writes it.</summary>
        private sealed class ToxTest : IToxicologyTest
        {
            public decimal? DecimalResult { get; set; }
            public int TestId { get; set; }
            public string Flag { get; set; }
            public ResultFlagAlpha AlphaFlag { get; set; }
            public string ReferenceRange { get; set; }
            public string SpecialResult { get; set; }
            public string ReportAs { get; set; }
            public string Cutoff { get; set; }
            public HashSet<int> OrderMedicationIds { get; } = new HashSet<int>();
            public HashSet<int> MedicationIds { get; } = new HashSet<int>();
            public string ToxicologyVerificationValue { get; set; }
            public ToxicologyRxVerification ToxicologyVerification { get; set; }
            public bool IsToxicologyNegative => false;
            public bool IsToxicologyPositive => false;
            public int MId => 0;
            public string Comment => string.Empty;
            public string ClinicalRangeComment { get; set; }
            public TestType Type { get; set; }
            public RatioFormula? RatioFormula { get; set; }
            public ResultType ResultType { get; set; }
            public int Id { get; set; }
        }
    }
}
