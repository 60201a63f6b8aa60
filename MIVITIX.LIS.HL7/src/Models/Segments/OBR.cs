/*
 * Models an HL7 OBR (observation request) segment as a Segment subclass made only of
 * auto-properties, each tagged with HL7Property, which can carry a MemberName that differs from
 * the property name and a Format for date fields. The constructor creates empty instances for
 * FillerOrderNumber, UniversalServiceId, ResultStatus, SpecimenSource, OrderingProviders,
 * PlacerOrderNumber, ParentResult and Parent. Every other reference-typed or list property starts
 * null. The numeric and date fields are nullable, so an absent value stays null rather than 0 or
 * DateTime.MinValue.
 */
using MIVITIX.LIS.HL7.Models.Types;
using MIVITIX.LIS.HL7.Attributes;
using System.Collections.Generic;
using System;

using MIVITIX.LIS.HL7.Models;

namespace MIVITIX.LIS.HL7.Models.Segments
{
	public class OBR:Segment
	{
		public OBR()
		{
			FillerOrderNumber = new EI();

			UniversalServiceId = new CodedElement();

			ResultStatus = new CodeIdentifier();

			SpecimenSource = new CM_SPS();


			// OrderingProviders is the only list created here. CallbackPhoneNumbers,
			// CollectorsIdentifiers, ResultCopies and ReasonsForStudy stay null until assigned, so
			// code that adds items to them has to create the list first.
			OrderingProviders = new List<ExtendedPersonName>();

			PlacerOrderNumber = new EI();

			ParentResult = new CM_PRL();

			Parent = new CM_EIP();


		}

		#region Set ID
		/// <summary>
		/// The attribute pairs this property with the name SetIDObservationRequest, not Index.
		/// Because the type is nullable, a missing set ID reads as null and is not confused with 0.
		/// </summary>
		[HL7Property(MemberName = "SetIDObservationRequest")]
		public int? Index
		{
			get;
			set;
		}
		#endregion

		#region Priority
		[HL7Property]
		public CodeIdentifier Priority
		{
			get;
			set;
		}
		#endregion

		#region Result Status
		[HL7Property]
		public CodeIdentifier ResultStatus
		{
			get;
			set;
		}
		#endregion

		#region Filler Order Number
		[HL7Property]
		public EI FillerOrderNumber
		{
			get;
			set;
		}
		#endregion

		#region Universal Service Identifier
		[HL7Property(MemberName = "UniversalServiceIdentifier")]
		public CodedElement UniversalServiceId
		{
			get;
			set;
		}
		#endregion

		#region Danger Code
		[HL7Property]
		public CodedElement DangerCode
		{
			get;
			set;
		}
		#endregion

		#region Parent Result
		[HL7Property]
		public CM_PRL ParentResult
		{
			get;
			set;
		}
		#endregion

		#region Parent Number
		[HL7Property(MemberName = "ParentNumber")]
		public CM_EIP Parent
		{
			get;
			set;
		}
		#endregion

		#region Collection Volume
		[HL7Property]
		public CompositeQuantity CollectionVolume
		{
			get;
			set;
		}
		#endregion

		#region Requested Date/Time
		/// <summary>
		/// Read as a .NET custom format, zzz writes the signed hours:minutes offset. T is not a
		/// specifier, so it is copied as a literal between the date and time parts. The same
		/// pattern is repeated on every date field here.
		/// </summary>
		[HL7Property(Format = "yyyyMMddTHHmmsszzz")]
		public DateTime? RequestedDateTime
		{
			get;
			set;
		}
		#endregion

		#region Observation Date/Time
		[HL7Property(Format = "yyyyMMddTHHmmsszzz")]
		public DateTime? ObservationDateTime
		{
			get;
			set;
		}
		#endregion

		#region Observation End Date/Time
		[HL7Property(Format = "yyyyMMddTHHmmsszzz")]
		public DateTime? ObservationEndDateTime
		{
			get;
			set;
		}
		#endregion

		#region Specimen Received Date/Time
		[HL7Property(Format = "yyyyMMddTHHmmsszzz")]
		public DateTime? SpecimenReceivedDateTime
		{
			get;
			set;
		}
		#endregion

		#region Specimen Source
		[HL7Property]
		public CM_SPS SpecimenSource
		{
			get;
			set;
		}
		#endregion

		#region Quantity/Timing
		[HL7Property]
		public TimingQuantity QuantityTiming
		{
			get;
			set;
		}
		#endregion

		#region Principal Result Interpreter
		[HL7Property]
		public CM_NDL PrincipalResultInterpreter
		{
			get;
			set;
		}
		#endregion

		#region Callback Phone Number - Multi
		/// <summary>
		/// Repeating fields such as this one name a Get-prefixed member in the attribute, while
		/// single fields keep their own name or a plain rename.
		/// </summary>
		[HL7Property(MemberName = "GetOrderCallbackPhoneNumber")]
		public IList<TelephoneNumber2> CallbackPhoneNumbers
		{
			get;
			set;
		}
		#endregion

		#region Diagnostic Serv Sect ID
		[HL7Property(MemberName = "DiagnosticServiceSectionID")]
		public String DiagnosticServiceSectionId
		{
			get;
			set;
		}
		#endregion

		#region Results Rpt/Status Chng - Date/Time
		/// <summary>
		/// This is the only attribute here that sets both a MemberName and a Format, because the
		/// property name is spelled out in full while the paired name is abbreviated.
		/// </summary>
		[HL7Property(MemberName = "ResultsRptStatusChngDateTime",
			Format = "yyyyMMddTHHmmsszzz")]
		public DateTime? ResultsReportedStatusChangeDateTime
		{
			get;
			set;
		}
		#endregion

		#region Placer Order Number
		[HL7Property(MemberName = "PlacerOrderNumber")]
		public EI PlacerOrderNumber
		{
			get;
			set;
		}
		#endregion

		#region Collector's Identifier - Multi
		[HL7Property(MemberName = "GetCollectorIdentifier")]
		public IList<ExtendedPersonName> CollectorsIdentifiers
		{
			get;
			set;
		}
		#endregion

		#region Ordering Provider - Multi
		[HL7Property(MemberName = "GetOrderingProvider")]
		public IList<ExtendedPersonName> OrderingProviders
		{
			get;
			set;
		}
		#endregion

		#region Result Copies To - Multi
		[HL7Property(MemberName = "GetResultCopiesTo")]
		public IList<ExtendedPersonName> ResultCopies
		{
			get;
			set;
		}
		#endregion

		#region Reason For Study - Multi
		[HL7Property(MemberName = "GetReasonForStudy")]
		public IList<CodedElement> ReasonsForStudy
		{
			get;
			set;
		}
		#endregion
	}
}
