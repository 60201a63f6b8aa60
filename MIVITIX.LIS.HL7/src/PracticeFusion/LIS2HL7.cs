/*
 * Converts lab-system entities (patients, orders, ordered tests, physicians, locations) into NHapi
 * HL7 v2.3 datatypes and enum codes for building an ORU^R01 result message. Each builder creates
 * its datatype against a fresh ORU_R01 as the owning message and copies entity fields into its
 * components. Most free text passes through ReplaceInvalidCharacters so HL7 delimiter characters
 * cannot split a field. Observation values become NM, SN, ST or ED data depending on test type,
 * result type and whether a comparator symbol exists. Status and flag helpers map internal order
 * and test states to HL7 result statuses and abnormal flags, and return null where no mapping
 * applies.
 */
using System;
using System.Linq;
using NHapi.Base.Model;
using NHapi.Model.V23.Datatype;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using XAD = NHapi.Model.V23.Datatype.XAD;
using IType = NHapi.Base.Model.IType;
using NHapi.Model.V23.Message;
using CE = NHapi.Model.V23.Datatype.CE;
using ED = NHapi.Model.V23.Datatype.ED;
using SN = NHapi.Model.V23.Datatype.SN;

namespace MIVITIX.LIS.HL7.PracticeFusion
{
    public static class LIS2HL7
    {
        public static XPN GetPatientName(this Patient patient)
        {
            // The XPN is tied to a throwaway ORU_R01 only as its message context; the names are
            // copied unsanitized, and a null patient throws on the first field access.
            var patientName = new XPN(new ORU_R01());
            patientName.FamilyName.Value = patient.LastName;
            patientName.GivenName.Value = patient.FirstName;
            return patientName;
        }

        public static Gender GetPatientGender(this string textualGender)
        {
            // Null or empty input must be handled before ToUpper, which would throw on null.
            if (string.IsNullOrEmpty(textualGender))
            {
                return Gender.U; // unknown
            }

            // Upper-casing lets "m" and "f" match, but only exact single letters are recognised,
            // so "Male" or "female" fall through to U.
            textualGender = textualGender.ToUpper();
            if (textualGender == "M")
            {
                return Gender.M;
            }
            if (textualGender == "F")
            {
                return Gender.F;
            }
            return Gender.U;
        }

        internal static XAD GetPatientAddress(this Order order)
        {
            var patientAddress = new XAD(new ORU_R01());
            patientAddress.Country.Value = order.PatientCountryName();
            patientAddress.StateOrProvince.Value = order.PatientStateName();
            patientAddress.City.Value = order.PatientCityName();
            // The zip is set only when it is at most 10 characters long; "12345-6789" is exactly
            // 10 and is kept, while anything longer leaves the component empty.
            if (order.PatientZipCodeNumber().Length <= 10)
            {
                patientAddress.ZipOrPostalCode.Value = order.PatientZipCodeNumber();
            }
            // Newlines are removed so a multi-line street address stays in one component, and a
            // null address becomes an empty string.
            patientAddress.StreetAddress.Value = 
                (order.PatientAddress != null) 
                ? order.PatientAddress.Replace(Environment.NewLine, "")
                : "";
            
            return patientAddress;
        }

        public static string FormatPatientPhone(this string patientPhone)
        {
            // Only exactly ten characters are split; "2125550123" becomes "212-555-0123". Any
            // other length returns null, and the characters are not checked to be digits.
            if (string.IsNullOrEmpty(patientPhone) || patientPhone.Length != 10)
            {
                return null;
            }
            var areaCode = patientPhone.Substring(0, 3);
            var exchangeCode = patientPhone.Substring(3, 3);
            var phone = patientPhone.Substring(6);

            return string.Format("{0}-{1}-{2}", areaCode, exchangeCode, phone);
        }

        public static ResultStatus GetOrderResultStatus(this Order order)
        {
            // Completed and PreliminaryCompleted share A, while Deleted and any status without a
            // case fall to X.
            switch (order.Status)
            {
                case OrderStatus.Received:
                    return ResultStatus.S;
                case OrderStatus.Arrived:
                    return ResultStatus.R; // Results not yet final
                case OrderStatus.Completed:
                case OrderStatus.PreliminaryCompleted:
                    return ResultStatus.A; // Some, but not all, results available
                case OrderStatus.Validated:
                    return ResultStatus.F; // Final results; results stored and verified.
                case OrderStatus.Deleted:
                default:
                    return ResultStatus.X;
            }
        }

        /// <summary>
        /// This per-test overload only refines the status for micro tests; every non-micro test,
        /// and a micro test with no matching ordered entry (matched by TestId), reports F.
        /// </summary>
        public static ResultStatus GetOrderResultStatus(this Order order, Test test)
        {
            if (test.Type != TestType.Micro)
            {
                return ResultStatus.F;
            }
            var orderedMicro = order.Tests.FirstOrDefault(t => t.TestId == test.Id);
            if (orderedMicro == null)
            {
                return ResultStatus.F;
            }
            if (orderedMicro.Status == TestStatus.Validated)
            {
                return ResultStatus.F;
            }
            if (orderedMicro.Status == TestStatus.PreliminaryCompleted)
            {
                return ResultStatus.P; // preliminary report.
            }
            if (orderedMicro.Status == TestStatus.New)
            {
                return ResultStatus.S;
            }
            // For a completed micro test Released outranks PreliminaryReleased. Completed and not
            // released gives R unless PreliminaryReleased is set, which gives P. Statuses without
            // a case, such as Deleted, end as F.
            if (orderedMicro.Status == TestStatus.Completed)
            {
                if (orderedMicro.Released)
                {
                    return ResultStatus.F; // Final results; results stored and verified.
                }
                if (!orderedMicro.PreliminaryReleased)
                {
                    return ResultStatus.R; // Results have yet to be verified.
                }
                return ResultStatus.P; // preliminary report.
            }
            return ResultStatus.F; // Final results; results stored and verified.
        }

        public static XCN GetAttendingProvider(this Physician orderingPhysician)
        {
            // A null physician yields null so the caller can leave the provider field empty; the
            // NPI fills the ID number component.
            if (orderingPhysician == null)
            {
                return null;
            }

            var attendingProvider = new XCN(new ORU_R01());
            attendingProvider.GivenName.Value = orderingPhysician.FirstName;
            attendingProvider.MiddleInitialOrName.Value = orderingPhysician.MiddleName;
            attendingProvider.FamilyName.Value = orderingPhysician.LastName;
            attendingProvider.IDNumber.Value = orderingPhysician.NPI;
            return attendingProvider;
        }

        public static CE GetUniversalServiceId(this Test panel)
        {
            // The panel code and name are copied as is, without ReplaceInvalidCharacters.
            var universalServiceId = new CE(new ORU_R01());
            universalServiceId.Identifier.Value = panel.Code;
            universalServiceId.Text.Value = panel.Name;
            return universalServiceId;
        }

        public static ValueType GetResultValueType(this M2MOrderTest test)
        {
            // For numeric-like result types the choice between SN and NM depends only on whether
            // GetSymbol returns non-empty text. Alpha and Organism give ST, Image gives ED, and
            // unlisted types give ST.
            switch (test.Test.ResultType)
            {
                case ResultType.None:
                case ResultType.Numeric:
                case ResultType.Microbiology:
                case ResultType.Titer:
                case ResultType.Calculated:
                case ResultType.DetectableNotDetectable: // HL7 valuetype for NA is TN but the NHAPI class exists only for ORD_R01, not for ORU_R01
                    if (!string.IsNullOrEmpty(test.GetSymbol()))
                    {
                        return ValueType.SN;
                    }
                    return ValueType.NM;
                case ResultType.Alpha:
                case ResultType.Organism:
                    return ValueType.ST;
                case ResultType.Image:
                    return ValueType.ED;
                default:
                    return ValueType.ST;
            }
        }

        public static CE GetObservationIdentifier(this Test test)
        {
            var observationIdentifier = new CE(new ORU_R01());
            // Code and name are sanitized so delimiter characters in either cannot break the CE
            // components.
            observationIdentifier.Identifier.Value = test.Code.ReplaceInvalidCharacters();
            observationIdentifier.Text.Value = test.Name.ReplaceInvalidCharacters();
            return observationIdentifier;
        }

        public static Varies GetObservationValue(this M2MOrderTest orderedTest)
        {
            var observationValue = new Varies(new ORU_R01());
            IType data;
            // Qualitative tests always go through GetDataForQualitative, whatever their result
            // type.
            if (orderedTest.Test.Type == TestType.Qualitative)
            {
                data = GetDataForQualitative(orderedTest);
            }
            else
            {
                // Numeric-like types and Image also use GetDataForQualitative, which yields NM or
                // SN. Every other result type sends the valid run's raw result text as ST.
                switch (orderedTest.Test.ResultType)
                {
                    case ResultType.None:
                    case ResultType.Numeric:
                    case ResultType.Microbiology:
                    case ResultType.Titer:
                    case ResultType.Calculated:
                    case ResultType.Image:
                    case ResultType.DetectableNotDetectable: // HL7 valuetype for NA is TN but the NHAPI class exists only for ORD_R01, not for ORU_R01
                        data = GetDataForQualitative(orderedTest);
                        break;
                    default:
                        data = new ST(new ORU_R01())
                                   {
                                       Value = orderedTest.ValidRun.Result.ReplaceInvalidCharacters()
                                   };
                        break;
                }
            }
            observationValue.Data = data;
            return observationValue;
        }

        /// <summary>
        /// Returns null for a null test or a null rounded result, which leaves the Varies data
        /// null.
        /// </summary>
        private static IType GetDataForQualitative(M2MOrderTest m2MOrderTest)
        {
            if (m2MOrderTest == null)
            {
                return null;
            }
            var resultRoundedValue = m2MOrderTest.GetResultRounded();
            if (resultRoundedValue == null)
            {
                return null;
            }
            // Comparator characters are stripped from the number and the symbol is carried
            // separately. For example, a rounded "<0.5" with a symbol gives SN with Num1 "0.5" and
            // that symbol as Comparator. Without a symbol the stripped text becomes NM.
            var untaggedAndRounded = resultRoundedValue.Replace(">", "").Replace("<", "").Replace("=", "").ReplaceInvalidCharacters();
            if (!string.IsNullOrEmpty(m2MOrderTest.GetSymbol()))
            {
                return new SN(new ORU_R01())
                {
                    Num1 = { Value = untaggedAndRounded },
                    Comparator = { Value = m2MOrderTest.GetSymbol() }
                };
            }
            return new NM(new ORU_R01()) { Value = untaggedAndRounded };
        }

        /// <summary>
        /// Wraps a micro report in ED with fixed type-of-data and encoding codes; the report text
        /// is placed unsanitized.
        /// </summary>
        public static Varies GetObservationValue(string microReport)
        {
            var observationValue = new Varies(new ORU_R01());
            var rtfText = new ED(new ORU_R01())
                              {
                                  TypeOfData = { Value = "RP" },
                                  Encoding = { Value = "A" },
                                  Data = {Value = microReport}
                              };
            observationValue.Data = rtfText;

            return observationValue;
        }

        /// <summary>
        /// This parameterless overload returns a fixed ST text for results that cannot be built
        /// into proper segments.
        /// </summary>
        public static Varies GetObservationValue()
        {
            var observationValue = new Varies(new ORU_R01());
            ST data = new ST(new ORU_R01()) { Value = "Invalid Result Segments." };
            observationValue.Data = data;
            return observationValue;
        }

        public static CE GetResultUnit(this M2MOrderTest orderedTest)
        {
            var resultUnit = orderedTest.MeasuringUnit;
            // Empty text and the exact, case-sensitive placeholders "N/A" and "N/d" count as
            // having no unit, so null is returned and the unit component can be omitted.
            if (string.IsNullOrEmpty(resultUnit) || resultUnit.Equals("N/A") || resultUnit.Equals("N/d"))
            {
                return null;
            }
            var value = new CE(new ORU_R01())
                            {
                                Text = { Value = resultUnit.ReplaceInvalidCharacters() }
                            };
            return value;
        }

        public static string GetResultUnitReferenceRange(string range)
        {
            // The same placeholders yield an empty string here rather than null; a null range is
            // also caught.
            if (range == "N/A" || range == null || range == "N/d")
            {
                return string.Empty;
            }
            range = range.ReplaceInvalidCharacters();
            // The longer prefixes that include the child category are checked before the shorter
            // ones so that they take effect.
            if (range.StartsWith("Female,Male,Child"))
            {
                // 17 is the length of "Female,Male,Child", so "Female,Male,Child0-10" becomes "F:
                // 0-10, M: 0-10, C: 0-10".
                return string.Format("F: {0}, M: {0}, C: {0}", range.Remove(0, 17));
            }
            if (range.StartsWith("Male,Female,Child"))
            {
                return string.Format("M: {0}, F: {0}, C: {0}", range.Remove(0, 17));
            }
            if (range.StartsWith("Male,Female"))
            {
                // Strips the 11 leading characters, so "Male,Female1-5" becomes
                // "M: 1-5, F: 1-5". The same range text is repeated for each sex.
                return string.Format("M: {0}, F: {0}", range.Remove(0, 11));
            }
            if (range.StartsWith("Female,Male"))
            {
                // 11 is the length of "Female,Male", mirroring the branch above with the order of
                // the sexes swapped.
                return string.Format("F: {0}, M: {0}", range.Remove(0, 11));
            }
            // A range with none of these prefixes is returned sanitized but otherwise unchanged.
            return range;
        }

        public static string ReplaceInvalidCharacters(this string value)
        {
            // Field (|), component (^), repetition (~) and subcomponent (&) delimiters become
            // spaces, and escape backslashes are dropped. Only the platform's Environment.NewLine
            // sequence is removed, so on Windows a lone "\n" survives. A null value throws.
            return value.Replace(Environment.NewLine, "")
                .Replace('^', ' ')
                .Replace('~', ' ')
                .Replace(@"\", "")
                .Replace('&', ' ')
                .Replace('|', ' ');
        }

        public static Nullable<AbnormalFlags> GetFlag(M2MOrderTest orderedTest)
        {
            // A missing flag returns null before any enum parsing is attempted.
            if (string.IsNullOrEmpty(orderedTest.GetFlag()))
            {
                return null;
            }
            switch (orderedTest.Test.ResultType)
            {
                case ResultType.None:
                case ResultType.Numeric:
                case ResultType.Microbiology:
                case ResultType.Titer:
                case ResultType.Calculated:
                case ResultType.DetectableNotDetectable: // HL7 valuetype for NA is TN but the NHAPI class exists only for ORD_R01, not for ORU_R01
                    // The flag text is parsed with EnumHelper into the numeric flag enum. Only the
                    // two panic limits, low, normal and high map to HL7 flags; NA and unlisted
                    // values give null.
                    var numericResultFlag = EnumHelper.StringToValue<ResultFlagNumeric>(orderedTest.GetFlag());
                    switch (numericResultFlag)
                    {
                        case ResultFlagNumeric.LowPanicLimit:
                            return AbnormalFlags.PanicLow;
                        case ResultFlagNumeric.LowerThanRefValue:
                            return AbnormalFlags.L;
                        case ResultFlagNumeric.NormalBetween:
                            return AbnormalFlags.N; // Normal(applies to non - numeric results)
                        case ResultFlagNumeric.HigherThanRefValue:
                            return AbnormalFlags.H;
                        case ResultFlagNumeric.HighPanicLimit:
                            return AbnormalFlags.PanicHigh;
                        case ResultFlagNumeric.NA:
                        default:
                            return null;
                    }
                case ResultType.Alpha:
                case ResultType.Organism:
                    // For text results only Normal and Abnormal map to flags; pending, query,
                    // error, rejected and critical all yield null.
                    var alphaResultFlag = EnumHelper.StringToValue<ResultFlagAlpha>(orderedTest.GetFlag());
                    switch (alphaResultFlag)
                    {
                        case ResultFlagAlpha.Normal:
                            return AbnormalFlags.N;
                        case ResultFlagAlpha.Abnormal:
                            return AbnormalFlags.A;
                        case ResultFlagAlpha.Pending:
                        case ResultFlagAlpha.Query:
                        case ResultFlagAlpha.Error:
                        case ResultFlagAlpha.Rejected:
                        case ResultFlagAlpha.Critical:
                        default:
                            return null;
                    }
                case ResultType.Image:
                    EnumHelper.StringToValue<ResultFlagMicro>(orderedTest.GetFlag());
                    break;
            }
            // Image results and result types without a case reach this point and get no flag.
            return null;
        }

        public static ObservationResultStatus GetObservationResultStatus(this TestStatus testStatus)
        {
            // Each test status maps to one observation result status; Deleted and any status
            // without a case give X.
            switch (testStatus)
            {
                case TestStatus.New: 
                    return ObservationResultStatus.I; // Specimen in lab; results pending
                case TestStatus.Completed:
                    return ObservationResultStatus.R; // Results entered -- not verified
                case TestStatus.PreliminaryCompleted:
                    return ObservationResultStatus.P; // Preliminary results
                case TestStatus.Validated:
                    return ObservationResultStatus.F; // Final results; results stored and verified.
                case TestStatus.Deleted:
                default:
                    return ObservationResultStatus.X; // Results cannot be obtained
            }
        }

        public static CE GetLabSiteInformation(this Location location)
        {
            // A null location yields null so the lab site field can be left empty.
            if (location == null)
            {
                return null;
            }
            // The CE components are reused to carry the address (newlines turned into spaces, then
            // sanitized), city, state and zip, as the inline comments label them.
            var labSiteInformation = new CE(new ORU_R01());
            // Identifier
            labSiteInformation.Identifier.Value = location.Code;
            // Text
            labSiteInformation.Text.Value = location.Name;
            // Name of Coding System
            labSiteInformation.NameOfCodingSystem.Value = location.Address.Replace(Environment.NewLine, " ").ReplaceInvalidCharacters(); // Address
            // Alternate Identifier
            labSiteInformation.AlternateIdentifier.Value = location.GetCityName(); // City
            // Alternate Text
            labSiteInformation.AlternateText.Value = location.GetStateName(); // State
            // Name of Alternate Coding System
            labSiteInformation.NameOfAlternateCodingSystem.Value = location.GetZipCodeNumber(); // Zip Code
            // Extra components
            var labDirectorPhysicians = location.LabDirectorPhysicians;
            // The first lab director's full name is taken, or null when the collection is null or
            // empty.
            var physicianName = new ST(new ORU_R01()) { Value = labDirectorPhysicians == null ? null : labDirectorPhysicians.Select(p => p.FullName()).FirstOrDefault() };
            // The extra components hold the director name at index 0 and the location phone, as
            // TN, at index 1.
            labSiteInformation.ExtraComponents.getComponent(0).Data = physicianName;
            var phone = new TN(new ORU_R01()) { Value = location.Phone };
            labSiteInformation.ExtraComponents.getComponent(1).Data = phone;
            return labSiteInformation;
        }
    }
}
