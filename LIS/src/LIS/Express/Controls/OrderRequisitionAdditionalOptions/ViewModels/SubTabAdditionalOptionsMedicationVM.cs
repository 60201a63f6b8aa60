/*
 * Carries one medication row for the options sub-tab: a confirm flag, code, name, patients text
 * and the ids of its confirmatory tests.
 */
using MIVITIX.Core.DataTransferObjects;
using System.Collections.Generic;
namespace LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels
{
        public class SubTabAdditionalOptionsMedicationVM : LISDTO
        {
                public bool Confirm { get; set; }

                public string Code { get; set; }

                public string Name { get; set; }

                public List<int> ConfirmatoryTestsIds { get; set; }

                public string Patients { get; set; }
        }
}
