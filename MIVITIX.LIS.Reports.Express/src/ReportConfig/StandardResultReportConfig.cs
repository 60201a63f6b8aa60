/*
 * Holds one result's fields as plain strings and ids, plus a lazily created list of Organim
 * entries. Organims never returns null: before AddOrganim has run it yields an empty list, so
 * callers can enumerate it without a null check. AddOrganim creates the backing list on its first
 * call and appends entries in call order, without checking for duplicate ids.
 */
using System.Collections;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ReportConfig
{

    public class StandardResultReportConfig
    {

        #region Fields

        /// <summary>
        /// Stays null until the first AddOrganim call; outside code reads it only through Organims.
        /// </summary>
        private IList<Organim> _organims;

        #endregion

        #region Properties

        public int OrderId { get; set; }

        public int M2mId { get; set; }

        public int TestId { get; set; }

        public string Result { get; set; }

        public string MeasuringUnit { get; set; }

        public string ReferenceRange { get; set; }

        public string Flag { get; set; }

        public string Comment { get; set; }

        public string ToxicologyVerificationValue { get; set; }

        public string ReportAs { get; set; }

        public string CutOff { get; set; }

        public string SpecialResult { get; set; }

        public string ClinicalRangeComment { get; set; }

        public string Findings { get; set; }

        public string CollectionSites { get; set; }

        public string MicroFlag { get; set; }

        public string PreliminaryComment { get; set; }
        public string FinalResultComment { get; set; }

        #endregion

        #region Functions


        public IEnumerable<Organim> Organims
        {
            get
            {
                // The empty list is built on each read and never stored, so the field stays null.
                return _organims ?? new List<Organim>();
            }
        }

        public void AddOrganim(int id, string name)
        {
            if (_organims == null)
            {
                _organims = new List<Organim>();
            }

            _organims.Add(new Organim { Id = id, Name = name });
        }

        #endregion

        #region Nested classes

        public class Organim
        {
            #region Properties
            public int Id { get; set; }

            public string Name { get; set; }
            #endregion
        }

        #endregion
    }
}
