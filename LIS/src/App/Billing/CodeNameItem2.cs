/*
 * Holds a code and a name as two strings. The constructor sets both to empty, so neither starts as
 * null, and plain get/set properties expose them.
 */
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    class CodeNameItem2 : LISDTO
    {
        private string code;
        private string name;

        public CodeNameItem2()
        {
            this.Code = "";
            this.Name = "";
        }

        #region Properties

        public string Code
        {
            get => this.code;
            set => this.code = value;
        }
        public string Name
        {
            get => this.name;
            set => this.name = value;
        }

        #endregion
    }
}
