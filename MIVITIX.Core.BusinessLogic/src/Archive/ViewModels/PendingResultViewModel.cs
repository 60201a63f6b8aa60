/*
 * Pairs the client, patient and order display models with three text fields for pending results by
 * kind: alpha, standard and micro. It repeats CommonHeader's three properties rather than
 * inheriting them.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class PendingResultViewModel
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
		public OrderInfoViewModel Order { get; set; }

		public string PendingAlphaResults { get; set; }
		public string PendingStandardResults { get; set; }
		public string PendingMicroResults { get; set; }

    }
}
