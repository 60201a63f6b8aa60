/*
 * Models an HL7 OBX (observation result) segment in the same way as the other segments:
 * auto-properties tagged with HL7Property, some with a MemberName or a date Format. The
 * constructor creates ObservationId, Units, AbnormalFlags, ObservationValues, ReferencesRange,
 * ObservationSubId and ProducerSID. ObservationMethods and the remaining fields start null.
 * Enum-typed fields are nullable, so an unset value stays null instead of taking the enum's
 * default.
 */
using MIVITIX.LIS.HL7.Models.Types;
using MIVITIX.LIS.HL7.Attributes;
using System.Collections.Generic;
using MIVITIX.LIS.HL7.Models.Enums;
using System;

using MIVITIX.LIS.HL7.Models;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class OBX:Segment
    {
		public OBX()
		{
			ObservationId = new CodedElement();

			Units = new CodedElement();

			AbnormalFlags = new List<CodeIdentifier>();

			// Items are Varies, so each value's concrete type is left open. In the HL7 standard,
			// the value type field names the kind of data they carry.
			ObservationValues = new List<Varies>();

			ReferencesRange = new StringData();

			ObservationSubId = new StringData();

			ProducerSID = new CodedElement();
		}

		#region Set ID - OBX
		[HL7Property(MemberName = "SetIDOBX")]
		public int? Index
		{
			get;
			set;
		}
		#endregion

		#region Value Type
		/// <summary>
		/// This is qualified as Enums.ValueType so that it does not bind to System.ValueType, which
		/// the using System directive also brings into scope.
		/// </summary>
		[HL7Property]
		public Enums.ValueType? ValueType
		{
			get;
			set;
		}
		#endregion

		#region Reference Range
		[HL7Property]
		public StringData ReferencesRange
		{
			get;
			set;
		}
		#endregion

		#region Nature of Abnormal Test
		[HL7Property]
		public AbnormalFlag? NatureOfAbnormalTest
		{
			get;
			set;
		}
		#endregion

		#region Observ Result Status
		[HL7Property(MemberName = "ObservResultStatus")]
		public ObservationResultStatus? ObservationResultStatus
		{
			get;
			set;
		}
		#endregion

		#region User Defined Access Checks
		[HL7Property]
		public String UserDefinedAccessChecks
		{
			get;
			set;
		}
		#endregion

		#region Observation Identifier
		[HL7Property(MemberName = "ObservationIdentifier")]
		public CodedElement ObservationId
		{
			get;
			set;
		}
		#endregion

		#region Observation Sub-ID
		[HL7Property(MemberName = "ObservationSubID")]
		public StringData ObservationSubId
		{
			get;
			set;
		}
		#endregion

		#region Units
		[HL7Property]
		public CodedElement Units
		{
			get;
			set;
		}
		#endregion

		#region Date Last Observation Normal Values
		[HL7Property(MemberName = "DateLastObsNormalValues",
			Format = "yyyyMMddTHHmmsszzz")]
		public DateTime? DateLastObservationNormalValues
		{
			get;
			set;
		}
		#endregion
		#region Date/Time of the Observation
		[HL7Property(Format = "yyyyMMddTHHmmsszzz")]
		public DateTime? DateTimeOfTheObservation
		{
			get;
			set;
		}
		#endregion

		#region Observation Method - Multi
		/// <summary>
		/// This list is not created in the constructor, so it is null until a caller assigns it.
		/// </summary>
		[HL7Property(MemberName = "GetObservationMethod")]
		public IList<CodedElement> ObservationMethods
		{
			get;
			set;
		}
		#endregion

		#region Observation Value - Multi
		[HL7Property(MemberName = "GetObservationValue")]
		public IList<Varies> ObservationValues
		{
			get;
			set;
		}
		#endregion

		#region Abnormal Flags - Multi
		[HL7Property(MemberName = "GetAbnormalFlags")]
		public IList<CodeIdentifier> AbnormalFlags
		{
			get;
			set;
		}
		#endregion

		#region Producer's ID
		[HL7Property]
		public CodedElement ProducerSID
		{
			get;
			set;
		}
		#endregion
	}
}
