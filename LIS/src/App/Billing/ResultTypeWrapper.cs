/*
 * Wraps a ResultType so that ToString returns EnumHelper's text for it instead of the enum member
 * name.
 */
namespace App.Billing
{
    internal class ResultTypeWrapper
    {
        private MIVITIX.Core.Shared.Enums.ResultType value;

        public ResultTypeWrapper(MIVITIX.Core.Shared.Enums.ResultType value)
        {
            this.Value = value;
        }

        public MIVITIX.Core.Shared.Enums.ResultType Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Reads the current Value, so the text follows any later change to Value.
        /// </summary>
        public override string ToString()
        {
            return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ResultTypeValueToString(this.Value);
        }
    }
}
