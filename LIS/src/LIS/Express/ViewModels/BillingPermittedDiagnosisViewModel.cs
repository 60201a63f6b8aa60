/*
 * View model for permitted-diagnosis records. The constructor sets the form controller and
 * configures how checked diagnosis boxes become link records. PreloadEnvelopeDictionaryQueries
 * registers named queries for payers, specialties, diagnoses and two link tables.
 * ExportEnvelopeDictionaryQueriesData then reads the results back from DataItems under those same
 * names, so a name changed in one method must be changed in the other. The export also sorts the
 * permitted-diagnosis list and leaves out diagnosis links that already appear among the
 * permitted-diagnosis links.
 */
using DevExpress.XtraGrid.Columns;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LIS.Express.ViewModels
{
    /// <seealso cref="ExpressBasicViewModel{PermittedDiagnosisDTO}" />
    public class BillingPermittedDiagnosisViewModel : ExpressBasicViewModel<PermittedDiagnosisDTO>
    {
        #region members

        private PermittedDiagnosisDTO m_BoPermittedDiagnosisSelected;
        private List<int> m_BoPermittedDiagnosisCodesSelected;

        #endregion

        #region properties

        public List<PayerDTO> BoPayers { get; private set; }

        public List<SpecialtyDTO> BoSpecialties { get; private set; }

        public List<BillingDiagnosisDTO> BoDiagnosis { get; private set; }

        public List<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> BoDiagnosisSource { get; private set; }

        public List<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> BoDiagnosisSourceShowView { get; private set; }

        /// <summary>
        /// Gets the bo permitted diagnosis selected.
        /// </summary>
        public PermittedDiagnosisDTO BoPermittedDiagnosisSelected
        {
            get
            {
                return this.m_BoPermittedDiagnosisSelected;
            }
        }

        /// <summary>
        /// Gets the bo permitted diagnosis codes selected.
        /// </summary>
        public List<int> BoPermittedDiagnosisCodesSelected
        {
            get
            {
                return this.m_BoPermittedDiagnosisCodesSelected;
            }
        }

        #endregion

        #region constructors

        public BillingPermittedDiagnosisViewModel()
        {
            this.FormController = typeof(BillingPermittedDiagnosisFormController);
            // These property names are plain strings, so they must match members of the link DTO
            // exactly: PermittedDiagnosisSources holds the list, BillingDiagnosisId is the checked
            // value, Position gives the order and Active is the active flag.
            this.CheckBoxDapper = new CheckBoxDapper()
            {
                Type = typeof(M2MBillingPermittedDiagnosisBillingDiagnosisDTO),
                ListPropertyName = "PermittedDiagnosisSources",
                CheckBoxPropertyName = "BillingDiagnosisId",
                PositionPropertyName = "Position",
                CheckBoxActiveName = "Active",
            };

            // When a box is checked, the handler builds a new link from the diagnosis id alone;
            // for example, checking id 7 gives a link whose BillingDiagnosisId is 7 and whose
            // other properties keep their defaults.
            this.CheckBoxDapper.CheckBoxDapperCheckedItemCreatedHandler += (item) =>
            {
                return new M2MBillingPermittedDiagnosisBillingDiagnosisDTO()
                {
                    BillingDiagnosisId = item
                };
            };
        }

        /// <summary>
        /// Preloads the envelope Dictionary queries.
        /// </summary>
        protected override void PreloadEnvelopeDictionaryQueries()
        {
            // The base queries are added first so that this override extends the list rather than
            // replacing it.
            base.PreloadEnvelopeDictionaryQueries();

            // The first argument of each query is the key that ExportEnvelopeDictionaryQueriesData
            // later reads from DataItems. The payer filter uses the same PayerType 2 as the payer
            // search.
            this.EnvelopeDictionaryQueries.Add(new EnvelopeDictionaryQuery("PayersDTO", typeof(PayerDTO).AssemblyQualifiedName, @" PayerDTO.PayerType == 2".AsSqlConstruct()));
            this.EnvelopeDictionaryQueries.Add(new EnvelopeDictionaryQuery("SpecialtiesDTO", typeof(SpecialtyDTO).AssemblyQualifiedName, @" SpecialtyDTO.Active == 1".AsSqlConstruct()));
            this.EnvelopeDictionaryQueries.Add(new EnvelopeDictionaryQuery("DiagnosisSourcesDTO", typeof(BillingDiagnosisDTO).AssemblyQualifiedName, @" BillingDiagnosisDTO.Active == 1".AsSqlConstruct()));

            // The export uses these two link sets together: links found in the second set are
            // removed from the first.
            this.EnvelopeDictionaryQueries.Add(new EnvelopeDictionaryQuery("DiagnosisSourceLinksDTO", typeof(M2MBillingPermittedDiagnosisBillingDiagnosisDTO).AssemblyQualifiedName, @" M2MBillingPermittedDiagnosisBillingDiagnosisDTO.Active == 1".AsSqlConstruct()));
            this.EnvelopeDictionaryQueries.Add(new EnvelopeDictionaryQuery("PermittedDiagnosisSourcesDTO", typeof(M2MBillingPermittedDiagnosisPermittedDiagnosisDTO).AssemblyQualifiedName, @" M2MBillingPermittedDiagnosisPermittedDiagnosisDTO.Active == 1".AsSqlConstruct()));
        }

        /// <summary>
        /// Export the envelope Dictionary queries data.
        /// </summary>
        protected override void ExportEnvelopeDictionaryQueriesData()
        {
            // The base export runs first, and DataItem and DataItems are read only after it has
            // finished.
            base.ExportEnvelopeDictionaryQueriesData();

            // An as cast gives null when the stored value is not a list of the expected type, so
            // these properties may be null.
            this.BoPayers = this.DataItems["PayersDTO"] as List<PayerDTO>;
            this.BoSpecialties = this.DataItems["SpecialtiesDTO"] as List<SpecialtyDTO>;
            this.BoDiagnosis = this.DataItems["DiagnosisSourcesDTO"] as List<BillingDiagnosisDTO>;

            this.DataSource = this.DataItem as PermittedDiagnosisDTO;
            this.DataSources = this.DataItems["PermittedDiagnosisDTO"] as List<PermittedDiagnosisDTO>;

            // The list is sorted by payer display and then by specialty display; two records with
            // the same payer are therefore ordered by specialty.
            this.DataSources = (from s in this.DataSources
                                orderby s.PayerActiveDisplay, s.SpecialtyActiveDisplay
                                select s).ToList();

            // If this entry is null or of another type, BoDiagnosisSource and
            // BoDiagnosisSourceShowView keep whatever values they already had.
            if (this.DataItems["DiagnosisSourceLinksDTO"] is List<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> diagnosis)
            {
                this.BoDiagnosisSource = diagnosis;

                if (this.DataItems["PermittedDiagnosisSourcesDTO"] is List<M2MBillingPermittedDiagnosisPermittedDiagnosisDTO> perDiagnosis)
                {
                    // Keeps only the links whose diagnosis id has no match in the permitted set;
                    // for example, link ids {1, 2, 3} against a permitted set {2} leave {1, 3}.
                    var result = diagnosis.Where(dg => !perDiagnosis.Any(pd => pd.BillingDiagnosisId == dg.BillingDiagnosisId)).ToList();
                    this.BoDiagnosisSource = result;
                }

                // This is a separate list over the same items, so adding or removing entries in
                // the display list does not change BoDiagnosisSource.
                this.BoDiagnosisSourceShowView = new List<M2MBillingPermittedDiagnosisBillingDiagnosisDTO>(this.BoDiagnosisSource);
            }
        }
        #endregion
    }
}
