/*
 * Fills the employee form's department and location lookup editors, each from a service created
 * through the global provider and limited to active entries. The service is kept in a field. Both
 * methods run the same steps in the same order: build the filtered query, bind it, call Delete,
 * then await LoadAsync.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpellChecker;

using MIVITIX.LIS.Environment;
using MIVITIX.LIS.ExpressBasicForm;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;

namespace App.Billing {
  internal partial class EmployeeDetailsForm : EntityEditForm {
    private async Task LoadDepartmentsAsync() {

      this.departmentServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DepartmentServices>();
      // Where only composes the query; nothing is read until the bound callback calls Load, which
      // enumerates it through Entity Framework.
      var departments = this.departmentServices.GetFullyMappedEntities().Where(x => x.Active);

      SearchLookUpControl lookupControl = this.departmentLookup.SetFormType(typeof(DataGridBindings)).BindList<DepartmentDTO>(editor => {
        departments.Load();
      });
      this.departmentLookup.Delete();

      await this.departmentLookup.LoadAsync();

    }

    private async Task LoadLocationsAsync() {

      this.locationServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LocationServices>();
      var locations = this.locationServices.GetFullyMappedEntities().Where(x => x.Active);

      // Unlike the department lookup, this editor is given LocationEditForm as its form type.
      SearchLookUpControl lookupControl = this.availabilityEditor.SetFormType(typeof(LocationEditForm)).BindList<LocationDTO>(editor => {
        locations.Load();
      });
      this.availabilityEditor.Delete();

      await this.availabilityEditor.LoadAsync();

    }
  }
}
