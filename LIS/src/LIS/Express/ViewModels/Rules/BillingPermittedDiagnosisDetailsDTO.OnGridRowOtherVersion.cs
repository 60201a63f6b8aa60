using DevExpress.XtraBars.Docking2010.Views;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.ViewModels.Rules;

namespace LIS.Express.ViewModels.Rules
{
    /// <summary>
    /// Detail view of a permitted diagnosis rule; inherits Id and Name from the grid row so the
    /// grid and the editor share one key.
    /// </summary>
    public class BillingPermittedDiagnosisDetailsDTO : BillingPermittedDiagnosisGridDTO
    {
        /// <summary>
        /// Null means no CPT code is chosen; the lookup binding reads it through GetNullableValue.
        /// </summary>
        [Display(Name = "CPT Code")]
        public int? CptCodeId { get; set; }

        /// <summary>
        /// Non-nullable, so a new record holds the enum's default member until a gender is picked.
        /// </summary>
        [Display(Name = "Gender")]
        public Gender Gender { get; set; }


        /// <summary>
        /// Set as true if billid type id should apply to all BillTypes.
        /// </summary>
        [Display(Name = "All Bill Types")]
        public bool AllBillTypes { get; set; }

        /// <summary>
        /// If AllBillTypes is false, set the billid type id to permit or not
        /// </summary>
        [Display(Name = "Bill Types")]
        public IEnumerable<int> BillTypes { get; set; }

        /// <summary>
        /// Set as true if payer id should apply to all Payers.
        /// </summary>
        [Display(Name = "All Payers")]
        public bool AllPayers { get; set; }

        /// <summary>
        /// If AllPayers is false, set the payer id to permit or not
        /// </summary>
        [Display(Name = "Payers")]
        public IEnumerable<int> Payers { get; set; }

        /// <summary>
        /// Set as true if client id should apply to all Clients.
        /// </summary>
        [Display(Name = "All Clients")]
        public bool AllClients { get; set; }

        /// <summary>
        /// If AllClients is false, set the client id to permit or not
        /// </summary>
        [Display(Name = "Clients")]
        public IEnumerable<int> Clients { get; set; }
    }
}
