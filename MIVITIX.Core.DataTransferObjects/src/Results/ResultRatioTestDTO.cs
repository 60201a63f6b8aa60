/*
 * Holds a ratio test's result text, status, formula and patient context for one order.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultRatioTestDTO : LISDTO
    {
        /// <summary>
        /// Parses Result with the current culture; null, empty or non-numeric text gives null
        /// instead of throwing, so "2.5" gives 2.5 under a culture that uses a dot separator.
        /// </summary>
        public decimal? DecimalResult
		{
			get
			{
				decimal resultToDecimal;

				if (!decimal.TryParse(Result, out resultToDecimal))
					return null;

				return resultToDecimal;
			}
		}

		public int OrderId { get; set; }

		public RatioFormula RatioFormula { get; set; }

		public List<RatioFormulaDTO> RatioFormulas { get; set; }

		public string Result { get; set; }
		public TestStatus Status { get; set; }
		public int TestId { get; set; }
		public TestType Type { get; set; }
		public AgeDTO PatientAge { get; set; }
		public string PatientGender { get; set; }
	}
}
