/*
 * Wraps a microbiology interpretation type so its display text comes from ValueToString(true),
 * while the raw enum value stays readable through InterpretationType.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    internal class InterpretationTypeLabel
    {
        private readonly MicrobiologyInterpretationTypeEnum _interpretationType;

        public InterpretationTypeLabel(MicrobiologyInterpretationTypeEnum interpretationType)
        {
            _interpretationType = interpretationType;
        }

        public MicrobiologyInterpretationTypeEnum InterpretationType => _interpretationType;

        /// <summary>
        /// The value is fixed at construction, so an instance always yields the same text.
        /// </summary>
        public override string ToString()
        {
            return InterpretationType.ValueToString(true);
        }
    }
}
