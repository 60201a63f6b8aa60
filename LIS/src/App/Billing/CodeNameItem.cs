/*
 * A plain code-and-name pair built on LISDTO; both values start as null and change only through
 * the property setters, with no mapping profile declared here.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using AutoMapper;

namespace App.Billing
{
    internal class CodeNameItem : LISDTO
    {
        private string _code;
        private string _name;

        public CodeNameItem()
        {
        }

        public string Code
        {
            get => _code;
            set => _code = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }
    }
}
