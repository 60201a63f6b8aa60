/*
 * Shapes data for an ABN report: AbnViewModel holds the order code, patient names, birth date,
 * barcode bytes and a list of tests. Each TestViewModel points back to its AbnViewModel through
 * Abn and reads the shared order and patient values from it. So Abn must be assigned before those
 * properties are read.
 */
using System.Collections.Generic;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.Abn
{
    [Obsolete("This wont be used anymore.")]
    public class AbnViewModel
    {
        public string OrderCode { get; set; }
        /// <summary>
        /// Reads Test.Count each time, so Test must be assigned before this is read.
        /// </summary>
        public int TestCount { get { return this.Test.Count; } }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }

        public string PatientBirthDate { get; set; }
        public byte[] BarCode { set; get; }

        /// <summary>
        /// Null name parts concatenate as empty strings, so LastName "L", FirstName "F" and no
        /// MiddleName give "L, F " with a trailing space.
        /// </summary>
        public string PatientName { get { return this.LastName + ", " + this.FirstName + " " + this.MiddleName; } }

        public IList<TestViewModel> Test { get; set; }
    }

    [Obsolete("This wont be used anymore.")]
    public class TestViewModel
    {
        public string Name { get; set; }
        public string Reason { get; set; }
        public decimal Price { get; set; }
        public AbnViewModel Abn { get; set; }
        /// <summary>
        /// This and the other pass-through properties below dereference Abn on every read, so they
        /// require Abn to be set.
        /// </summary>
        public byte[] BarCode { get { return this.Abn.BarCode; } }
        // Computed Values
        public bool HasReason { get { return !string.IsNullOrEmpty(this.Reason); } }
        public string OrderCode { get { return this.Abn.OrderCode; } }
        public string FirstName { get { return this.Abn.FirstName; } }
        public string PatientName { get { return this.Abn.PatientName; } }
        public string PatientBirthDate { get { return this.Abn.PatientBirthDate; } }
    }
}
