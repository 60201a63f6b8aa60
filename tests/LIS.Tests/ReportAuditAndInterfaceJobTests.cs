using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Billing;
using AutoMapper.QueryableExtensions;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using LIS.Automapper;
using LIS.Express.Forms.Tools.Reports;
using LIS.Express.ViewModels.Audit.Tests;
using LIS.Forms.Main;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.BusinessLogic.Services.System;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.System.Core.Licenses;
using Xunit;
using Licenses = MIVITIX.LIS.System.Server.Services.LicenseService;
using Lock = MIVITIX.Core.Domain.Data.Entities.System.Lock;
using TestAuditEntry = MIVITIX.Core.Domain.Data.Entities.Audit.TestAuditEntry;

namespace LIS.Tests
{
    /// <summary>Jobs 35 (statistics reports), 36 (audit trails), 37 (interfaces and their logs) and 39 (help / about) from the main window (runs under Xvfb).</summary>
    public class ReportAuditAndInterfaceJobTests : Desktop
    {
        private static IProviderService Provider => GlobalConfiguration.Current.Services.Get<IProviderService>();

        [Fact]
        public void ClinicalRangeVolumeReport_TestsWithAndWithoutRanges_ListsEachActiveTestOnce()
        {
            SignIn();
            using (IUnitOfWork unitOfWork = Data())
            {
                var glucose = new Test { Code = "GLU", Name = "Glucose", ShortName = "GLU" };
                unitOfWork.Insert(new ClinicalRangeNumeric { Test = glucose, NormalFrom = 70, NormalTo = 99, EffectiveDate = DateTime.Today });
                unitOfWork.Insert(new ClinicalRangeNumeric { Test = glucose, NormalFrom = 60, NormalTo = 90, EffectiveDate = DateTime.Today.AddYears(-1), Active = false });
                unitOfWork.Insert(new Test { Code = "ALB", Name = "Albumin", ShortName = "ALB" });
                unitOfWork.Insert(new Test { Code = "OLD", Name = "Retired test", ShortName = "OLD", Active = false });
                unitOfWork.Commit();
            }
            MainWindow();

            // OpenVolumeReportForm stops in VolumeReportForm's ExpressCustomLayoutComboBox: its button tags are hidden strings that read empty.
            // What the screen binds to its pivot grid (LoadData).
            using (VolumeReportService service = Provider.Create<VolumeReportService>())
            {
                List<IClinicalRangeResult> rows = service.GetClinicalRange().ToList();

                Assert.Equal(2, rows.Count);
                ClinicalRangeNumericDTO range = Assert.Single(rows.OfType<ClinicalRangeNumericDTO>());
                Assert.Equal(("GLU", "Glucose", 70m, 99m), (range.Code, range.TestName, range.NormalFrom, range.NormalTo));
                Assert.Equal("ALB", Assert.Single(rows.OfType<ClinicalRangeEmptyDTO>()).Code);
            }
        }

        [Fact]
        public void TestAuditTrail_TestRenamed_ListsTheTestAndItsNameChange()
        {
            SignIn();
            int id;
            using (IUnitOfWork unitOfWork = Data())
            {
                var test = new Test { Code = "GLU", Name = "Glucose", ShortName = "GLU" };
                unitOfWork.Insert(test);
                unitOfWork.Commit();
                id = test.Id;
                test.Name = "Glucose, fasting";
                unitOfWork.Update(test);
                unitOfWork.Commit();
            }
            MainWindow();

            // OpenChildForm15 stops in EntityEditor2.SetStatusText: the status text it replaces in is a hidden string that reads empty.
            // What TestAuditEntriesForm's editor lists (IBasicOperationService<TestAuditDTO>) and its "view changes" page reads.
            using (var services = Provider.Create<TestAuditEntryServices>())
            {
                Assert.True(SpinWait.SpinUntil(() => services.GetAll().Count(entry => entry.TestId == id) == 2, 10000), "the insert and the rename are audited");
                TestAuditDTO audited = Assert.Single(((IBasicOperationService<TestAuditDTO>)services).GetAll().ToList());
                Assert.Equal((id, "GLU"), (audited.Id, audited.Code));
                // Its entries page (AuditEntryPage) groups the entries by what its grid's projection writes: the hours
                // from 0001-01-01 (SQL Server's DATEDIFF), the user and the test.
                List<TestAuditEntryGrid> entries = services.GetAll().Where(entry => entry.TestId == id).ProjectTo<TestAuditEntryGrid>(LISMapper.Instance.ConfigurationProvider).ToList();
                Assert.Equal(2, entries.Count);
                Assert.All(entries, entry => Assert.Equal($"{entry.DateTime.Ticks / TimeSpan.TicksPerHour}{entry.UserName}{id}", entry.Entry));
            }
            using (IUnitOfWork unitOfWork = Data())
            {
                var changes = unitOfWork.GetRepository<TestAuditEntry>().GetAll(false).Where(entry => entry.TestId == id).SelectMany(entry => entry.Changes).ToList();
                Assert.Contains(changes, change => change.PropertyName == "Name" && change.Value == "Glucose, fasting");
            }
        }

        [Fact]
        public void LockedRequisitions_LockedRequisition_IsListedAndUnlocked()
        {
            SignIn();
            int requisitionId;
            using (IUnitOfWork unitOfWork = Data())
            {
                var client = NewClient();
                var requisition = new Requisition { CodeValue = "R-1", OrderDate = DateTime.Today, CollectionDate = DateTime.Today, Patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client },
                    PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client };
                unitOfWork.Insert(requisition);
                unitOfWork.Commit();
                requisitionId = requisition.Id;
                unitOfWork.Insert(new Lock { EntityId = requisitionId, Type = nameof(LockedRequisitionDTO), LockTime = DateTime.Now, ReleaseTime = DateTime.Now.AddMinutes(5), UserName = "Ada Admin", UserId = UserAuthenticator.CurrentUserId.Value });
                unitOfWork.Commit();
            }
            MainWindow();

            // OnOpenOrdersItemClick stops in LockedRequisitionsForm's ExpressGridEditEntity (its ExpressCustomLayoutComboBox): button tags are hidden strings that read empty.
            // What the screen lists (InitializeGridEditEntity) and what its Unlock button does with the listed requisitions (btUnlock_ClickAsync).
            using (var service = Provider.Create<LockService>())
            {
                LockedRequisitionDTO locked = Assert.Single(service.GetLockedRequisitions().ToList());
                Assert.Equal((requisitionId, "R-1", "North Clinic", "Lee", "Ada Admin"), (locked.RequisitionId, locked.RequisitionCode, locked.ClientName, locked.PatientLastName, locked.Username));

                service.UnlockRequisitions(new[] { locked.RequisitionId });

                Assert.Empty(service.GetLockedRequisitions().ToList());
            }
        }

        [Fact]
        public void AboutAndLicence_StoredLaboratoryAndLicence_AreShownAndCloseOnClose()
        {
            SignIn();
            // The licence StartupChecker selects (SetLicense reads it from the secure registry, which the tests leave alone).
            var end = new DateTime(2027, 6, 30);
            typeof(Licenses).GetField("_license", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Licenses.Instance, new License { StartDate = new DateTime(2026, 1, 1), EndDate = end });
            try
            {
                Assert.True(SettingsStore.SaveSetting(new LicenseSetting { Name = "North Lab", Code = "NL-1", Phone = "555-0199" }));
                ExpressMainForm main = MainWindow();

                Click(main, "OpenPrintView");
                AboutForm about = Opened<AboutForm>(main);
                Assert.Equal("North Lab", Field<LabelControl>(about, "laboratoryLabel").Text);
                Assert.EndsWith(end.ToString("d"), Field<LabelControl>(about, "licenseLabel").Text);
                Field<SimpleButton>(about, "closeButton").PerformClick();
                Assert.True(about.IsDisposed, "the About window closes on Close");

                Assert.Equal("North Lab NL-1 " + end, ReadAndCloseLicenceDialog(main));
                Assert.Empty(Application.OpenForms.OfType<LicenseActivationForm>());
            }
            finally
            {
                Licenses.Instance.ReleaseLicense();
            }
        }

        [Fact]
        public void ReportLayouts_FilterWithATopLevelAggregate_IsKeptWhenTheDateFieldIsSkipped()
        {
            // A pivot filter holding an aggregate with no collection property, patched as the report screens do before saving.
            CriteriaOperator filter = new BinaryOperator(new AggregateOperand(null, new OperandProperty("Amount"), Aggregate.Sum, null),
                new OperandValue(5), BinaryOperatorType.Greater);

            Assert.Same(filter, CriteriaPatcherSkipProperties.Patch(filter, "OrderDate"));
        }

        /// <summary>
        /// Clicks the licence item; its dialog is modal, so it is read and closed while ShowModalDialogAndDispose waits in
        /// ShowDialogTracked. (Its "learn more" link starts a browser on a help URL through Process.Start: not clicked.)
        /// </summary>
        private static string ReadAndCloseLicenceDialog(ExpressMainForm main)
        {
            string shown = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    LicenseActivationForm dialog = Application.OpenForms.OfType<LicenseActivationForm>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    timer.Stop();
                    var details = Field<LicenseDetailsControl>(dialog, "licenseDetailsControl");
                    shown = string.Join(" ", new[] { "nameLabelControl", "codeLabelControl", "endDateLabelControl" }.Select(label => Field<LabelControl>(details, label).Text));
                    Field<SimpleButton>(dialog, "closeButton").PerformClick();
                };
                timer.Start();
                Click(main, "ShowModalDialogAndDispose");
            }
            return shown;
        }
    }
}
