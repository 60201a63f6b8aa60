/*
 * View model holding the editable fields of one reflex rule, mapped to and from ReflexRuleDTO by
 * ReflexRuleDetailsProfile. Each property only reads or writes its backing field, with no
 * validation or change notification. Values therefore pass through exactly as assigned, including
 * null.
 */
namespace LIS.Express.Forms.MasterFiles.Tests.ReflexRules.ViewModels
{
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
    using MIVITIX.Core.Shared.Enums;
    using System.Collections.Generic;

    public class ReflexRuleDetails : LISDTO
    {
        private string _code;

        private string _name;

        private ReflexRuleType _type;

        private bool _cascade;

        /// <summary>
        /// EndAfter, MatchValue and Flag are nullable, so null stands for an unset value and
        /// nothing here supplies a default.
        /// </summary>
        private int? _endAfter;

        private double? _matchValue;

        private int? _flag;

        private int _testId;

        /// <summary>
        /// None of the list fields is initialised, so each list is null until a caller or the
        /// mapper assigns it; readers must check for null before iterating.
        /// </summary>
        private IList<int> _tests;

        private IList<int> _medications;

        private IList<int> _clients;

        private IList<int> _alphaMatches;

        private IList<int> _microbiologyAlphaMatches;

        /// <summary>
        /// Unlike the other lists, which hold int values, this one holds whole
        /// ReflexMicrobiologyMatchDTO objects.
        /// </summary>
        private IList<ReflexMicrobiologyMatchDTO> _microbiologyMatches;

        private IList<int> _toxicologyClinicalRanges;

        public string Code
        {
            get => this._code;

            set => this._code = value;
        }

        public string Name
        {
            get => this._name;

            set => this._name = value;
        }

        public ReflexRuleType Type
        {
            get => this._type;

            set => this._type = value;
        }

        public bool Cascade
        {
            get => this._cascade;

            set => this._cascade = value;
        }

        public int? EndAfter
        {
            get => this._endAfter;

            set => this._endAfter = value;
        }

        public double? MatchValue
        {
            get => this._matchValue;

            set => this._matchValue = value;
        }

        public int? Flag
        {
            get => this._flag;

            set => this._flag = value;
        }

        /// <summary>
        /// TestId is not nullable, so an unassigned rule reports 0 rather than null.
        /// </summary>
        public int TestId
        {
            get => this._testId;

            set => this._testId = value;
        }

        public IList<int> Tests
        {
            get => this._tests;

            set => this._tests = value;
        }

        public IList<int> Medications
        {
            get => this._medications;

            set => this._medications = value;
        }

        public IList<int> Clients
        {
            get => this._clients;

            set => this._clients = value;
        }

        public IList<int> AlphaMatches
        {
            get => this._alphaMatches;

            set => this._alphaMatches = value;
        }

        public IList<int> MicrobiologyAlphaMatches
        {
            get => this._microbiologyAlphaMatches;

            set => this._microbiologyAlphaMatches = value;
        }

        public IList<ReflexMicrobiologyMatchDTO> MicrobiologyMatches
        {
            get => this._microbiologyMatches;

            set => this._microbiologyMatches = value;
        }

        public IList<int> ToxicologyClinicalRanges
        {
            get => this._toxicologyClinicalRanges;

            set => this._toxicologyClinicalRanges = value;
        }

        /// <summary>
        /// Leaves every field at its default: null strings and lists, false for Cascade.
        /// </summary>
        public ReflexRuleDetails()
        {
        }
    }
}
