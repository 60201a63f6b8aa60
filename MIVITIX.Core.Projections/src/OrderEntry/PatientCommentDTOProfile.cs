/*
 * Registers an AutoMapper map from Patient to PatientCommentDTO with no overrides, so only members
 * with matching names are filled.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Projections.OrderEntry
{
	public class PatientCommentDTOProfile : Profile
	{
		public PatientCommentDTOProfile()
		{
			this.CreateMap<Patient, PatientCommentDTO>();

		}
	}
}
