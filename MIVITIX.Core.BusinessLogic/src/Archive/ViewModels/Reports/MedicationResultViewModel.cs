/*
 * Carries one medication's reported line for an order: its ids, its names, the test short name,
 * the report-as text and the detection window. It is a plain property bag with no logic, so
 * whatever fills it decides every value.
 */
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class MedicationResultViewModel
    {
        public int OrderId { get; set; }

        public int MedicationId { get; set; }

        public string MedicationName { get; set; }

        public string TestShortName { get; set; }

        public string ReportAs { get; set; }

        public string DetectionWindow { get; set; }
    }
}
