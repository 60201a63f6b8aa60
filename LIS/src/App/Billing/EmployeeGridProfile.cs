/*
 * Registers an AutoMapper mapping from EmployeeWithoutRelationsDTO to EmployeeGrid, relying on
 * default member matching.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

using LIS.Express.Forms.MasterFiles.Employees;

namespace App.Billing {

  internal class EmployeeGridProfile : Profile {

    public EmployeeGridProfile() {
      var mapping = this.CreateMap<EmployeeWithoutRelationsDTO, EmployeeGrid>();

    }

  }



}
