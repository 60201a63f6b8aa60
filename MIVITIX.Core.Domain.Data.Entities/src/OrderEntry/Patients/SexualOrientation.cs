/*
 * Lookup of sexual orientations, each a code of up to 25 characters and a name of up to 50.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients
{
	public class SexualOrientation : LISEntity, ICoded
	{
		[MaxLength(25)]
		public string Code { get; set; }

		[MaxLength(50)]
		public virtual string Name { get; set; }
	}
}
