/*
 * Patient audit details view model that adds first name, last name and an optional birth date to
 * the LISDTO base.
 */
using System;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.Patients;

public class PatientAuditDetails: LISDTO
{
	private string firstName;
	public string FirstName{ get => firstName; set => firstName=value; }
	private string lastName;
	public string LastName{ get => lastName; set => lastName=value; }
	/// <summary>
	/// The field is nullable, so a patient record can carry no birth date.
	/// </summary>
	private DateTime? birthDate;
	public DateTime? BirthDate{ get => birthDate; set => birthDate=value; }
}
