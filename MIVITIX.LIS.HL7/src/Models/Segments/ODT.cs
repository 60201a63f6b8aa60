/*
 * Models an HL7 ODT (diet tray instructions) segment. With no constructor declared, TrayType,
 * TextInstruction and ServicePeriods all start null.
 */
using MIVITIX.LIS.HL7.Models.Types;
using MIVITIX.LIS.HL7.Attributes;
using System.Collections.Generic;

using MIVITIX.LIS.HL7.Models;

namespace MIVITIX.LIS.HL7.Models.Segments
{
	public class ODT:Segment
	{
		#region Tray Type
		[HL7Property]
		public CodedElement TrayType
		{
			get;
			set;
		}
		#endregion

		#region Text Instruction
		[HL7Property]
		public StringData TextInstruction
		{
			get;
			set;
		}
		#endregion

		#region Service Period - Multi
		/// <summary>
		/// This uses the same GetServicePeriod member name as the ODS segment's service periods.
		/// </summary>
		[HL7Property(MemberName = "GetServicePeriod")]
		public IList<CodedElement> ServicePeriods
		{
			get;
			set;
		}
		#endregion
	}
}
