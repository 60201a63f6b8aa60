/*
 * Flattens an employee into scalar values with no navigation objects. Related location,
 * department, city, state, country and zip code appear only as nullable ids, and DepartmentName is
 * the only related name carried along. EntityName labels the type Employee and Employees.
 */
using System;
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

[EntityName(One = "Employee", Many = "Employees")]
public class EmployeeWithoutRelationsDTO : LISDTO
{
    public string Code { get; set; }
    public string LastName { get; set; }
    public string FirstName { get; set; }
    public string MiddleName { get; set; }
    public string Username { get; set; }
    public string NickName { get; set; }
    public string Gender { get; set; }
    public string Credentials { get; set; }
    public string Position { get; set; }
    public DateTime? BirthDate { get; set; }
    public decimal Salary { get; set; }
    public decimal RatePerHour { get; set; }
    public bool AllowedOverTime { get; set; }
    public int? LocationId { get; set; }
    public int? DepartmentId { get; set; }
    public string DepartmentName { get; set; }
    public string Address { get; set; }
    public int? CityId { get; set; }
    public int? StateId { get; set; }
    public int? CountryId { get; set; }
    public int? ZipCodeId { get; set; }
    public string ZipCodeExtra { get; set; }
    public string Phone { get; set; }
    public string Mobile { get; set; }
    public string Email { get; set; }
    public string MobileIMEI { get; set; }
    /// <summary>
    /// StartedDate is non-nullable, so when unset it holds DateTime.MinValue, whereas
    /// TerminatedDate can be null.
    /// </summary>
    public DateTime StartedDate { get; set; }
    public DateTime? TerminatedDate { get; set; }
    /// <summary>
    /// ClientsCount and HasComments are summary values; this type carries no client or comment
    /// collections.
    /// </summary>
    public int ClientsCount { get; set; }
    public bool HasComments { get; set; }
    public UserRole Role { get; set; }
    
    public EmployeeWithoutRelationsDTO()
    {
    }
}
