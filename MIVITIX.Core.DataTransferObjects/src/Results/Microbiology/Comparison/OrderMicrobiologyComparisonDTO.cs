/*
 * Top of a microbiology comparison tree: an order's patient, code and date with its test results.
 * Each test result holds organisms, and each organism holds antibiotics. The Results list starts
 * empty.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison
{
    public class OrderMicrobiologyComparisonDTO : LISDTO
    {
        public OrderMicrobiologyComparisonDTO()
        {
            Results = new List<ResultMicrobiologyComparisonDTO>();
        }

        public int PatientId { get; set; }
        public string Code { get; set; }
        public DateTime OrderDate { get; set; }
        public List<ResultMicrobiologyComparisonDTO> Results { get; set; }
    }
}
