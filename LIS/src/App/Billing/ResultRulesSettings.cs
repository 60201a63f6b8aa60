/*
 * Groups result-handling rules as a LISEntity: two toxicology text values, the transmission method
 * for additional copies and for report rules, the auto-validation choice, on/off switches for
 * result checks, and fifteen per-order limits split across five sections (standard, microbiology,
 * alpha microbiology, toxicology, pathology) and three screens (result entry, review release,
 * result inquiry). The constructor sets defaults for most of these, filling the entry and
 * review-release limits in two chained assignments. After that every property just stores and
 * returns its field, so no limit, switch combination or enum value is checked in this class.
 */
namespace App.Billing
{
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Shared.Enums;

    internal class ResultRulesSettings : LISEntity
    {
        /// <summary>
        /// Both toxicology strings start empty; nothing here requires them to be set or to differ
        /// from each other.
        /// </summary>
        private string consistentToxicology;
        private string inconsistentToxicology;
        /// <summary>
        /// Both transmission fields start Disabled and are independent, so changing one leaves the
        /// other as it was.
        /// </summary>
        private TransmissionIntegration additionalCopiesFaxMethod;
        private TransmissionIntegration reportRulesFaxMethod;
        /// <summary>
        /// Starts as ValidateButDontRelease; any AutoValidationSettingValue can be assigned
        /// afterwards.
        /// </summary>
        private AutoValidationSettingValue autovalidationRule;
        private bool allowCriticalAdditionalInfo;
        /// <summary>
        /// Of the five switches, only CommentCorrectedResults is not set in the constructor, so it
        /// reads false while the other four start true.
        /// </summary>
        private bool commentCorrectedResults;
        private bool checkDeltaChecks;
        private bool applyReflexRules;
        private bool checkUnreportableResults;
        /// <summary>
        /// Limits are plain ints: zero and negative values are stored without complaint, and this
        /// class never compares an order count with them.
        /// </summary>
        private int standardMaxAllowedOrdersResultEntry;
        private int standardMaxAllowedOrdersReviewRelease;
        /// <summary>
        /// The five ResultInquiry limits are not assigned in the constructor, so they start at 0,
        /// unlike the entry and review-release limits, which start at 2000.
        /// </summary>
        private int standardMaxAllowedOrdersResultInquiry;
        private int microbiologyMaxAllowedOrdersResultEntry;
        private int microbiologyMaxAllowedOrdersReviewRelease;
        private int microbiologyMaxAllowedOrdersResultInquiry;
        private int alphaMicrobiologyMaxAllowedOrdersResultEntry;
        private int alphaMicrobiologyMaxAllowedOrdersReviewRelease;
        private int alphaMicrobiologyMaxAllowedOrdersResultInquiry;
        private int toxicologyMaxAllowedOrdersResultEntry;
        private int toxicologyMaxAllowedOrdersReviewRelease;
        private int toxicologyMaxAllowedOrdersResultInquiry;
        private int pathologyMaxAllowedOrdersResultEntry;
        private int pathologyMaxAllowedOrdersReviewRelease;
        private int pathologyMaxAllowedOrdersResultInquiry;

        public ResultRulesSettings()
        {
            ConsistentToxicology = string.Empty;
            InconsistentToxicology = string.Empty;
            AdditionalCopiesFaxMethod = TransmissionIntegration.Disabled;
            ReportRulesFaxMethod = TransmissionIntegration.Disabled;
            AutovalidationRule = AutoValidationSettingValue.ValidateButDontRelease;
            // These four checks default to on, so a fresh instance reports them enabled unless a
            // caller clears them.
            AllowCriticalAdditionalInfo = true;
            CheckDeltaChecks = true;
            ApplyReflexRules = true;
            CheckUnreportableResults = true;
            // Chained assignment runs right to left: StandardMaxAllowedOrdersResultEntry is set
            // first, then Microbiology, AlphaMicrobiology, Pathology and Toxicology. Each link
            // passes on the assigned value 2000 rather than re-reading the property, so all five
            // receive 2000 even if a setter were changed to store something else.
            ToxicologyMaxAllowedOrdersResultEntry = PathologyMaxAllowedOrdersResultEntry = AlphaMicrobiologyMaxAllowedOrdersResultEntry = MicrobiologyMaxAllowedOrdersResultEntry = StandardMaxAllowedOrdersResultEntry = 2000;
            // The same chain for the review-release limits; on a new instance, for example, both
            // ToxicologyMaxAllowedOrdersReviewRelease and StandardMaxAllowedOrdersReviewRelease
            // read 2000.
            ToxicologyMaxAllowedOrdersReviewRelease = PathologyMaxAllowedOrdersReviewRelease = AlphaMicrobiologyMaxAllowedOrdersReviewRelease = MicrobiologyMaxAllowedOrdersReviewRelease = StandardMaxAllowedOrdersReviewRelease = 2000;
        }

        public string ConsistentToxicology
        {
            get
            {
                return this.consistentToxicology;
            }

            set
            {
                this.consistentToxicology = value;
            }
        }

        public string InconsistentToxicology
        {
            get
            {
                return this.inconsistentToxicology;
            }

            set
            {
                this.inconsistentToxicology = value;
            }
        }

        /// <summary>
        /// The setter only assigns, so an integer cast to TransmissionIntegration that matches none
        /// of its declared names is kept as is.
        /// </summary>
        public TransmissionIntegration AdditionalCopiesFaxMethod
        {
            get
            {
                return this.additionalCopiesFaxMethod;
            }

            set
            {
                this.additionalCopiesFaxMethod = value;
            }
        }

        public TransmissionIntegration ReportRulesFaxMethod
        {
            get
            {
                return this.reportRulesFaxMethod;
            }

            set
            {
                this.reportRulesFaxMethod = value;
            }
        }

        /// <summary>
        /// Returns the stored choice unchanged; what each AutoValidationSettingValue does is
        /// decided by the callers that read it.
        /// </summary>
        public AutoValidationSettingValue AutovalidationRule
        {
            get
            {
                return this.autovalidationRule;
            }

            set
            {
                this.autovalidationRule = value;
            }
        }

        public bool AllowCriticalAdditionalInfo
        {
            get
            {
                return this.allowCriticalAdditionalInfo;
            }

            set
            {
                this.allowCriticalAdditionalInfo = value;
            }
        }

        /// <summary>
        /// Reads false on a new instance because the constructor skips it.
        /// </summary>
        public bool CommentCorrectedResults
        {
            get
            {
                return this.commentCorrectedResults;
            }

            set
            {
                this.commentCorrectedResults = value;
            }
        }

        public bool CheckDeltaChecks
        {
            get
            {
                return this.checkDeltaChecks;
            }

            set
            {
                this.checkDeltaChecks = value;
            }
        }

        public bool ApplyReflexRules
        {
            get
            {
                return this.applyReflexRules;
            }

            set
            {
                this.applyReflexRules = value;
            }
        }

        public bool CheckUnreportableResults
        {
            get
            {
                return this.checkUnreportableResults;
            }

            set
            {
                this.checkUnreportableResults = value;
            }
        }

        /// <summary>
        /// Setting one limit never touches the others; each of the fifteen is stored separately
        /// even though the constructor fills them in groups.
        /// </summary>
        public int StandardMaxAllowedOrdersResultEntry
        {
            get
            {
                return this.standardMaxAllowedOrdersResultEntry;
            }

            set
            {
                this.standardMaxAllowedOrdersResultEntry = value;
            }
        }

        public int StandardMaxAllowedOrdersReviewRelease
        {
            get
            {
                return this.standardMaxAllowedOrdersReviewRelease;
            }

            set
            {
                this.standardMaxAllowedOrdersReviewRelease = value;
            }
        }

        /// <summary>
        /// Reads 0 on a fresh instance because the constructor skips every inquiry limit.
        /// </summary>
        public int StandardMaxAllowedOrdersResultInquiry
        {
            get
            {
                return this.standardMaxAllowedOrdersResultInquiry;
            }

            set
            {
                this.standardMaxAllowedOrdersResultInquiry = value;
            }
        }

        public int MicrobiologyMaxAllowedOrdersResultEntry
        {
            get
            {
                return this.microbiologyMaxAllowedOrdersResultEntry;
            }

            set
            {
                this.microbiologyMaxAllowedOrdersResultEntry = value;
            }
        }

        public int MicrobiologyMaxAllowedOrdersReviewRelease
        {
            get
            {
                return this.microbiologyMaxAllowedOrdersReviewRelease;
            }

            set
            {
                this.microbiologyMaxAllowedOrdersReviewRelease = value;
            }
        }

        public int MicrobiologyMaxAllowedOrdersResultInquiry
        {
            get
            {
                return this.microbiologyMaxAllowedOrdersResultInquiry;
            }

            set
            {
                this.microbiologyMaxAllowedOrdersResultInquiry = value;
            }
        }

        /// <summary>
        /// Alpha microbiology limits are kept apart from the microbiology ones, so each section can
        /// be given its own values.
        /// </summary>
        public int AlphaMicrobiologyMaxAllowedOrdersResultEntry
        {
            get
            {
                return this.alphaMicrobiologyMaxAllowedOrdersResultEntry;
            }

            set
            {
                this.alphaMicrobiologyMaxAllowedOrdersResultEntry = value;
            }
        }

        public int AlphaMicrobiologyMaxAllowedOrdersReviewRelease
        {
            get
            {
                return this.alphaMicrobiologyMaxAllowedOrdersReviewRelease;
            }

            set
            {
                this.alphaMicrobiologyMaxAllowedOrdersReviewRelease = value;
            }
        }

        public int AlphaMicrobiologyMaxAllowedOrdersResultInquiry
        {
            get
            {
                return this.alphaMicrobiologyMaxAllowedOrdersResultInquiry;
            }

            set
            {
                this.alphaMicrobiologyMaxAllowedOrdersResultInquiry = value;
            }
        }

        public int ToxicologyMaxAllowedOrdersResultEntry
        {
            get
            {
                return this.toxicologyMaxAllowedOrdersResultEntry;
            }

            set
            {
                this.toxicologyMaxAllowedOrdersResultEntry = value;
            }
        }

        public int ToxicologyMaxAllowedOrdersReviewRelease
        {
            get
            {
                return this.toxicologyMaxAllowedOrdersReviewRelease;
            }

            set
            {
                this.toxicologyMaxAllowedOrdersReviewRelease = value;
            }
        }

        public int ToxicologyMaxAllowedOrdersResultInquiry
        {
            get
            {
                return this.toxicologyMaxAllowedOrdersResultInquiry;
            }

            set
            {
                this.toxicologyMaxAllowedOrdersResultInquiry = value;
            }
        }

        public int PathologyMaxAllowedOrdersResultEntry
        {
            get
            {
                return this.pathologyMaxAllowedOrdersResultEntry;
            }

            set
            {
                this.pathologyMaxAllowedOrdersResultEntry = value;
            }
        }

        public int PathologyMaxAllowedOrdersReviewRelease
        {
            get
            {
                return this.pathologyMaxAllowedOrdersReviewRelease;
            }

            set
            {
                this.pathologyMaxAllowedOrdersReviewRelease = value;
            }
        }

        /// <summary>
        /// The last inquiry limit; like the other four, it stays at 0 until a caller assigns a
        /// value.
        /// </summary>
        public int PathologyMaxAllowedOrdersResultInquiry
        {
            get
            {
                return this.pathologyMaxAllowedOrdersResultInquiry;
            }

            set
            {
                this.pathologyMaxAllowedOrdersResultInquiry = value;
            }
        }
    }
}
