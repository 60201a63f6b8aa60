/*
 * Patient audit grid row that holds the order code, patient id, names and an optional birth date.
 */
using System;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.Patients;

public class PatientAuditGrid: LISDTO
{
	private string orderCode;
	public string OrderCode{ get => orderCode; set => orderCode=value; }
	/// <summary>
	/// Holds the patient id, the same id that PatientAuditEntryProfile appends when it builds entry
	/// keys.
	/// </summary>
	private int patientId;
	public int PatientId{ get => patientId; set => patientId=value; }
	private string firstName;
	public string FirstName{ get => firstName; set => firstName=value; }
	private string lastName;
	public string LastName{ get => lastName; set => lastName=value; }
	/// <summary>
	/// A null value here means no birth date was recorded.
	/// </summary>
	private DateTime? birthDate;
	public DateTime? BirthDate{ get => birthDate; set => birthDate=value; }
}
