/*
 * Holds a reflex rule in the form used for matching results. The alpha, microbiology alpha and
 * toxicology range entries are full clinical range DTOs, and the test type and result type are
 * attached. CompareTo ranks two rules by how many criteria each has set, so a list of rules can be
 * sorted by specificity. The count always looks at medications and clients, then at the fields
 * made relevant by this instance's test type and result type.
 */
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.ReflexRules
{
    [EntityNameAttribute(Many = "Reflex Rules", One = "Reflex Rule")]
    public class ReflexRuleMatchDTO : LISDTO, IComparable
    {
        public IList<ClinicalRangeAlphaDTO> AlphaMatches { get; set; }

        public bool Cascade { get; set; }

        public IList<int> Clients { get; set; }

        public string Code { get; set; }

        public int? EndAfter { get; set; }

        public int? Flag { get; set; }

        public double? MatchValue { get; set; }

        public IList<int> Medications { get; set; }

        public IList<ClinicalRangeAlphaMicroDTO> MicrobiologyAlphaMatches { get; set; }

        public IList<ReflexMicrobiologyMatchDTO> MicrobiologyMatches { get; set; }

        public string Name { get; set; }

        public ResultType ResultType { get; set; }

        public int TestId { get; set; }

        public IList<int> Tests { get; set; }

        public TestType TestType { get; set; }

        public IList<ClinicalRangeSpecificCutOffDTO> ToxicologyClinicalRanges { get; set; }

        public ReflexRuleType Type { get; set; }

        /// <summary>
        /// Returns a negative, zero or positive value when this rule has fewer, as many or more set
        /// criteria than obj. Each count runs from 0 to 4. Sorting ascending with this comparison
        /// puts the least specific rules first.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as ReflexRuleMatchDTO;

            // A null obj, or an object of any other type, fails the cast and raises
            // InvalidOperationException rather than sorting to one end.
            if (other == null)
            {
                throw new InvalidOperationException();
            }

            // otherCoincidences counts the criteria set on obj, and current counts those set on
            // this instance. Each criterion adds at most one, however many entries its list holds.
            int otherCoincidences = 0;
            int current = 0;

            // Medications and Clients count for every test type. Any() throws on a null list, so
            // these collections and the ones checked below must be assigned before comparing.
            if (other.Medications.Any())
            {
                otherCoincidences++;
            }

            if (Medications.Any())
            {
                current++;
            }

            if (other.Clients.Any())
            {
                otherCoincidences++;
            }

            if (Clients.Any())
            {
                current++;
            }

            // The branch is picked by this instance's TestType and ResultType alone, and obj's
            // fields are read under that same branch even when obj has other types. Combinations
            // not listed, such as Standard with Culture, add nothing beyond medications and
            // clients.
            switch (TestType)
            {
                case TestType.Standard:
                case TestType.Organic:
                    switch (ResultType)
                    {
                        // These result types count MatchValue and Flag when they are non-null. For
                        // example, this rule has medications, a MatchValue and a Flag (3) and obj
                        // has clients only (1), so CompareTo returns a positive value.
                        case ResultType.Date:
                        case ResultType.Interval:
                        case ResultType.Time:
                        case ResultType.Boolean:
                        case ResultType.Code:
                        case ResultType.Numeric:
                        case ResultType.Specific:
                            if (other.MatchValue != null)
                            {
                                otherCoincidences++;
                            }
                            if (MatchValue != null)
                            {
                                current++;
                            }
                            if (other.Flag != null)
                            {
                                otherCoincidences++;
                            }
                            if (Flag != null)
                            {
                                current++;
                            }

                            break;
                        // Alpha results count a non-empty AlphaMatches list and a set Flag.
                        // MatchValue is not looked at here.
                        case ResultType.Alpha:
                            if (other.AlphaMatches.Any())
                            {
                                otherCoincidences++;
                            }
                            if (AlphaMatches.Any())
                            {
                                current++;
                            }
                            if (other.Flag != null)
                            {
                                otherCoincidences++;
                            }
                            if (Flag != null)
                            {
                                current++;
                            }

                            break;
                    }

                    break;

                case TestType.Microbiology:
                    switch (ResultType)
                    {
                        // Culture results count only whether microbiology matches exist. Flag is
                        // not checked in this case.
                        case ResultType.Culture:
                            if (other.MicrobiologyMatches.Any())
                            {
                                otherCoincidences++;
                            }
                            if (MicrobiologyMatches.Any())
                            {
                                current++;
                            }

                            break;
                        // Susceptibility results count microbiology alpha matches and Flag.
                        case ResultType.Susceptibility:
                            if (other.MicrobiologyAlphaMatches.Any())
                            {
                                otherCoincidences++;
                            }
                            if (MicrobiologyAlphaMatches.Any())
                            {
                                current++;
                            }
                            if (other.Flag != null)
                            {
                                otherCoincidences++;
                            }
                            if (Flag != null)
                            {
                                current++;
                            }

                            break;
                    }

                    break;

                case TestType.SubPanel:
                case TestType.Methodology:

                    switch (ResultType)
                    {
                        case ResultType.Alpha:
                            if (other.AlphaMatches.Any())
                            {
                                otherCoincidences++;
                            }
                            if (AlphaMatches.Any())
                            {
                                current++;
                            }
                            if (other.Flag != null)
                            {
                                otherCoincidences++;
                            }
                            if (Flag != null)
                            {
                                current++;
                            }

                            break;
                        // For sub-panels and methodologies, Specific results count toxicology
                        // clinical ranges and Flag instead of MatchValue.
                        case ResultType.Specific:
                            if (other.ToxicologyClinicalRanges.Any())
                            {
                                otherCoincidences++;
                            }
                            if (ToxicologyClinicalRanges.Any())
                            {
                                current++;
                            }
                            if (other.Flag != null)
                            {
                                otherCoincidences++;
                            }
                            if (Flag != null)
                            {
                                current++;
                            }

                            break;
                    }

                    break;
            }

            // Ties return 0, for example two rules with no set criteria (0 against 0). Their
            // relative order after sorting then depends on the sort algorithm.
            return current.CompareTo(otherCoincidences);
        }
    }
}
