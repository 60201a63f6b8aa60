/*
 * Slim view model carrying only a reflex rule's Code and Name, mapped from ReflexRuleDTO by
 * ReflexRuleGridProfile; other rule fields are not held here.
 */
namespace LIS.Express.Forms.MasterFiles.Tests.ReflexRules.ViewModels
{
    using MIVITIX.Core.DataTransferObjects;

    public class ReflexRuleGrid : LISDTO
    {
        private string _code;

        private string _name;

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

        public ReflexRuleGrid()
        {
        }
    }
}
