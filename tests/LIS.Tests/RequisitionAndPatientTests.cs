using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
using Xunit;

namespace LIS.Tests
{
    /// <summary>Jobs 8 (blank requisitions) and 30 (patient transfer and merge) from the main window (runs under Xvfb).</summary>
    public class RequisitionAndPatientTests : Desktop
    {
        /// <summary>Answers the modal dialogs a screen opens, as the user would: OK on the message, a file name in the save dialog.</summary>
        private static Timer Answer(string saveAs)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (dialog is MessageDialog2)
                        Field<SimpleButton>(dialog, "middleButton").PerformClick();
                    else if (dialog.GetType().Name == "DialogForm" && Field<object>(dialog, "owner") is FileDialog file)
                    {
                        Field<ComboBox>(file, "fileNameComboBox", typeof(FileDialog)).Text = saveAs;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Private).Invoke(file, new object[] { null, EventArgs.Empty });
                    }
                }
            };
            timer.Start();
            return timer;
        }

        private static void Save(IUnitOfWork unitOfWork)
        {
            try { unitOfWork.Commit(); }
            catch (System.Data.Entity.Validation.DbEntityValidationException e)
            {
                throw new Exception(string.Join("; ", e.EntityValidationErrors.SelectMany(v => v.ValidationErrors.Select(x => v.Entry.Entity.GetType().Name + "." + x.PropertyName + ": " + x.ErrorMessage))));
            }
        }

        [Fact]
        public void BlankRequisitions_GenerateForAClient_RecordsTheRunForThatClient()
        {
            SignIn();
            int clientId;
            using (IUnitOfWork unitOfWork = Data())
            {
                var client = NewClient();
                unitOfWork.Insert(client);
                Save(unitOfWork);
                clientId = client.Id;
            }
            ExpressMainForm main = MainWindow();
            string pdf = Path.Combine(Path.GetTempPath(), "blank-" + Guid.NewGuid().ToString("N") + ".pdf");

            Click(main, "OpenEighthReportMenuItem");
            ReportSelectionForm form = Opened<ReportSelectionForm>(main);
            Field<SearchLookUpControl>(form, "_clientLookupEdit").SelectedId = clientId;
            Field<AdvancedTextEdit>(form, "m2BrequisitionCount").Text = "7";
            Pump();
            using (Answer(pdf))
            {
                Field<SimpleButton>(form, "ButtonGenerate").PerformClick();
                Pump(() => form.IsDisposed && Runs(clientId).Any(), 20000);
            }

            Assert.Equal(new[] { 7 }, Runs(clientId));
            Assert.True(new FileInfo(pdf).Length > 0, "the blank requisitions are written to the chosen PDF");
            Assert.True(form.IsDisposed, "the screen closes once the requisitions are generated");
            File.Delete(pdf);
        }

        private int[] Runs(int clientId)
        {
            using (IUnitOfWork unitOfWork = Data())
                return unitOfWork.GetRepository<BlankRequisition>().GetAll().Where(run => run.ClientId == clientId).Select(run => run.Quantity).ToArray();
        }

        [Fact]
        public void PatientTransfer_ChooseAndExchangePatients_ShowsEachPatientsOrderCount()
        {
            SignIn();
            (int original, int duplicate, _, _) = SeedDuplicatePatient();
            PatientTransferForm form = OpenTransfer(original, duplicate);
            Assert.Equal("Orders : 0", Field<LabelControl>(form, "labelPatientSrcCountOrders").Text);
            Assert.Equal("Orders : 1", Field<LabelControl>(form, "labelPatientTargetCountOrders").Text);

            Field<SimpleButton>(form, "buttonExchange").PerformClick();

            Assert.Equal("Orders : 1", Field<LabelControl>(form, "labelPatientSrcCountOrders").Text);
            Assert.Equal("Orders : 0", Field<LabelControl>(form, "labelPatientTargetCountOrders").Text);
            Assert.Equal(duplicate, Field<int>(form, "_patinetSource"));
        }

        [Fact]
        public void PatientMerge_FromTheMergeButton_MovesTheDuplicatesOrderAndBillingOntoTheKeptPatientAndDeletesIt()
        {
            SignIn();
            (int original, int duplicate, int order, int transaction) = SeedDuplicatePatient();
            PatientTransferForm form = OpenTransfer(original, duplicate);
            Field<SimpleButton>(form, "buttonMerge").PerformClick();

            using (IUnitOfWork unitOfWork = Data())
            {
                Assert.Equal(original, unitOfWork.GetRepository<Order>().GetAll().Single(o => o.Id == order).PatientId);
                Assert.Equal(original, unitOfWork.GetRepository<BillingTransaction>().GetAll().Single(t => t.Id == transaction).TransactionPatientId);
                Assert.False(unitOfWork.GetRepository<Patient>().GetAll().Any(p => p.Id == duplicate), "the duplicate is deleted");
            }
            Assert.Equal(new[] { duplicate }, form.MergedPatientIds);
            Assert.Equal("Orders : 1", Field<LabelControl>(form, "labelPatientSrcCountOrders").Text);
            Assert.False(Field<SimpleButton>(form, "buttonMerge").Enabled, "the merged patient cannot be merged again");
        }

        [Fact]
        public void PatientAddress_SameAsAClientWithNoZipExtra_CopiesTheClientsAddress()
        {
            SignIn();
            MainWindow();
            var patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Address = "9 Old Rd", Client = NewClient() };
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(patient);
                Save(unitOfWork);
            }

            // What PatientAddressForm's associate button does with "same address as the client" checked.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients.PatientService>())
                service.UpdatePatientAddressSameAsClient(new[] { patient.Id });

            using (IUnitOfWork unitOfWork = Data())
            {
                Patient stored = unitOfWork.GetRepository<Patient>().GetAll().Single(p => p.Id == patient.Id);
                Assert.Equal(("1 Main St", true), (stored.Address, stored.FillAddressClient));
            }
        }

        [Fact]
        public void StandingOrderDiagnoses_DropOne_DropsItFromThePendingRequisitionToo()
        {
            SignIn();
            var patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = NewClient() };
            var test = new Test { Code = "CBC", Name = "CBC", ShortName = "CBC", Active = true };
            var anemia = new BillingDiagnosis { Code = "D64.9", Name = "Anemia", ShortName = "Anemia", Gender = Gender.Any, Active = true };
            var fatigue = new BillingDiagnosis { Code = "R53.83", Name = "Fatigue", ShortName = "Fatigue", Gender = Gender.Any, Active = true };
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(patient);
                unitOfWork.Insert(test);
                unitOfWork.Insert(anemia);
                unitOfWork.Insert(fatigue);
                Save(unitOfWork);
            }
            var services = GlobalConfiguration.Current.Services.Get<IProviderService>();
            int standingOrderId;
            using (var standingOrders = services.Create<StandingOrderService>())
            {
                standingOrders.AddStandingOrder(patient.Id, test.Id);
                standingOrderId = standingOrders.GetAll().Single().Id;
            }
            var requisition = new Requisition { CodeValue = "R-1", OrderDate = DateTime.Today, CollectionDate = DateTime.Today, Priority = "ROUTINE", PatientId = patient.Id, PatientFirstName = "Ann",
                PatientLastName = "Lee", PatientClientId = patient.ClientId, Tests = new List<RequisitionTest> { new RequisitionTest { TestId = test.Id, StandingOrderOwnerId = standingOrderId, Active = true } } };
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(requisition);
                Save(unitOfWork);
            }
            ExpressMainForm main = MainWindow();

            // The standing order screen (StandingOrderControl) saves its diagnoses through DiagnosisService.UpdateStandingOrder, as here.
            using (var diagnoses = services.Create<DiagnosisService>())
            {
                diagnoses.UpdateStandingOrder(standingOrderId, new[] { anemia.Id, fatigue.Id });
                diagnoses.UpdateStandingOrder(standingOrderId, new[] { anemia.Id });
            }
            using (IUnitOfWork unitOfWork = Data())
                Assert.Equal(new[] { anemia.Id }, unitOfWork.GetRepository<M2MBillingDiagnosisRequisition>().GetAll().Where(d => d.RequisitionId == requisition.Id).Select(d => d.DiagnosisId).ToArray());
        }

        /// <summary>Two patients of one client; the duplicate has an order and a billing transaction. Their ids.</summary>
        private (int original, int duplicate, int order, int transaction) SeedDuplicatePatient()
        {
            using (IUnitOfWork unitOfWork = Data())
            {
                var client = NewClient();
                var keep = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client };
                var dup = new Patient { Code = "P-2", FirstName = "Ann", LastName = "Lee", Client = client };
                var dupOrder = new Order { CodeValue = "O-1", OrderDate = DateTime.Today, Patient = dup, PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client };
                var payment = new BillingTransaction { Code = "T-1", Amount = 40m, Date = DateTime.Today, TransactionType = BillingTransactionType.RETURN, TransactionPatient = dup, TransactionClient = client, Active = true };
                unitOfWork.Insert(keep);
                unitOfWork.Insert(dup);
                unitOfWork.Insert(dupOrder);
                unitOfWork.Insert(payment);
                Save(unitOfWork);
                return (keep.Id, dup.Id, dupOrder.Id, payment.Id);
            }
        }

        /// <summary>
        /// The transfer screen from the main window, with the two patients chosen as its two "choose" buttons do with the
        /// patient picker's answer (the picker, PatientForm, is built on the layout combo).
        /// </summary>
        private static PatientTransferForm OpenTransfer(int source, int target)
        {
            ExpressMainForm main = MainWindow();
            Click(main, "OpenChildForm24");
            PatientTransferForm form = Opened<PatientTransferForm>(main);
            Choose(form, "_patinetSource", "LoadPatient", source);
            Choose(form, "patientTarget", "LoadTargetPatient", target);
            typeof(PatientTransferForm).GetMethod("SetPatinetButton", Private).Invoke(form, null);
            return form;
        }

        private static void Choose(PatientTransferForm form, string field, string load, int patientId)
        {
            typeof(PatientTransferForm).GetField(field, Private).SetValue(form, patientId);
            typeof(PatientTransferForm).GetMethod(load, Private).Invoke(form, new object[] { patientId });
        }
    }
}
