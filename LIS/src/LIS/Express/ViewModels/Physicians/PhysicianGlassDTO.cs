/*
 * Carries a physician's code, first and last name, and NPI as an LISDTO; PhysicianGlassProfile
 * fills it from PhysicianDTO.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace LIS.Express.ViewModels.Physicians;

public class PhysicianGlassDTO : LISDTO
{
    #region Public Properties

    public string Code { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string NPI { get; set; }

    #endregion Public Properties
}
