/*
 * Holds one HL7 v2.3 observation result, mixing NHapi datatypes such as CE, XCN, NM and Varies
 * with local enums and plain .NET values. The constructor sets only the value type, identifier,
 * sub-ID and result status; every other property keeps its default until it is assigned. IsValid
 * inspects only numeric results. An NM result needs an ObservationValue whose Data is an NM whose
 * text parses as a decimal, and every other value type passes unchecked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Extensions;
using NHapi.Model.V23.Segment;
using NHapi.Model.V23.Datatype;
using NHapi.Model.V23.Group;
using NHapi.Model.V23.Message;
using NHapi.Base.Parser;
using NHapi.Base.Model;

namespace MIVITIX.LIS.HL7.PracticeFusion
{
    public class Result
    {
        /// <summary>
        /// The four required values are stored exactly as given, with no checks, so callers decide
        /// what may be null.
        /// </summary>
        public Result(
            MIVITIX.LIS.HL7.PracticeFusion.ValueType valueType,
            NHapi.Model.V23.Datatype.CE observationIdentifier,
            string observationSubID,
            MIVITIX.LIS.HL7.PracticeFusion.ObservationResultStatus observationResultStatus)
        {
            this.ValueType = valueType;
            this.ObservationIdentifier = observationIdentifier;
            this.ObservationSubID = observationSubID;
            this.ObservationResultStatus = observationResultStatus;            
        }

        public string FillerOrderNumber { get; set; }
        public string PlacerOrderNumber { get; set; }
        
        public MIVITIX.LIS.HL7.PracticeFusion.ValueType ValueType { get; set; }
        public NHapi.Model.V23.Datatype.CE ObservationIdentifier { get; set; }
        public string ObservationSubID { get; set; }
        /// <summary>
        /// Varies wraps a datatype chosen at runtime, and IsValid expects its Data to be an NM when
        /// ValueType is NM.
        /// </summary>
        public NHapi.Base.Model.Varies ObservationValue { get; set; }
        public NHapi.Model.V23.Datatype.CE Units { get; set; }
        public string UnitReferenceRange { get; set; }
        public MIVITIX.LIS.HL7.PracticeFusion.AbnormalFlags? AbnormalFlags { get; set; }
        public NHapi.Model.V23.Datatype.NM Probability { get; set; }
        public MIVITIX.LIS.HL7.PracticeFusion.NatureOfAbnormalTest? NatureOfAbnormalTest { get; set; }
        public MIVITIX.LIS.HL7.PracticeFusion.ObservationResultStatus ObservationResultStatus { get; set; }
        public DateTime? EffectiveDateOfLastNormalObservation { get; set; }
        public DateTime? ObservationDateTime { get; set; }
        public NHapi.Model.V23.Datatype.CE ProducerID { get; set; }
        public NHapi.Model.V23.Datatype.XCN ResponsibleObserver { get; set; }
        public NHapi.Model.V23.Datatype.CE ObservationMethod { get; set; }
        public byte[] EncodedData { get; set; }
        public string TypeOfDocument { get; set; }
        /// <summary>
        /// Starts out null because the constructor does not create the list, so callers must assign
        /// it before adding comments.
        /// </summary>
        public List<string> CommentAboutObservation { get; set; }

        /// <summary>
        /// Returns true at once for any value type other than NM, so for example a text result with
        /// no ObservationValue at all still counts as valid.
        /// </summary>
        public bool IsValid()
        {
            if (this.ValueType == MIVITIX.LIS.HL7.PracticeFusion.ValueType.NM)
            {
                if (this.ObservationValue == null || this.ObservationValue.Data == null)
                    return false;
                else
                {
                    // The as cast gives null instead of throwing when Data holds another datatype,
                    // such as ST, so a numeric result carrying text data is rejected rather than
                    // crashing.
                    NM data = this.ObservationValue.Data as NM;
                    if (data == null)
                        return false;
                    else
                    {
                        decimal test;
                        // The value must parse as a decimal under the invariant culture, so "12.5"
                        // passes and "abc" or an empty value fails. The parsed number is
                        // discarded.
                        return decimal.TryParse(data.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out test);
                    }
                }
            }
            else
                return true;

        }
    }
}
