using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions;
using LIS.Express.Forms.AOE;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.LorreDorIntegr;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.BusinessLogic.Services.SpecimenStorage;
using MIVITIX.Core.BusinessLogic.Services.System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.LIS.Environment;
using Xunit;
using Lock = MIVITIX.Core.Domain.Data.Entities.System.Lock;

namespace LIS.Tests
{
    /// <summary>
    /// Jobs 2-7 and 9 (order entry, express requisition, scan-in, requisition and order lists, standing orders, specimen
    /// storage). Every one of these screens stops while it is built (a hidden string reads empty), so each test signs in,
    /// builds the main window and runs the job through the services the screen's own save/load code calls.
    /// </summary>
    public class OrderAndRequisitionJobTests : Desktop
    {
        private static IProviderService Services => GlobalConfiguration.Current.Services.Get<IProviderService>();

        private static Patient NewPatient() => new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = NewClient() };

        private static Test NewTest(string code) => new Test { Code = code, Name = code, ShortName = code, Active = true };

        private static Requisition NewRequisition(string code, Patient patient) => new Requisition { CodeValue = code, OrderDate = DateTime.Today,
            CollectionDate = DateTime.Today, Priority = "ROUTINE", Status = RequisitionStatus.New, Patient = patient, PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = patient.Client };

        private static Order NewOrder(string code, Patient patient) => new Order { CodeValue = code, OrderDate = DateTime.Today, Priority = "ROUTINE",
            Patient = patient, PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = patient.Client };

        /// <summary>Seeds a patient (with its client) and two tests.</summary>
        private (Patient patient, int[] tests) Seed()
        {
            using (IUnitOfWork unitOfWork = Data())
            {
                var patient = NewPatient();
                Test glucose = NewTest("GLU"), sodium = NewTest("NA");
                unitOfWork.Insert(patient);
                unitOfWork.Insert(glucose);
                unitOfWork.Insert(sodium);
                unitOfWork.Commit();
                return (patient, new[] { glucose.Id, sodium.Id });
            }
        }

        [Fact]
        public void OrderEntry_SaveANewOrderWithTwoTests_StoresTheOrderWithBothTestsAndFindsItAsExisting()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, tests) = Seed();
            // The item (OpenMainModule) stops in TestTreeControl: its Resources images are looked up by a hidden name and read null.
            var dto = new OrderMainTabDTO { Priority = "ROUTINE", Status = OrderStatus.Pending, OrderDate = DateTime.Today, ClientId = patient.ClientId,
                PatientId = patient.Id, PatientFirstName = "Ann", PatientLastName = "Lee", Active = true, Physicians = new List<int>(), CreatedById = UserAuthenticator.CurrentUserId,
                TestsDto = tests.Select(id => new M2MOrderTestDTO { Id = id, TestId = id, Active = true }).ToList() };

            using (var orders = Services.Create<OrderService>())
            {
                Assert.Null(orders.GetExistsOrder(patient.Id, DateTime.Today, tests, null));
                orders.SetOrderMain(null, dto, true);

                Assert.True(dto.Id > 0);
                Assert.Equal(tests, orders.GetMainTabDTO(dto.Id).TestsDto.Select(t => t.TestId).OrderBy(id => id));
                Assert.Equal(dto.Id, orders.GetExistsOrder(patient.Id, DateTime.Today, tests, null));
            }
        }

        [Fact]
        public void ExpressRequisitionBilling_PayerOfTwoTests_ListsOnlyTheAskedTestForThatPayer()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, tests) = Seed();
            Requisition requisition = NewRequisition("R-1", patient);
            foreach (int id in tests)
                requisition.Tests.Add(new RequisitionTest { TestId = id, Active = true });
            var payer = new MIVITIX.Core.Domain.Data.Entities.Billing.BillingPayer { Code = "PY-1", ClearingHouseCode = "CH-1", Name = "Acme Health", ShortName = "Acme",
                Active = true, RequisitionTests = requisition.Tests.ToList() };
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(requisition);
                unitOfWork.Insert(payer);
                unitOfWork.Commit();
            }

            // The express requisition's billing tab (ExpressOrderRequisitionForm) reads the payer of each test of its tree this way.
            using (var service = Services.Create<MIVITIX.Core.BusinessLogic.Services.Billing.Payers.RequisitionTestsPayerService>())
            {
                var rows = service.GetRequisitionTestPayerInfo(requisition.Id, new[] { tests[0] }).ToList();
                Assert.Equal(new[] { (payer.Id, tests[0]) }, rows.Select(r => (r.PayerId, r.TestId)));
            }
        }

        [Fact]
        public void ExpressRequisition_SaveWithTwoTests_StoresTheRequisitionWithBothTests()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, tests) = Seed();
            // The item (OpenFifthReportMenuItem) stops in TestTreeControl: its Resources images are looked up by a hidden name and read null.
            var dto = new RequisitionMainTabDTO { Active = true, Priority = "STAT", Status = RequisitionStatus.New, CollectionDate = DateTime.Today, ClientId = patient.ClientId,
                PatientId = patient.Id, PatientFirstName = "Ann", PatientLastName = "Lee", Physicians = new List<int>(), CreatedById = UserAuthenticator.CurrentUserId,
                TestsDto = tests.Select(id => new RequisitionTestDTO { Id = id, TestId = id, Active = true }).ToList() };

            using (var requisitions = Services.Create<RequisitionService>())
            {
                requisitions.SetRequisitionMain(null, dto, true);

                RequisitionMainTabDTO saved = requisitions.GetMainTabDTO(dto.Id);
                Assert.Equal(tests, saved.TestsDto.Select(t => t.TestId).OrderBy(id => id));
                Assert.Equal(("STAT", patient.Id), (saved.Priority, saved.PatientId));
            }
        }

        [Fact]
        public void RequisitionScanIn_ScanAndConvertARequisition_MakesItsOrderAndMarksItConverted()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, _) = Seed();
            int id;
            using (IUnitOfWork unitOfWork = Data())
            {
                var requisition = NewRequisition("R-7", unitOfWork.GetRepository<Patient>().GetById(patient.Id));
                unitOfWork.Insert(requisition);
                unitOfWork.Commit();
                id = requisition.Id;
            }
            // The item (OpenFirstReportMenuItem) stops in ExpressCustomLayoutComboBox: the layout buttons' tags are hidden strings and read empty.
            using (var requisitions = Services.Create<RequisitionService>())
            {
                Assert.Equal("R-7", requisitions.GetRequisitionToOrder(new[] { id }).Single().Code);
                Assert.False(requisitions.IsConvertedRequisition(id, out _));
                // What the screen's conversion (RequisitionItemWorker.RunConversion, on a connection it also names by a hidden string) does.
                using (IUnitOfWork unitOfWork = Data())
                {
                    unitOfWork.Insert(OrderHelper.GetOrderFromRequisition(unitOfWork, unitOfWork.GetRepository<Requisition>().GetById(id)));
                    unitOfWork.Commit();
                }

                Assert.True(requisitions.IsConvertedRequisition(id, out _));
            }
            using (IUnitOfWork unitOfWork = Data())
            {
                Order order = unitOfWork.GetRepository<Order>().GetAll().Single();
                Assert.Equal((id, patient.Id, "ROUTINE"), (order.RelatedEntryId, order.PatientId, order.Priority));
            }
        }

        [Fact]
        public void RequisitionSave_WithTheCopiesTabUntouched_KeepsTheTestsTheCopySelected()
        {
            SignIn();
            MainWindow();
            var (patient, tests) = Seed();
            int id;
            using (IUnitOfWork unitOfWork = Data())
            {
                var requisition = NewRequisition("R-5", unitOfWork.GetRepository<Patient>().GetById(patient.Id));
                requisition.AdditionalCopies = new List<MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies.RequisitionAdditionalCopy>
                {
                    new MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies.RequisitionAdditionalCopy { Email = "copy@north.test",
                        Tests = tests.Select(t => new MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies.TestSelected(t, 0, true)).ToList() }
                };
                unitOfWork.Insert(requisition);
                unitOfWork.Commit();
                id = requisition.Id;
            }

            // What RequisitionCreationJob does after saving the main tab when the copies tab was not changed.
            using (var requisitions = Services.Create<RequisitionService>())
                requisitions.SetAdditionalCopyTests(id, tests.Select(t => new RequisitionTestDTO { TestId = t, Active = true }).ToList());

            using (IUnitOfWork unitOfWork = Data())
                Assert.Equal(new[] { true, true }, unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies.TestSelected>()
                    .GetAll().OrderBy(t => t.TestId).Select(t => t.IsSelected).ToArray());
        }

        [Fact]
        public void RequisitionList_LoadTheChosenRequisitions_ListsThemWithTheirPatient()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, _) = Seed();
            var ids = new List<int>();
            using (IUnitOfWork unitOfWork = Data())
            {
                Patient owner = unitOfWork.GetRepository<Patient>().GetById(patient.Id);
                var requisitions = new[] { NewRequisition("R-1", owner), NewRequisition("R-2", owner), NewRequisition("R-3", owner) };
                foreach (var requisition in requisitions) unitOfWork.Insert(requisition);
                unitOfWork.Commit();
                ids.AddRange(requisitions.Take(2).Select(r => r.Id));
            }
            // The items (OpenSixthReportMenuItem, requisitionRevisionsButton_Click) stop in ExpressCustomLayoutComboBox: hidden layout
            // tags read empty. RequisitionForm loads the requisitions chosen in the finder (RequisitionForm.LoadRequisitionsAsync):
            using (var requisitions = Services.Create<RequisitionService>())
            {
                var rows = requisitions.GetRequisitionSearchById(ids).OrderBy(r => r.Code).ToList();
                Assert.Equal(new[] { "R-1", "R-2" }, rows.Select(r => r.Code));
                Assert.All(rows, r => Assert.Equal(("Lee", "Ann", patient.Id), (r.LastName, r.FirstName, r.PatientId)));
            }
        }

        [Fact]
        public void LockedOrders_ListAndUnlock_ShowsTheLockedOrderThenReleasesIt()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, _) = Seed();
            int orderId;
            using (IUnitOfWork unitOfWork = Data())
            {
                var order = NewOrder("O-1", unitOfWork.GetRepository<Patient>().GetById(patient.Id));
                unitOfWork.Insert(order);
                unitOfWork.Commit();
                orderId = order.Id;
                unitOfWork.Insert(new Lock { EntityId = orderId, Type = nameof(Order), LockTime = DateTime.Now, ReleaseTime = DateTime.Now.AddMinutes(5), UserName = "Ada Admin", UserId = 1 });
                unitOfWork.Commit();
            }
            // The item (OpenChildForm29) stops in ExpressCustomLayoutComboBox: hidden layout tags read empty. LockedOrdersForm's load and unlock:
            using (var locks = Services.Create<LockService>())
            {
                LockedOrderDTO locked = Assert.Single(locks.GetLockedOrders().ToList());
                Assert.Equal((orderId, "O-1", "North Clinic", "Lee"), (locked.OrderId, locked.OrderCode, locked.ClientName, locked.PatientLastName));

                locks.UnlockOrders(new[] { orderId });
                Assert.Empty(locks.GetLockedOrders().ToList());
            }
        }

        [Fact]
        public void StandingOrders_AddForAPatient_ListsTheNewActiveStandingOrder()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, tests) = Seed();
            // The items (selectPatientButton_Click, OpenThirdReportMenuItem) stop in ExpressCustomLayoutComboBox: hidden layout tags read empty.
            using (var standingOrders = Services.Create<StandingOrderService>())
            {
                standingOrders.AddStandingOrder(patient.Id, tests[0]);

                var added = standingOrders.GetAll().Single();
                Assert.Equal((patient.Id, tests[0], StandingOrderStatus.Active), (added.PatientId, added.TestId, added.Status));
                Assert.Equal(added.Id, standingOrders.GetAllEntities().Single(s => s.Status == StandingOrderStatus.Active).Id);
            }
        }

        [Fact]
        public void StandingOrderCopies_ForATestSinceMadeInactive_OpenWithTheActiveTests()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, tests) = Seed();
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.GetRepository<Test>().GetById(tests[1]).Active = false;
                unitOfWork.Commit();
            }
            // What StandingOrderControl's copies item does: the dialog loads the active tests, then the selected standing orders' tests.
            var created = AdditionalCopiesDialog.CreateAsync();
            Pump(() => created.IsCompleted);
            using (AdditionalCopiesDialog dialog = created.Result)
            {
                dialog.LoadSelectedTests(tests);
                Assert.Equal(new[] { tests[0] }, Field<LIS.Express.Controls.ExpressAdditionalCopies.AdditionalCopiesControl>(dialog, "_uxAdditionalCopies").AvailableTests.Select(t => t.Id).ToArray());
            }
        }

        [Fact]
        public void StandingOrders_RefreshThePatientsDetails_CopiesTheNewNameOntoItsStandingOrders()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, tests) = Seed();
            // What StandingOrderControl does after the patient's details change (UpdatePatientInformation by patient).
            using (var standingOrders = Services.Create<StandingOrderService>())
            {
                standingOrders.AddStandingOrder(patient.Id, tests[0]);
                using (IUnitOfWork unitOfWork = Data())
                {
                    unitOfWork.GetRepository<Patient>().GetById(patient.Id).LastName = "Park";
                    unitOfWork.Commit();
                }

                Assert.Equal(1, standingOrders.UpdatePatientInformation(patient.Id));
            }

            using (IUnitOfWork unitOfWork = Data())
                Assert.Equal("Park", unitOfWork.GetRepository<StandingOrder>().GetAll().Single().PatientLastName);
        }

        [Fact]
        public void SpecimenStorage_ScanAnOrderIntoASlot_StoresTheOrderInThatSlot()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            var (patient, _) = Seed();
            int rackId;
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(NewOrder("O-9", unitOfWork.GetRepository<Patient>().GetById(patient.Id)));
                var rack = new Rack { Code = "RK1", Name = "Rack 1", RowSlots = 1, ColSlots = 2, Active = true, Slots = new List<RackSlot> {
                    new RackSlot { RowIndex = 0, ColIndex = 0, RowCoordenate = "A", ColCoordenate = "1", Active = true },
                    new RackSlot { RowIndex = 0, ColIndex = 1, RowCoordenate = "A", ColCoordenate = "2", Active = true } } };
                unitOfWork.Insert(rack);
                unitOfWork.Commit();
                rackId = rack.Id;
            }
            // The item (OpenBlankView) stops in ExpressCustomLayoutComboBox: hidden layout tags read empty. What its barcode capture does:
            using (var orders = Services.Create<OrderService>())
            using (var racks = Services.Create<SpecimenStorageRackService>())
            {
                var order = orders.GetAll().FirstOrDefault(o => o.Code == "O-9");
                var slot = racks.GetSlots().Where(s => s.RackId == rackId).OrderBy(s => s.ColIndex).ToList()[1];
                racks.AssignOrderToSlot(slot.Id, order.Id);
            }

            using (IUnitOfWork unitOfWork = Data())
            {
                var slots = unitOfWork.GetRepository<RackSlot>().GetAll().Where(s => s.RackId == rackId).OrderBy(s => s.ColIndex).ToList();
                Assert.Equal(new int?[] { null, unitOfWork.GetRepository<Order>().GetAll().Single().Id }, slots.Select(s => s.OrderId));
                Assert.NotNull(slots[1].FillingDate);
            }
        }

        [Fact]
        public void SpecimenStorage_WidenAnEmptyRackInABatchEdit_RebuildsItsSlots()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            int rackId;
            using (IUnitOfWork unitOfWork = Data())
            {
                var rack = new Rack { Code = "RK2", Name = "Rack 2", RowSlots = 1, ColSlots = 2, Active = true, Slots = new List<RackSlot> {
                    new RackSlot { RowIndex = 0, ColIndex = 0, RowCoordenate = "A", ColCoordenate = "1", Active = true },
                    new RackSlot { RowIndex = 0, ColIndex = 1, RowCoordenate = "A", ColCoordenate = "2", Active = true } } };
                unitOfWork.Insert(rack);
                unitOfWork.Commit();
                rackId = rack.Id;
            }
            // What the rack list saves for the racks edited in its grid (Edit of several racks).
            using (var racks = Services.Create<SpecimenStorageRackService>())
            {
                var edited = racks.GetAll().Single(r => r.Id == rackId);
                edited.ColSlots = 3;
                Assert.True(racks.Edit(new[] { edited }));
            }

            using (IUnitOfWork unitOfWork = Data())
                Assert.Equal(3, unitOfWork.GetRepository<RackSlot>().GetAll().Count(s => s.RackId == rackId));
        }

        [Fact]
        public void OrderAoeAnswers_SaveTheSameAnswersTwice_KeepsOneAnswerPerQuestion()
        {
            SignIn();
            MainWindow();
            var question = new Question { Code = "Q-1", Name = "Fasting", Text = "Fasting?", Level = QuestionLevel.Test, TestType = TestType.Normal, Active = true };
            Order order = NewOrder("O-1", NewPatient());
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(question);
                unitOfWork.Insert(order);
                unitOfWork.Commit();
            }

            // The order's AOE dialog (AoeAnswersForm through OrderAoeAnswerGateway.SaveAnswersAsync) saves the answers it shows with
            // OrderAoeAnswerServices.SaveTestTypeAnswers; saved again without reloading, they still carry no AnswerId.
            var answers = new List<AoeAnswerDto> { new AoeAnswerDto { OrderId = order.Id, QuestionId = question.Id, Level = QuestionLevel.Test, AnswerText = "Yes" } };
            using (var service = Services.Create<OrderAoeAnswerServices>())
            {
                service.SaveTestTypeAnswers(answers);
                answers[0].AnswerText = "No";
                service.SaveTestTypeAnswers(answers);
            }
            using (IUnitOfWork unitOfWork = Data())
                Assert.Equal(new[] { "No" }, unitOfWork.GetRepository<OrderTestTypeAnswer>().GetAll().Where(a => a.OrderId == order.Id).Select(a => a.Text).ToArray());
        }

        [Fact]
        public void AoeAnswers_ClickAnUnansweredYesNoRowAfterAnAnsweredOneAndSave_KeepsItUnanswered()
        {
            var rows = new List<AnswerGridControlViewModel>
            {
                new AnswerGridControlViewModel { Test = "GLU", QuestionCode = "Q1", QuestionText = "Fasting?", AnswerType = AnswerType.YesNo, Text = "Yes" },
                new AnswerGridControlViewModel { Test = "NA", QuestionCode = "Q2", QuestionText = "Pregnant?", AnswerType = AnswerType.YesNo },
            };
            using (var form = new Form { Size = new Size(900, 600) })
            {
                var aoe = new ExpressOrderRequisitionAOE { Dock = DockStyle.Fill };
                form.Controls.Add(aoe);
                aoe.SetInfo(rows);
                aoe.Initialize();
                form.Show();
                Pump();

                var view = Field<GridView>(aoe, "GridView1");
                Point second = ((GridViewInfo)view.GetViewInfo()).RowsInfo[1].Bounds.Location + new Size(5, 5);
                aoe.GetType().GetMethod("GridView1_MouseDown", Private).Invoke(aoe, new object[] { view, new MouseEventArgs(MouseButtons.Left, 1, second.X, second.Y, 0) });
                Field<SimpleButton>(aoe, "BtnSave").PerformClick();

                Assert.Null(rows[1].Text);
            }
        }

        [Fact]
        public void AoeAnswerPanel_ClearThenSave_ClearsTheTextAndOnlySaveRaisesAnswerSaved()
        {
            // The answer panel as AoeAnswersForm builds it (testAnswerControl / designAnswerControl).
            var control = new AnswerControl();
            int saved = 0;
            control.AnswerSaved += (s, e) => saved++;
            Control answer = Field<Control>(control, "txtAnswerText");
            answer.Text = "Positive";

            Field<Button>(control, "btnClear").PerformClick();
            Assert.Equal((string.Empty, 0), (answer.Text, saved));

            Field<Button>(control, "btnSave").PerformClick();
            Assert.Equal(1, saved);
        }

        [Fact]
        public void AoeAnswerPanel_CheckTwoAnswersOfASingleAnswerQuestion_KeepsTheLast()
        {
            var question = new ReferenceLabQuestion { AnswerType = AnswerType.YesNo, AnswerList = "A;B;C" };
            using (var form = new Form())
            {
                var control = new AnswerControl { Question = question };
                form.Controls.Add(control);
                form.Show();

                Assert.Equal("B", CheckInAnswerList(control, 0, 1));
            }
        }

        [Fact]
        public void AoeAnswerPanel_ClearAMultipleAnswerQuestionThenCheckTwoAnswers_KeepsBoth()
        {
            var question = new ReferenceLabQuestion { AnswerType = AnswerType.YesNo, Multiple = true, AnswerList = "A;B;C" };
            using (var form = new Form())
            {
                var control = new AnswerControl { Question = question };
                form.Controls.Add(control);
                form.Show();
                Field<Button>(control, "btnClear").PerformClick();

                Assert.Equal("A;B", CheckInAnswerList(control, 0, 1));
            }
        }

        /// <summary>Opens the panel's answer list, checks the given items in turn and closes it; returns the list's value.</summary>
        private static object CheckInAnswerList(AnswerControl control, params int[] items)
        {
            var answers = Field<CheckedComboBoxEdit>(control, "cmbSelectableAnswers");
            EventHandler check = (s, e) =>
            {
                var list = answers.PopupWindow.Controls.OfType<PopupContainerControl>().Single().Controls.OfType<CheckedListBoxControl>().Single();
                foreach (int item in items)
                {
                    list.SetItemChecked(item, true);
                }
                answers.PopupWindow.Shown += (p, a) => ((Form)p).Close();
            };
            answers.Popup += check;
            typeof(CheckedComboBoxEdit).GetMethod("ShowCheckList", Private).Invoke(answers, null);
            answers.Popup -= check;
            return answers.EditValue;
        }
    }
}
