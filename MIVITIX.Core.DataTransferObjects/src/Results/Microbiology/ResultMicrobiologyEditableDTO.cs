/*
 * Editable microbiology result input holding a flag, a clinical range comment, a test result
 * object and two integer lists, Organisms and CultureQuantities, which the constructor starts
 * empty. Test simply reads and writes the private _test field.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class ResultMicrobiologyEditableDTO : LISDTO
    {
        private TestResultDTO _test;

        public ResultMicrobiologyEditableDTO()
        {
            Organisms = new List<int>();
            CultureQuantities = new List<int>();
        }

        public string MicroFlag { get; set; }

        public List<int> Organisms { get; set; }

        public List<int> CultureQuantities { get; set; }

        public string ClinicalRangeComment { get; set; }

        public TestResultDTO Test
        {
            get => _test;
            set => _test = value;
        }
    }
}
