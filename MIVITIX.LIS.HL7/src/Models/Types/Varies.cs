/*
 * Wraps an IDatatype whose concrete type is only known at run time.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
	public class Varies : IDatatype
	{
		public Varies()
		{
		}
		[HL7Property] public IDatatype Data { get; set; }
		/// <summary>
		/// Reports the wrapped value's type name, or "VARIES" while Data is null.
		/// </summary>
		public string TypeName => Data == null ? "VARIES" : Data.TypeName;

	}
}
