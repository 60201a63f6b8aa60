/*
 * Flat order view holding the order code and priority, the patient's code, name, gender and birth
 * date, and a sequence of test DTOs.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    public class OrderInterfaceDTO : LISDTO
    {
        #region Properties

        public string Code { get; set; }
        public string PatientCode { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientGender { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        public string Priority { get; set; }
        /// <summary>
        /// Typed as a sequence, so callers get no index or Add through this type.
        /// </summary>
        public IEnumerable<TestInterfaceDTO> Tests { get; set; }

        #endregion
    }
}
