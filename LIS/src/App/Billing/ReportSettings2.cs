/*
 * Holds one set of report layout and delivery options as a LISEntity: contact text printed on
 * reports, two logo images with their names, padding offsets, the default result format, ids of
 * custom report layouts for print and fax, cumulative-result options and several display flags.
 * The constructor gives the contact and name strings empty values, takes two texts from resources,
 * and leaves both logos and all four custom report ids null. Each setter only assigns its field,
 * so whatever a caller stores is returned unchanged, with no validation and no coupling between
 * properties.
 */
namespace App.Billing
{
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Shared.Enums;
    using LIS.Properties;

    internal class ReportSettings2 : LISEntity
    {
        private string address;
        private string fax;
        private string url;
        private string phone;
        private string footer;
        /// <summary>
        /// Logo bytes are null until a caller assigns an image, so readers must handle a missing
        /// logo. The property hands back the same array it was given rather than a copy, so changes
        /// made to that array after assignment are visible through this object.
        /// </summary>
        private byte[] logo;
        private string logoName;
        /// <summary>
        /// A second image kept apart from Logo, with its own name in LogoBlankRequisitionName; it
        /// also starts null and is stored by reference.
        /// </summary>
        private byte[] logoBlankRequisition;
        private string logoBlankRequisitionName;
        private string laboratoryNameHeader;
        private string coverPageName;
        /// <summary>
        /// The constructor does not assign this, so it starts false; the same holds for
        /// CumulativeIncludePending, HideLabTech, RXVerificationInconsistency and
        /// PresumptiveResult, while CumulativeQuantityPreviousResult starts at 0.
        /// </summary>
        private bool showCollectionTime;
        private ReportTypeEnum resultDefault;
        /// <summary>
        /// Free text rather than an enum, so any string is accepted; its starting value comes from
        /// the numbered resource lookup in the constructor.
        /// </summary>
        private string resultAddressAlign;
        /// <summary>
        /// The four padding offsets are plain ints with no range check: negative or very large
        /// values are kept as given, and all start at 0.
        /// </summary>
        private int paddingLeftLogo;
        private int paddingTopLogo;
        private int paddingTopAddress;
        private int paddingLeftAddress;
        /// <summary>
        /// Nothing here limits how large or small this count may be; a negative value is stored as
        /// is.
        /// </summary>
        private int cumulativeQuantityPreviousResult;
        private bool cumulativeIncludePending;
        /// <summary>
        /// Nullable, so "no custom layout chosen" is kept apart from every real id; all four ids
        /// start null and none is checked against any stored record in this class.
        /// </summary>
        private int? customReportId;
        private int? customReportFaxId;
        private int? customRequisitionReportId;
        private int? customRequisitionReportFaxId;
        /// <summary>
        /// PasswordProtected and PasswordField are separate fields, and setting one never changes
        /// the other, so code reading them must decide how a true flag with an empty field is
        /// handled.
        /// </summary>
        private bool passwordProtected;
        private string passwordField;
        private string additionalCopyText;
        private bool hideLabTech;
        private bool rxVerificationInconsistency;
        private bool presumptiveResult;

        public ReportSettings2()
        {
            // Empty strings rather than null, so string operations on these fields work on a
            // freshly built instance.
            Address = string.Empty;
            Fax = string.Empty;
            Url = string.Empty;
            Phone = string.Empty;
            Footer = string.Empty;
            Logo = null;
            LogoName = string.Empty;
            LogoBlankRequisition = null;
            LogoBlankRequisitionName = string.Empty;
            LaboratoryNameHeader = string.Empty;
            CoverPageName = string.Empty;
            // A new instance asks for PDF output until a caller picks another ReportTypeEnum
            // value.
            ResultDefault = ReportTypeEnum.Pdf;
            // Loaded through the numbered string lookup, so the starting alignment text follows
            // that resource table rather than a literal in this class.
            ResultAddressAlign = ResourceStrings.GetString2(6205);
            PaddingLeftLogo = 0;
            PaddingTopLogo = 0;
            PaddingTopAddress = 0;
            PaddingLeftAddress = 0;
            CustomReportId = null;
            CustomReportFaxId = null;
            CustomRequisitionReportId = null;
            CustomRequisitionReportFaxId = null;
            PasswordProtected = false;
            PasswordField = string.Empty;
            // Taken from the project resources, so the default copy text can change without
            // editing this class.
            AdditionalCopyText = Resources.AdditionalCopiesDefaultEmailBody;
        }

        public string Address
        {
            get
            {
                return this.address;
            }

            set
            {
                this.address = value;
            }
        }

        public string Fax
        {
            get
            {
                return this.fax;
            }

            set
            {
                this.fax = value;
            }
        }

        public string Url
        {
            get
            {
                return this.url;
            }

            set
            {
                this.url = value;
            }
        }

        public string Phone
        {
            get
            {
                return this.phone;
            }

            set
            {
                this.phone = value;
            }
        }

        public string Footer
        {
            get
            {
                return this.footer;
            }

            set
            {
                this.footer = value;
            }
        }

        /// <summary>
        /// Getter and setter pass the reference straight through; assigning null clears the logo.
        /// </summary>
        public byte[] Logo
        {
            get
            {
                return this.logo;
            }

            set
            {
                this.logo = value;
            }
        }

        public string LogoName
        {
            get
            {
                return this.logoName;
            }

            set
            {
                this.logoName = value;
            }
        }

        public byte[] LogoBlankRequisition
        {
            get
            {
                return this.logoBlankRequisition;
            }

            set
            {
                this.logoBlankRequisition = value;
            }
        }

        public string LogoBlankRequisitionName
        {
            get
            {
                return this.logoBlankRequisitionName;
            }

            set
            {
                this.logoBlankRequisitionName = value;
            }
        }

        public string LaboratoryNameHeader
        {
            get
            {
                return this.laboratoryNameHeader;
            }

            set
            {
                this.laboratoryNameHeader = value;
            }
        }

        public string CoverPageName
        {
            get
            {
                return this.coverPageName;
            }

            set
            {
                this.coverPageName = value;
            }
        }

        public bool ShowCollectionTime
        {
            get
            {
                return this.showCollectionTime;
            }

            set
            {
                this.showCollectionTime = value;
            }
        }

        /// <summary>
        /// The setter only assigns, so any ReportTypeEnum value is kept, including an integer cast
        /// to the enum that matches none of its declared names.
        /// </summary>
        public ReportTypeEnum ResultDefault 
        {
            get
            {
                return this.resultDefault;
            }

            set
            {
                this.resultDefault = value;
            }
        }

        public string ResultAddressAlign
        {
            get
            {
                return this.resultAddressAlign;
            }

            set
            {
                this.resultAddressAlign = value;
            }
        }

        public int PaddingLeftLogo
        {
            get
            {
                return this.paddingLeftLogo;
            }

            set
            {
                this.paddingLeftLogo = value;
            }
        }

        public int PaddingTopLogo
        {
            get
            {
                return this.paddingTopLogo;
            }

            set
            {
                this.paddingTopLogo = value;
            }
        }

        public int PaddingTopAddress
        {
            get
            {
                return this.paddingTopAddress;
            }

            set
            {
                this.paddingTopAddress = value;
            }
        }

        public int PaddingLeftAddress
        {
            get
            {
                return this.paddingLeftAddress;
            }

            set
            {
                this.paddingLeftAddress = value;
            }
        }

        public int CumulativeQuantityPreviousResult
        {
            get
            {
                return this.cumulativeQuantityPreviousResult;
            }

            set
            {
                this.cumulativeQuantityPreviousResult = value;
            }
        }

        public bool CumulativeIncludePending
        {
            get
            {
                return this.cumulativeIncludePending;
            }

            set
            {
                this.cumulativeIncludePending = value;
            }
        }

        /// <summary>
        /// Assigning null puts this id back into the constructor's unset state.
        /// </summary>
        public int? CustomReportId
        {
            get
            {
                return this.customReportId;
            }

            set
            {
                this.customReportId = value;
            }
        }

        public int? CustomReportFaxId
        {
            get
            {
                return this.customReportFaxId;
            }

            set
            {
                this.customReportFaxId = value;
            }
        }

        public int? CustomRequisitionReportId
        {
            get
            {
                return this.customRequisitionReportId;
            }

            set
            {
                this.customRequisitionReportId = value;
            }
        }

        public int? CustomRequisitionReportFaxId
        {
            get
            {
                return this.customRequisitionReportFaxId;
            }

            set
            {
                this.customRequisitionReportFaxId = value;
            }
        }

        public bool PasswordProtected
        {
            get
            {
                return this.passwordProtected;
            }

            set
            {
                this.passwordProtected = value;
            }
        }

        public string PasswordField
        {
            get
            {
                return this.passwordField;
            }

            set
            {
                this.passwordField = value;
            }
        }

        /// <summary>
        /// Assigning here replaces the resource default; a null value is stored as null, not turned
        /// back into the default.
        /// </summary>
        public string AdditionalCopyText
        {
            get
            {
                return this.additionalCopyText;
            }

            set
            {
                this.additionalCopyText = value;
            }
        }

        public bool HideLabTech
        {
            get
            {
                return this.hideLabTech;
            }

            set
            {
                this.hideLabTech = value;
            }
        }

        public bool RXVerificationInconsistency
        {
            get
            {
                return this.rxVerificationInconsistency;
            }

            set
            {
                this.rxVerificationInconsistency = value;
            }
        }

        public bool PresumptiveResult
        {
            get
            {
                return this.presumptiveResult;
            }

            set
            {
                this.presumptiveResult = value;
            }
        }
    }
}
