/*
 * Holds a code and name for display, with a label that gains an "[Inactive] " prefix when the
 * inherited Active flag is false.
 */
using MIVITIX.Core.DataTransferObjects;
using System.Windows.Forms;

namespace App.Billing
{
    internal class CodeItem : LISDTO
    {
        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Example: Code "A1", Name "Panel" and inactive gives "[Inactive] A1: Panel".
        /// </summary>
        public string StatusLabel
        {
            get
            {
                if (!Active)
                {
                    return "[Inactive] " + this.Code + ": " + this.Name;
                }
                return this.Code + ": " + this.Name;
            }
        }
    }
}
