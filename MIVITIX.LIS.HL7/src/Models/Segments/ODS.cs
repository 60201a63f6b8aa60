/*
 * Models an HL7 ODS (dietary orders) segment. No constructor is declared, so TextInstruction and
 * both lists start null until assigned.
 */
using MIVITIX.LIS.HL7.Models.Types;
using MIVITIX.LIS.HL7.Attributes;
using System.Collections.Generic;

using MIVITIX.LIS.HL7.Models;

namespace MIVITIX.LIS.HL7.Models.Segments
{
	public class ODS:Segment
	{
		#region Text Instruction
		[HL7Property]
		public StringData TextInstruction
		{
			get;
			set;
		}
		#endregion

		#region Service Period - Multi
		[HL7Property(MemberName = "GetServicePeriod")]
		public IList<CodedElement> ServicePeriods
		{
			get;
			set;
		}
		#endregion

		#region Diet/Supplement/Preference Code
		/// <summary>
		/// The paired member name covers diet, supplement or preference codes, even though the
		/// property is called only PreferenceCodes.
		/// </summary>
		[HL7Property(MemberName = "GetDietSupplementOrPreferenceCode")]
		public IList<CodedElement> PreferenceCodes
		{
			get;
			set;
		}
		#endregion
	}
}
