using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using LIS.Express.Forms.Pickers;
using LIS.Express.Helpers;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountCredits;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Environment;
using Xunit;

namespace LIS.Tests
{
    /// <summary>
    /// Billing jobs 18-27 from the main window (runs under Xvfb). Most billing screens stop while they are built (the
    /// layout combo on their grids reads hidden strings, EntityEditor2.SetStatusText replaces a hidden string); those
    /// jobs run one level down, through the services the screen's own load/save code calls.
    /// </summary>
    public class BillingJobTests : Desktop
    {
        private static IProviderService Services => GlobalConfiguration.Current.Services.Get<IProviderService>();

        private int Seed<T>(T entity) where T : MIVITIX.Core.Domain.Data.Entities.LISEntity
        {
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(entity);
                unitOfWork.Commit();
                return entity.Id;
            }
        }

        [Fact]
        public void ClientAccount_AddRefundableCredits_ShowsThemInTheClientsAccount()
        {
            SignIn();
            int clientId = Seed(NewClient());
            ExpressMainForm main = MainWindow();

            // The account screen (OpenPanel08) stops in its grid's layout combo: hidden string reads empty.
            // Its add-credit dialog (AddCreditForm) posts each credit through a new service, as here.
            Services.Create<AccountManagementClientService>().AddCredit(clientId, 30m, BillingCreditType.Refundable, "prepaid", UserAuthenticator.CurrentUserId);
            Services.Create<AccountManagementClientService>().AddCredit(clientId, 20m, BillingCreditType.Refundable, "prepaid", UserAuthenticator.CurrentUserId);

            var account = Services.Create<AccountManagementClientService>().GetAccountInfo(clientId);
            Assert.Equal(("C-12", "FL"), (account.Code, account.StateId));
            Assert.Equal(50m, account.AvailableRefundableCredit);
            Assert.Equal(50m, account.TotalRefundableCredits);
            Assert.Equal(2, account.Transactions.Count(t => t.TransactionType == BillingTransactionType.CreditRefund));
        }

        [Fact]
        public void PerDiemTransactions_InvoiceWithAPayment_ListsBothWithTheInvoiceBalance()
        {
            SignIn();
            var invoice = new BillingInvoicePerDiem { Code = "PD-1", Amount = 300m, Date = DateTime.Today, Client = NewClient(), Status = BillingInvoiceStatus.PartiallyPaid, Active = true };
            invoice.Payments.Add(new BillingPaymentPerDiem { Code = "PP-1", Amount = 120m, Date = DateTime.Today, PaymentMethod = new BillingPaymentCash { Active = true }, Active = true });
            Seed(invoice);
            ExpressMainForm main = MainWindow();

            // The per-diem transactions item (menuItem70, lambda <InitializeComponent>b__456_0 → ShowPerDiemTransactions) stops in
            // its grid's layout combo: hidden string reads empty; it lists GetAllTransactions, as here.
            using (var service = Services.Create<TransactionSearchPerDiemService>())
            {
                var rows = service.GetAllTransactions();
                var listed = rows.Single(r => r.Code == "PD-1");
                Assert.Equal(("North Clinic", 300m, 180m), (listed.ClientName, listed.Amount, listed.Balance));
                Assert.Contains(rows, r => r.Code == "PP-1" && r.Amount == 120m && r.ClientName == "North Clinic" && r.PaymentMethod == PaymentMethod.Cash);
            }
        }

        [Fact]
        public void ClientCredits_ReturnLessRefund_ListsTheClientsNetCredit()
        {
            SignIn();
            var client = NewClient();
            Seed(new BillingTransaction { Code = "T-1", Amount = 40m, Date = DateTime.Today, TransactionType = BillingTransactionType.RETURN, TransactionClient = client, Active = true });
            int clientId = client.Id;
            Seed(new BillingTransaction { Code = "T-2", Amount = 15m, Date = DateTime.Today, TransactionType = BillingTransactionType.REFUND, TransactionClientId = clientId, Active = true });
            ExpressMainForm main = MainWindow();

            // The client credits screen (OpenPanel11, AccountCreditsForm2) stops in its grid's layout combo: hidden string reads
            // empty, as do the transaction items b__456_1/_2 (ShowBillingTransactions, OpenTransactionFilters).
            using (var service = Services.Create<AccountCreditsService>())
            {
                var credit = service.GetClientCredits(DateTime.Today.AddDays(-1), DateTime.Today).Single();
                Assert.Equal((clientId, "North Clinic", "Miami", 25m), (credit.Id, credit.Name, credit.City, credit.Amount));
                Assert.Empty(service.GetClientCredits(DateTime.Today.AddDays(1), null));
            }
        }

        [Fact]
        public void BillingDates_BillPatientDaysToTheClient_SwitchesOnlyThoseDaysOrders()
        {
            SignIn();
            var client = NewClient();
            var ann = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true };
            var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            using (IUnitOfWork unitOfWork = Data())
            {
                foreach (int day in new[] { 5, 6 })
                    unitOfWork.Insert(new Order { CodeValue = "O-" + day, OrderDate = month.AddDays(day - 1).AddHours(9), Patient = ann, PatientFirstName = "Ann", PatientLastName = "Lee",
                        PatientClient = client, BillingStatus = BillingStatus.NotReviewed, BillingInfoType = BillingType.Patient });
                unitOfWork.Commit();
            }
            ExpressMainForm main = MainWindow();

            Click(main, "OpenPanel05");
            BillingDatesForm form = Opened<BillingDatesForm>(main);
            var clients = Field<LookUpEdit>(Field<LIS.Express.Controls.AdvancedLookUpEdit.ExpressAdvancedLookUpControl>(form, "clientLookUp"), "lookUpEditor");
            Pump(() => clients.Properties.DataSource != null, 20000);
            Assert.Equal(new[] { "C-12" }, ((IEnumerable<ClientDTO>)clients.Properties.DataSource).Select(c => c.Code));

            // Choosing the client stops: the drop-down's value member is a hidden string that reads empty, so the chosen
            // client is not found. The save (UpdateBilling) goes on through BillingOrderServices, as here.
            var days = new BillingOrderDateDTO { ClientId = client.Id, StartDate = month, PatientDays = new List<PatientDayConfigDTO> { new PatientDayConfigDTO { PatientId = ann.Id, Days = new List<int> { 5 } } } };
            using (var service = Services.Create<BillingOrderServices>())
                Assert.Single(service.UpdateOrderBillingByDate(days, BillingType.Client, BillingUpdateMode.SameXPatient, null, null));
            using (IUnitOfWork unitOfWork = Data())
            {
                var orders = unitOfWork.GetRepository<Order>().GetAll().ToDictionary(o => o.CodeValue, o => o.BillingInfoType);
                Assert.Equal((BillingType.Client, BillingType.Patient), (orders["O-5"], orders["O-6"]));
            }
        }

        [Fact]
        public void BillingExport_OrderWhoseFirstTravelFeeWentOutBefore_StillExportsTheNextTravelFee()
        {
            SignIn();
            var client = NewClient();
            var order = new Order { CodeValue = "O-1", OrderDate = DateTime.Today, Patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true },
                PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client };
            var cpt = new BillingCptCode { Code = "99082", Name = "Travel", ShortName = "Travel", Price = 12m, Active = true };
            var fees = new[] { "T-1", "T-2" }.Select(code => new MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees.BillingTravelFee { Code = code, Name = code, CptCode = cpt, Active = true }).ToList();
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(order);
                foreach (var fee in fees)
                {
                    unitOfWork.Insert(new MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees.M2MBillingTravelFeeOrder { Order = order, TravelFee = fee, BillingUnits = 2, Active = true });
                    unitOfWork.Insert(new MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TravelFeeCharge { Order = order, TravelFee = fee, CptCode = cpt, Status = MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Active, Price = 12m, Units = 2, Active = true });
                }
                unitOfWork.Commit();
                // T-1 went out with an earlier export.
                unitOfWork.Insert(new MIVITIX.Core.Domain.Data.Entities.Archive.HL7FT1BilleableItem { OrderId = order.Id, TravelFeeId = fees[0].Id, Type = BillableType.TravelFee, ExportedDatetime = DateTime.Now, Active = true });
                unitOfWork.Commit();
            }

            // The charge export (OrderChargeExporter) builds each order's items through BillableItemBuilder.
            using (IUnitOfWork unitOfWork = Data())
            {
                Order stored = unitOfWork.GetRepository<Order>().GetById(order.Id);
                Assert.Equal(new[] { "T-2" }, BillableItemBuilder.CollectTravelFeeItems(unitOfWork, stored, ConfirmResult.Confirm, false).Select(i => i.Code).ToArray());
            }
        }

        [Fact]
        public void BillingExport_PatientWithAZipExtensionButNoZipCode_BuildsTheOrderModel()
        {
            SignIn();
            var client = NewClient();
            var order = new Order { CodeValue = "O-1", OrderDate = DateTime.Today, PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client,
                Patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, ZipCodeExtra = "1234", Active = true } };
            Seed(order);

            using (IUnitOfWork unitOfWork = Data())
            {
                var model = BillableItemBuilder.GetOrderModel(unitOfWork, unitOfWork.GetRepository<Order>().GetById(order.Id), ConfirmResult.Cancel, DateTime.Now);
                Assert.Equal(("P-1", ""), (model.Patient.Code, model.Patient.Address.ZipCode));
            }
        }

        [Fact]
        public void InsuranceInvoiceQuickEdit_ChangeOnlyTheInsuredZipCode_SendsTheBillingInfoToBeSaved()
        {
            // The quick edit (EditInsuranceInvoiceForm) takes the checksum when it loads the invoice; its save sends the
            // edit only when HasAnyChanges, and the service writes the insured fields only when HasBillingInfoChanges.
            var info = new BillingInfoDto { InsuranceId = "INS-1", InsuredLastName = "Lee", InsuredZipCodeId = 1, InsuredCityId = 1, InsuredStateId = 1, InsuredCountryId = 1 };
            info.UpdateCheckSum();
            info.InsuredZipCodeId = 2;
            Assert.True(info.HasAnyChanges);
            Assert.True(LIS.Automapper.LISMapper.Instance.Mapper.Map<BillingInfoDto, MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance.QuitEditInsuranceInvoiceDTO>(info).HasBillingInfoChanges);
        }

        [Fact]
        public void QualityControl_AssignLotsToAControl_KeepsOnlyTheChosenLots()
        {
            SignIn();
            int control = Seed(new QCControl { Code = "QC-1", Name = "Chem level 1", ShortName = "CH1", Active = true });
            int lotA = Seed(new QCLot { Code = "L-A", LotNumber = "1001", Name = "Lot A", ExpirationDate = DateTime.Today.AddMonths(6), Active = true });
            int lotB = Seed(new QCLot { Code = "L-B", LotNumber = "1002", Name = "Lot B", ExpirationDate = DateTime.Today.AddMonths(9), Active = true });
            ExpressMainForm main = MainWindow();

            // The QC control editor (OpenProductForm) stops in its grid's layout combo: hidden string reads empty. Its
            // lot button saves the lots chosen in the relation dialog through its QCControlService, as here.
            using (var service = Services.Create<QCControlService>())
            {
                service.UpdateQCLots(control, new[] { lotA, lotB });
                Assert.Equal(new[] { lotA, lotB }, service.GetQCLotIds(control).OrderBy(id => id));
                service.UpdateQCLots(control, new[] { lotB });
            }
            using (var service = Services.Create<QCControlService>())
            {
                Assert.Equal(new[] { lotB }, service.GetQCLotIds(control));
                Assert.Equal(1, service.GetQCLotCount(control));
            }
        }

        [Fact]
        public void QualityControl_AddADocumentToAControl_KeepsTheDocumentsItHad()
        {
            SignIn();
            var sheet = new Document { Name = "Insert sheet", DocumentId = Guid.NewGuid(), Active = true };
            int control = Seed(new QCControl { Code = "QC-1", Name = "Chem level 1", ShortName = "CH1", Active = true, Documents = new List<Document> { sheet } });
            int added = Seed(new Document { Name = "Target values", DocumentId = Guid.NewGuid(), Active = true });
            ExpressMainForm main = MainWindow();

            // The QC control editor stops in its grid's layout combo (hidden string reads empty); its document button
            // calls this helper with the selected control ids. The user adds one document in the picker and presses OK.
            AddInPicker(added, () => ExpressDocumentHelper.SelectQcControlDocuments(new[] { control }, main));
            Pump(() => DocumentIds(control).Contains(added), 20000);

            Assert.Equal(new[] { sheet.Id, added }, DocumentIds(control));
        }

        [Fact]
        public void QualityControl_AddADocumentToTwoControls_AddsItToBoth()
        {
            SignIn();
            var first = new Document { Name = "Insert sheet 1", DocumentId = Guid.NewGuid(), Active = true };
            var second = new Document { Name = "Insert sheet 2", DocumentId = Guid.NewGuid(), Active = true };
            int low = Seed(new QCControl { Code = "QC-1", Name = "Chem level 1", ShortName = "CH1", Active = true, Documents = new List<Document> { first } });
            int high = Seed(new QCControl { Code = "QC-2", Name = "Chem level 2", ShortName = "CH2", Active = true, Documents = new List<Document> { second } });
            int added = Seed(new Document { Name = "Target values", DocumentId = Guid.NewGuid(), Active = true });
            ExpressMainForm main = MainWindow();

            AddInPicker(added, () => ExpressDocumentHelper.SelectQcControlDocuments(new[] { high, low }, main));
            Pump(() => DocumentIds(high).Contains(added), 20000);

            Assert.Equal(new[] { first.Id, added }, DocumentIds(low));
            Assert.Equal(new[] { second.Id, added }, DocumentIds(high));
        }

        /// <summary>Opens the document picker, and in it adds the document and presses OK.</summary>
        private static void AddInPicker(int added, Action open)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    var picker = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<ExpressDocumentPicker>()).FirstOrDefault();
                    if (picker == null) return;
                    timer.Stop();
                    var panels = picker.Controls.OfType<PanelControl>().ToList();
                    panels.SelectMany(p => p.Controls.OfType<LookUpEdit>()).Single().EditValue = added;
                    panels.SelectMany(p => p.Controls.OfType<SimpleButton>()).Single(b => b.Text == "+").PerformClick();
                    picker.OkButton.PerformClick();
                };
                timer.Start();
                open();
                Pump(() => !timer.Enabled, 20000);
            }
        }

        private int[] DocumentIds(int control)
        {
            using (IUnitOfWork unitOfWork = Data())
                return unitOfWork.GetRepository<QCControl>().GetAll().Where(c => c.Id == control).SelectMany(c => c.Documents).Select(d => d.Id).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void PatientAccount_CreditThenRefund_LowersTheAvailableCreditAndNotesTheRefund()
        {
            SignIn();
            var patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = NewClient(), Active = true };
            int patientId = Seed(patient);
            ExpressMainForm main = MainWindow();

            // The patient account screen (OpenPanel14) stops in its grid's layout combo: hidden string reads empty. Its
            // add-credit and refund dialogs post through AccountManagementPatientService, as here.
            Services.Create<AccountManagementPatientService>().AddCredit(patientId, 80m, BillingCreditType.Refundable, null, UserAuthenticator.CurrentUserId);
            Services.Create<AccountManagementPatientService>().AddRefund(patientId, 30m, "refund check 77", UserAuthenticator.CurrentUserId);

            var account = Services.Create<AccountManagementPatientService>().GetAccountInfo(patientId);
            Assert.Equal(("P-1", "Lee, Ann"), (account.Code, account.Name));
            Assert.Equal((80m, 30m, 50m), (account.TotalRefundableCredits, account.TotalRefunds, account.AvailableRefundableCredit));
            using (IUnitOfWork unitOfWork = Data())
                Assert.Equal("refund check 77", unitOfWork.GetRepository<PatientInternalComment>().GetAll().Single(c => c.PatientId == patientId).Text);
        }

        [Fact]
        public void ClearingHouses_AddThenChangeTheSenderId_ListsTheClearingHouseWithTheNewId()
        {
            SignIn();
            ExpressMainForm main = MainWindow();

            // The clearing house screen (OpenPanel25) stops in its grid's layout combo: hidden string reads empty. It
            // holds a ClearingHouseService and lists its entities through ToClearingHouseDtos, as here. (The EDI log of
            // OpenChildForm27 cannot be listed one level down either: its projection needs an APPLY join the SQLite
            // stand-in does not run.)
            int id;
            using (var service = Services.Create<ClearingHouseService>())
            {
                id = service.Insert(new ClearingHouseDTO { Code = "CH-1", Name = "Claims Hub", InterchangeSenderId = "LAB001", InterchangeReceiverId = "HUB", Active = true });
                var stored = service.GetById(id);
                stored.InterchangeSenderId = "LAB002";
                service.Update(stored);
            }
            using (var service = Services.Create<ClearingHouseService>())
            {
                Assert.Equal(("CH-1", "Claims Hub", true), ClearingHouseForm.ToClearingHouseDtos(service.GetAllEntities()).ToList().Select(c => (c.Code, c.Name, c.Active)).Single());
                var edited = service.GetById(id);
                Assert.Equal(("LAB002", "HUB"), (edited.InterchangeSenderId, edited.InterchangeReceiverId));
            }
        }

        [Fact]
        public void AdjustmentGroupCodes_AddTwoAndRenameOne_ListsBothWithTheNewName()
        {
            SignIn();
            ExpressMainForm main = MainWindow();

            // The adjustment group code editor (OpenExportForm) stops in EntityEditor2.SetStatusText: hidden string reads
            // empty. Its save validates, then adds or edits through the screen's basic operation service, as here.
            using (var service = Services.CreateBasicOperationService<AdjustmentGroupCodeDTO>())
            {
                var co = new AdjustmentGroupCodeDTO { Code = "CO", Name = "Contractual", Active = true };
                Assert.True(service.Validate(co, out _, out _));
                Assert.True(service.Add(co));
                Assert.True(service.Add(new AdjustmentGroupCodeDTO { Code = "PR", Name = "Patient responsibility", Active = true }));
                var stored = service.GetAll().Single(c => c.Id == co.Id);
                stored.Name = "Contractual obligations";
                Assert.True(service.Edit(stored));
            }
            using (var service = Services.CreateBasicOperationService<AdjustmentGroupCodeDTO>())
                Assert.Equal(new[] { ("CO", "Contractual obligations"), ("PR", "Patient responsibility") }, service.GetAll().ToList().Select(c => (c.Code, c.Name)).OrderBy(c => c.Code));
        }

        [Fact]
        public void PermittedDiagnosisRules_SaveARule_StoresItsDiagnosesAndFlagsAnIdenticalCopyAsOverlapping()
        {
            SignIn();
            int cpt = Seed(new BillingCptCode { Code = "85025", Name = "Complete blood count", ShortName = "CBC", Active = true });
            int anemia = Seed(new BillingDiagnosis { Code = "D64.9", Name = "Anemia, unspecified", ShortName = "Anemia", Gender = Gender.Any, Active = true });
            ExpressMainForm main = MainWindow();

            // The permitted diagnosis rules screen (OpenArchive, AgeSelectionForm) stops in EntityEditor2.SetStatusText:
            // hidden string reads empty. Its save adds through the basic operation service, and before saving a copy it
            // asks BillingPermittedDiagnosisServices for conflicting rules (CheckIfRowRulesAreValid), as here.
            BillingPermittedDiagnosisDTO Rule() => new BillingPermittedDiagnosisDTO { Name = "CBC for anemia", Gender = Gender.Any, CptCodeId = cpt, AllBillTypes = true, AllPayers = true, AllClients = true,
                BillTypes = new int[0], Payers = new int[0], Clients = new int[0], Active = true,
                Diagnosis = new[] { new M2MBillingPermittedDiagnosisBillingDiagnosisDTO { BillingDiagnosisId = anemia, Position = 1 } } };
            var rule = Rule();
            using (var service = Services.CreateBasicOperationService<BillingPermittedDiagnosisDTO>())
                Assert.True(service.Add(rule));

            using (var service = Services.Create<BillingPermittedDiagnosisServices>())
            {
                Assert.Equal(new[] { anemia }, service.GetPermittedDxDiagnosis(rule.Id));
                var (duplicates, overlapping) = service.GetConflictedPermittedDiagnosis(Rule());
                Assert.Equal(new[] { rule.Id }, overlapping);
                Assert.Empty(duplicates);
                Assert.Empty(service.GetConflictedPermittedDiagnosis(rule).overlappingIds);
            }
        }

        [Fact]
        public void ChargePreview_OrderWithAPanelAndItsComponent_ChargesThePanelAtItsPrice()
        {
            SignIn();
            ExpressMainForm main = MainWindow();

            // The order's charge preview (ChargePreviewControl) builds the order's tests, as here, and lists what
            // ChargeService.CreateCharges returns.
            var order = new OrderBillingRuleDTO { BillTo = BillingType.Client, Physicians = new List<int>(), Diagnosis = new List<DiagnosisDTO>(), AdditionalFees = new(), TravelFees = new(),
                Tests = new List<OrderBillingRuleTestDTO> { new OrderBillingRuleTestDTO { Id = 11, Level = 0, Price = 25m }, new OrderBillingRuleTestDTO { Id = 12, ParentId = 11, Level = 1, Price = 10m } } };
            using (var service = Services.Create<ChargeService>())
                Assert.Equal(new[] { (11, 25m) }, service.CreateCharges(order).OfType<TestChargeDTO>().Select(c => (c.TestId, c.Price)));
        }

        [Fact]
        public void PermittedDiagnosisRules_AgeLimitInDays_AppliesOnlyToPatientsOfThatAge()
        {
            SignIn();
            ExpressMainForm main = MainWindow();

            // Insurance charges get their diagnoses from the permitted diagnosis rule that PermittedDiagnosisService finds
            // applicable (ChargeService.ApplyDiagnosisRule): here a rule for patients from 45 days to 2 years old.
            var rule = new PermittedDiagnosisDTO { CptCodeId = 7, Gender = Gender.Any, InitDay = 45, FinalYear = 2, AllBillTypes = true, AllClients = true, AllPayers = true };
            OrderBillingRuleDTO Born(int yearsAgo) => new OrderBillingRuleDTO { Gender = "Female", BirthDate = DateTime.Today.AddYears(-yearsAgo) };
            using (var service = Services.Create<PermittedDiagnosisService>())
            {
                Assert.True(service.IsRuleApplicable(rule, Born(1), new TestChargeDTO { CptCodeId = 7 }));
                Assert.False(service.IsRuleApplicable(rule, Born(5), new TestChargeDTO { CptCodeId = 7 }));
            }
        }

        /// <summary>
        /// PerDiemPaymentForm.OnApplyPaymentClick: a second amount applied to the same selected per-diem invoice adds
        /// to the payment already applied, as the balance is reduced by both (the payment was overwritten with the
        /// second amount while the balance kept both, so the first amount was lost).
        /// </summary>
        [Fact]
        public void PerDiemPayment_TwoAmountsAppliedToOneInvoice_PaymentHoldsBoth()
        {
            // The form's grid control cannot be built here (its layout box stops on hidden button tags), so the form
            // gets only the fields the apply reads: the amount, a cash method, and its invoice grid with one row
            // selected. Saving is allowed, so the entry fields are kept between the two applies.
            var invoice = new PaymentPerDiemDTO { Id = 7, ClientId = 3, Code = "PD-7", Billed = 100m, Balance = 100m };
            var form = (PerDiemPaymentForm)FormatterServices.GetUninitializedObject(typeof(PerDiemPaymentForm));
            var amount = new MaskedTextEditor();
            Set(form, "amountTextBox", amount);
            Set(form, "paymentMethodCombo", new ComboBoxEdit { EditValue = PaymentMethod.Cash });
            Set(form, "canSave", true);
            Set(form, "paymentList", new OneSelectedRow(invoice).GetTransparentProxy());
            MethodInfo apply = typeof(PerDiemPaymentForm).GetMethod("OnApplyPaymentClick", Private);

            foreach (var text in new[] { "30", "20" })
            {
                amount.Text = text;
                apply.Invoke(form, new object[] { form, EventArgs.Empty });
            }

            Assert.Equal(50m, invoice.Balance);
            Assert.Equal(50m, invoice.Payment);
        }

        private static void Set(object owner, string name, object value) =>
            owner.GetType().GetField(name, Private).SetValue(owner, value);

        /// <summary>The invoice grid with one row, selected: GetRows gives the selection, GetSelectedRows3 the list.</summary>
        private sealed class OneSelectedRow : RealProxy
        {
            private readonly PaymentPerDiemDTO _row;

            public OneSelectedRow(PaymentPerDiemDTO row) : base(typeof(IGridPresenter<PaymentPerDiemDTO>)) => _row = row;

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == "GetRows" || call.MethodName == "GetSelectedRows3"
                    ? new List<PaymentPerDiemDTO> { _row }
                    : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// RequiredInfoForm: clicking "Date of Visit or Service" ticks it (and clears the other date box), so saving
        /// stores OrderDate = true; before the mend both boxes were cleared and OrderDate was always saved false.
        /// </summary>
        [Fact]
        public void RequiredInfoForm_ClickVisitDate_SavesOrderDate()
        {
            var info = new RequiredInfoDTO { OrderDate = false };
            using (var form = new RequiredInfoForm(info))
            {
                var visitDate = Field<Control>(form, "checkProviderDate");
                var injuryDate = Field<Control>(form, "checkDate");
                // A user's click on the check box: the inner box toggles and raises Click.
                var box = (CheckBox)visitDate.Controls[0];
                typeof(CheckBox).GetMethod("OnClick", Private).Invoke(box, new object[] { EventArgs.Empty });

                Assert.True(((DevExpress.XtraEditors.CheckEdit)visitDate).Checked);
                Assert.False(((DevExpress.XtraEditors.CheckEdit)injuryDate).Checked);

                typeof(RequiredInfoForm).GetMethod("SimpleButton1_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.True(info.OrderDate);
            }
        }
    }
}
