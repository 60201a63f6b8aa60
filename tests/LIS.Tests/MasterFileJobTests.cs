using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using App.Billing;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Automapper;
using LIS.Controls.DevExpressControls.GridControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Forms.MasterFiles.Tests;
using LIS.Express.Forms.Security.ViewModels;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Security;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using Xunit;
using TestEntity = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test;
using TestGroup = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.TestGroup;

namespace LIS.Tests
{
    /// <summary>
    /// Master-file jobs 29 (clients), 31 (tests), 32 (microbiology) and 33 (users and permissions). Every one of their
    /// main-window items stops before its screen opens (see each test), so each test runs the job through the services
    /// the screen's own save code calls.
    /// </summary>
    public class MasterFileJobTests : Desktop
    {
        private static IProviderService Services => GlobalConfiguration.Current.Services.Get<IProviderService>();

        [Fact]
        public void ClientEditor_NewClientWithEmail_SavesClientAndItsEmailDestination()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            // OpenAccountForm stops in ExpressCustomLayoutComboBox (Single over button tags): hidden strings read empty.
            var client = new Client { Code = "C-40", Name = "South Clinic", Address = "2 Bay Rd", Phone = "555-0140", Email = "lab@south.example", Active = true,
                ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", USPCode = "FL", Country = new Country { Name = "USA", ISOCode = "US" } } } } };
            using (IUnitOfWork unitOfWork = Data())
            {
                IRepository<Client> repository = unitOfWork.GetRepository<Client>();   // the editor's repository (GridForm.LoadGrid)
                repository.Insert(client);
                repository.Commit();
            }
            // ClientEditForm.AddDestinations, once the new client is added: an e-mail destination under a free code.
            using (var service = Services.Create<DestinationService>())
            {
                string code = client.Code + "-EMAIL1";   // the code's format is a resource found by a hidden name (reads null)
                Assert.False(service.ExistByCode(code));
                service.Insert(new DestinationDTO { Code = code, DestinationName = client.Name, ShortName = client.Name, Email = client.Email,
                    DestinationType = DestinationType.Email, Clients = new List<int> { client.Id } });
                Assert.True(service.ExistByCode(code));
            }

            using (var clients = Services.Create<ClientService>())
            using (IUnitOfWork unitOfWork = Data())
            {
                int destinationId = Assert.Single(clients.GetDestinationIds(client.Id));
                var stored = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Transmissions.Destination>().GetById(destinationId);
                Assert.Equal(("lab@south.example", DestinationType.Email, "South Clinic"), (stored.Email, stored.Type, stored.DestinationName));
                Assert.Equal("South Clinic", unitOfWork.GetRepository<Client>().GetById(client.Id).Name);
            }
        }

        [Fact]
        public void TestDetails_AddNewTestThenSaveAnEdit_StoresOneTestWithTheEditedName()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            // OpenLogForm (TestDetailsForm) stops in EntityEditor2.SetStatusText: its hidden string reads empty.
            var entered = new TestDetails { Code = "GLU", Name = "Glucose", ShortName = "Glu", Type = TestType.Test, Active = true, Price = 12.5m,
                StatTurnAroundTime = new LongTimeSpanDTO { Time = new System.TimeSpan(2, 0, 0) }, RoutineTurnAroundTime = new LongTimeSpanDTO { Days = 1 },
                CptCodes = new List<M2MBillingCptCodeTestDTO>() };
            using (IBasicOperationService<TestWithoutRelationsDTO> service = Services.CreateBasicOperationService<TestWithoutRelationsDTO>())
            {
                // EntityEditor2.AddEntityAsync: the model is mapped to the service's DTO and added; the new id comes back.
                var added = LISMapper.Instance.Mapper.Map<TestDetails, TestWithoutRelationsDTO>(entered);
                Assert.True(service.Add(added));
                entered.Id = added.Id;
            }
            entered.Name = "Glucose, fasting";
            using (IBasicOperationService<TestWithoutRelationsDTO> service = Services.CreateBasicOperationService<TestWithoutRelationsDTO>())
            {
                // EntityEditor2.SaveSingleAsync: the stored record is found, the edited model mapped onto it, and saved.
                TestWithoutRelationsDTO existing = service.GetAll().SingleOrDefault(p => p.Id == entered.Id);
                Assert.True(service.Edit(LISMapper.Instance.Mapper.Map(entered, existing)));
            }

            using (IUnitOfWork unitOfWork = Data())
            {
                TestEntity stored = Assert.Single(unitOfWork.GetRepository<TestEntity>().GetAll());
                Assert.Equal(("GLU", "Glucose, fasting", 12.5m, 1), (stored.Code, stored.Name, stored.Price, stored.RoutineTurnAroundTime.Days));
            }
        }

        [Fact]
        public void OrganismGroups_AssignOrganisms_GroupHoldsExactlyTheChosenOnes()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            // OpenPanelOne (OrganismGroupForm) stops in ExpressCustomLayoutComboBox (Single over button tags): hidden strings read empty.
            int groupId;
            int[] organisms;
            using (IUnitOfWork unitOfWork = Data())
            {
                var group = new OrganismGroup { Code = "GNR", Name = "Gram-negative rods", ShortName = "GNR", Abbreviation = "GNR", Active = true };
                var found = new[] { "ECOLI", "KPNEU", "PAERU" }.Select(code => new Organism { Code = code, Name = code, ShortName = code, Abbreviation = code, Active = true }).ToArray();
                unitOfWork.Insert(group);
                foreach (Organism organism in found) unitOfWork.Insert(organism);
                unitOfWork.Commit();
                (groupId, organisms) = (group.Id, found.Select(o => o.Id).ToArray());
            }

            // The quantity button's dialog hands its whole selection to UpdateOrganisms, then the button shows the count.
            using (var service = Services.Create<OrganismGroupService>())
                service.UpdateOrganisms(groupId, new List<int> { organisms[0], organisms[1] });
            using (var service = Services.Create<OrganismGroupService>())
            {
                Assert.Equal(2, service.GetOrganismCount(groupId));
                service.UpdateOrganisms(groupId, new List<int> { organisms[1], organisms[2] });
            }

            using (var service = Services.Create<OrganismGroupService>())
                Assert.Equal(new[] { organisms[1], organisms[2] }, service.GetOrganismIds(groupId).OrderBy(id => id));
        }

        [Fact]
        public void Permissions_GrantAnAreaToAnEmployee_ThatUserGetsAccessOnlyThere()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            // OpenUserForm (EmployeeDetailsForm) stops in EntityEditor2.SetStatusText: its hidden string reads empty.
            int benId;
            using (IUnitOfWork unitOfWork = Data())
            {
                var ben = new Employee { Code = "BEN", Username = "ben", FirstName = "Ben", LastName = "Bench", Phone = "555-0102", Position = "Technologist", Password = new byte[0], Active = true };
                unitOfWork.Insert(ben);
                unitOfWork.Commit();
                benId = ben.Id;
            }
            UserAuthenticator.Instance.ResetPassword(benId, "bench");

            // PermissionForm's tree rows (area names are hidden strings, so a stand-in name) and its SavePermissions.
            var group = new PermissionDto { AreaName = Area.Microbiology, IsGroup = true, ParentPermission = new PermissionDto { IsRoot = true } };
            var area = new PermissionDto { AreaName = "Organisms", ParentPermission = group, IsGranted = true };
            using (var service = Services.Create<EmployeeServices>())
                service.SaveEmployeePermissions(benId, new List<PermissionDTO> { new PermissionDTO { Active = true, Expression = area.Expression, Grant = area.Value.Value } });

            using (var service = Services.Create<EmployeeServices>())
                Assert.Equal(area.Expression, Assert.Single(service.GetEmployeeWithPermissionsById(benId).Permissions).Expression);
            Assert.True(UserAuthenticator.Instance.Login("ben", "bench"));
            Assert.Equal(AccessType.Grant, UserAuthenticator.Instance.CurrentUser.GetAccess(Area.Microbiology, "Organisms"));
            Assert.Equal(AccessType.None, UserAuthenticator.Instance.CurrentUser.GetAccess(Area.Billing, "Organisms"));
        }

        [Fact]
        public void PayerEditor_EditAStoredPayer_SavesTheEditAndItsRequiredInfo()
        {
            SignIn();
            int id;
            using (var service = Services.Create<PayerService>())
            {
                id = service.Insert(new PayerDTO { Code = "P-1", ClearingHouseCode = "BC1", Name = "Blue Cross", ShortName = "BCBS", Active = true, BillTypes = new List<int>(),
                    RequiredInfo = new RequiredInfoDTO { InsuredZipCodeExtra = true, Active = true } });
                PayerDTO saved = service.Update(new PayerDTO { Id = id, Code = "P-1", ClearingHouseCode = "BC1", Name = "Blue Cross Florida", ShortName = "BCBS", Active = true, BillTypes = new List<int>(),
                    RequiredInfo = new RequiredInfoDTO { InsuredZipCodeExtra = true, Active = true } });
                Assert.Equal("Blue Cross Florida", saved.Name);
            }
            using (IUnitOfWork unitOfWork = Data())
            {
                BillingPayer stored = unitOfWork.GetRepository<BillingPayer>().GetById(id);
                Assert.Equal(("Blue Cross Florida", true), (stored.Name, stored.RequiredInfo.InsuredZipCodeExtra));
            }
        }

        [Fact]
        public void LookupFilter_NullableIdPickedInALookup_FindsTheRowsWithThatId()
        {
            int hematology;
            using (IUnitOfWork unitOfWork = Data())
            {
                var department = new Department { Code = "HEM", Name = "Hematology" };
                unitOfWork.Insert(new Employee { Code = "BEN", Username = "ben", FirstName = "Ben", LastName = "Bench", Phone = "555-0102", Position = "Technologist", Password = new byte[0], Active = true, Department = department });
                unitOfWork.Insert(new Employee { Code = "CAL", Username = "cal", FirstName = "Cal", LastName = "Cole", Phone = "555-0103", Position = "Technologist", Password = new byte[0], Active = true });
                unitOfWork.Commit();
                hematology = department.Id;
            }

            // The condition an editor's search builds from a department lookup (EntityEditor's ControlBinding3).
            var lookup = new SearchLookUpControl().BindList<DepartmentDTO>(list => { });
            lookup.SelectedId = hematology;
            var filter = new ControlValueFilter<Employee, int?, SearchLookUpControl>(lookup, e => e.DepartmentId, c => c.SelectedId);

            using (IUnitOfWork unitOfWork = Data())
                Assert.Equal(new[] { "BEN" }, unitOfWork.GetRepository<Employee>().GetAll().Where(filter.Predicate).Select(e => e.Code).ToArray());
        }

        private static GridBuilder4<BillTypeDTO> BillTypeGrid(out CustomGridView view)
        {
            var grid = new CustomGridControl();
            view = new CustomGridView();
            grid.MainView = view;
            GridBuilder4<BillTypeDTO> builder = new GridBuilder4<BillTypeDTO>().SetGridControl(grid).SetGridView(view)
                .SetAllowInactive(true)
                .AddEditableColumn<string>(bt => bt.Code)
                .AddEditableColumn<bool>(bt => bt.Active);
            builder.Initialize();
            return builder;
        }

        [Fact]
        public void LookupGrid_InactiveAllowed_ChosenInactiveBillTypeIsKept()
        {
            GridBuilder4<BillTypeDTO> builder = BillTypeGrid(out _);

            builder.RemoveItems(new object[] { new BillTypeDTO { Id = 1, Code = "A", Active = true }, new BillTypeDTO { Id = 2, Code = "B", Active = false } });

            Assert.Equal(new[] { 1, 2 }, builder.VisibleIds.OrderBy(id => id).ToArray());
        }

        [Fact]
        public void LookupGrid_ActiveStatus_ShowsOnlyActiveRows()
        {
            GridBuilder4<BillTypeDTO> builder = BillTypeGrid(out CustomGridView view);
            builder.AddItem(new BillTypeDTO { Id = 1, Code = "A", Active = true });
            builder.AddItem(new BillTypeDTO { Id = 2, Code = "B", Active = false });

            builder.SetStatus(EntityStatus.Active);

            Assert.Equal(1, view.DataRowCount);
            Assert.Equal("A", ((BillTypeDTO)view.GetRow(0)).Code);
        }

        public class Row
        {
            public string Code { get; set; }
        }

        [Fact]
        public void MultiSelectLookUp_SelectAllInThePopup_StoresEveryRow()
        {
            using (var lookup = new MultiSelectLookUp())
            {
                var popup = Field<GridView>(lookup, "grv_Repo");
                popup.GridControl.DataSource = new List<Row> { new Row { Code = "A" }, new Row { Code = "B" }, new Row { Code = "C" } };

                // The popup menu's "select all" item.
                typeof(MultiSelectLookUp).GetMethod("SelectAllItem_Click", Private).Invoke(lookup, new object[] { null, EventArgs.Empty });

                var stored = Field<List<int>>(lookup, "selectedIds");
                Assert.Equal(new[] { 0, 1, 2 }, stored.OrderBy(i => i).ToArray());
            }
        }

        /// <summary>
        /// RelationForm.FindRelations: a code typed in the quick search moves the matching row from the available grid
        /// into the chosen one (it was merged back into the available grid and then removed, so it was lost).
        /// </summary>
        [Fact]
        public void RelationQuickSearch_MatchingRow_MovesIntoTheChosenGrid()
        {
            using (var owner = new Form())
            using (var sourceGrid = new GridControl { MainView = new GridView() })
            using (var targetGrid = new GridControl { MainView = new GridView() })
            using (var behaviors = new BehaviorManager())
            {
                behaviors.SetBehaviors(targetGrid.MainView, new Behavior[] {
                    DevExpress.Utils.DragDrop.DragDropBehavior.Create(typeof(DevExpress.XtraGrid.Extensions.ColumnViewDragDropSource), true, true, true, new DevExpress.Utils.DragDrop.DragDropEvents()) });
                var codes = new Codes(new CptCodeDTO { Id = 1, Code = "A", Name = "Alpha" }, new CptCodeDTO { Id = 2, Code = "B", Name = "Beta" });
                var engine = new RelationForm<CptCodeDTO, Form>(codes, sourceGrid, targetGrid, behaviors, owner);
                engine.ResolveName(nameof(CptCodeDTO.Code));
                engine.Reindex();
                engine.RunAsync();

                var found = engine.FindRelations("B");

                Assert.Equal(2, Assert.Single(found).Id);
                Assert.Equal(new[] { 2 }, engine.GetIds());
                Assert.Equal(new[] { 1 }, ((System.Data.DataTable)sourceGrid.DataSource).Select().Select(r => (int)r["Id"]).ToArray());
            }
        }

        [Fact]
        public void TestGroups_SaveAnEdit_KeepsTheGroupsPlace()
        {
            SignIn();
            using (IUnitOfWork unitOfWork = Data())
            {
                unitOfWork.Insert(new TestGroup { Code = "CHEM", Name = "Chemistry", OrdinalNumber = 1, Active = true });
                unitOfWork.Insert(new TestGroup { Code = "HEME", Name = "Hematology", OrdinalNumber = 2, Active = true });
                unitOfWork.Commit();
            }
            // GridForm cannot be built here (its layout box stops on hidden button tags): the form gets only the two
            // editors that the editor's save callback, FillEntity, reads.
            var form = (TestGroupForm)FormatterServices.GetUninitializedObject(typeof(TestGroupForm));
            foreach (var name in new[] { "Code", "GroupName" })
                typeof(TestGroupForm).GetField(name, Private).SetValue(form, new AdvancedTextEdit { Text = "CHEM" });
            var fill = typeof(TestGroupForm).GetMethod("FillEntity", Private);
            var edited = new TestGroup { Code = "CHEM", Name = "Chemistry", OrdinalNumber = 1 };
            var added = new TestGroup();
            fill.Invoke(form, new object[] { edited, false });
            fill.Invoke(form, new object[] { added, true });

            Assert.Equal((1, 3), (edited.OrdinalNumber, added.OrdinalNumber));
        }

        private sealed class Codes : IDtoRepository<CptCodeDTO>
        {
            private readonly IList<CptCodeDTO> _codes;
            public Codes(params CptCodeDTO[] codes) => _codes = codes;
            public IList<CptCodeDTO> GetPrimaryAllElements() => _codes.ToList();
            public IList<int> GetForeignIds() => new List<int>();
        }
    }
}
