using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.LabManagement;

/// <summary>
/// A lab location with its zip code, city, state and country as text, its billing identifiers and
/// its active lab directors (employees and physicians).
/// </summary>
public class LocationDTO : LISDTO
{
    /// <summary>
    /// Names of the two states a location can be in, for status texts.
    /// </summary>
    public enum Status
    {
        Active,
        Inactive
    }

    public string Code { get; set; }
    public string Name { get; set; }
    public string OrderPrefix { get; set; }
    public string Address { get; set; }
    public string Street { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string ZipCode { get; set; }
    public string ZipCodeExtra { get; set; }
    public string Country { get; set; }
    public string Phone { get; set; }
    public string Telephone { get; set; }
    public string Fax { get; set; }
    public string Email { get; set; }
    public string CLIA { get; set; }
    public string NPI { get; set; }
    public string FederalId { get; set; }
    public string TaxonomyCode { get; set; }
    public string MedicareProvider { get; set; }
    public string MedicareSubmitter { get; set; }
    public string MedicaidProvider { get; set; }
    public string MedicaidSubmitter { get; set; }
    public string OtherProviders { get; set; }
    public List<LabDirectorDTO> LabDirectors { get; set; }
    public List<LabDirectorDTO> PhysicianLabDirectors { get; set; }
}
