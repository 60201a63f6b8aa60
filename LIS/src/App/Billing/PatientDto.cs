/*
 * Flat patient data object, either created empty for setters or filled from a Patient entity, with
 * display properties recomputed on each read.
 */
using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace App.Billing;

internal class PatientDto : LISDTO
{
	public PatientDto()
	{
	}

	/// <summary>
	/// Copies the fields one by one, so a null patient throws NullReferenceException at the first
	/// access.
	/// </summary>
	public PatientDto(Patient patient)
	{
		this.Id = patient.Id;
		this.Active = patient.Active;
		this.FirstName = patient.FirstName;
		this.LastName = patient.LastName;
		this.Code = patient.Code;
		this.DateOfBirth = patient.BirthDate;
	}

	public string FirstName { get; set; }

	public string LastName { get; set; }

	public string Code { get; set; }

	public DateTime? DateOfBirth { get; set; }

	public string FullName
	{
		get
		{
			// A null name part is concatenated as empty text.
			return this.FirstName + ResourceStrings.GetString2(6227) + this.LastName;
		}
	}

	public string StatusLabel
	{
		get
		{
			if(!this.Active)
			{
				return ResourceStrings.GetString2(8837);
			}
			return ResourceStrings.GetString2(8854);
		}
	}
}
