/*
 * Holds a flattened set of physician fields, namely code, first, last and middle name, city,
 * state, NPI and phone, which PhysicianGridDTOProfile fills from PhysicianDTO by matching member
 * names.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace LIS.Express.ViewModels.Physicians;

public class PhysicianGridDTO : LISDTO
{
    #region Public Properties

    public string Code { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string MiddleName { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string NPI { get; set; }
    public string Phone { get; set; }

    #endregion Public Properties
}
