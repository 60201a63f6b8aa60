namespace LIS.Properties {
    using System.Resources;
    
    public partial class Resources {

        public static System.Drawing.Bitmap Down_Dark
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Down_Dark", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Down_Tall
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Down_Tall", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Down_Tall_Dark
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Down_Tall_Dark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate Code.
        /// </summary>
        public static string DuplicateCodeAlert
        {
            get
            {
                return ResourceManager.GetString("DuplicateCodeAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate Test.
        /// </summary>
        public static string DuplicateTest
        {
            get
            {
                return ResourceManager.GetString("DuplicateTest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DX_rule_copier_16
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DX_rule_copier_16", resourceCulture)));
            }
        }

        public static string DxTemplate
        {
            get
            {
                return ResourceManager.GetString("DxTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap EDI_log_16
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EDI_log_16", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap EDI_log_48
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EDI_log_48", resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Edit_Black
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Edit_Black", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Edit_Ligth
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Edit_Ligth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap edit_oclimg16
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("edit_oclimg16", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Edit_red
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Edit_red", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you are trying to edit a patient?.
        /// </summary>
        public static string EditingPatientConfirmation
        {
            get
            {
                return ResourceManager.GetString("EditingPatientConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap EditMultiple
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EditMultiple", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Editor
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Editor", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element is already added..
        /// </summary>
        public static string ElementAlredyExists
        {
            get
            {
                return ResourceManager.GetString("ElementAlredyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of elements must be lower than 1000..
        /// </summary>
        public static string ElementAmountRestriction1000
        {
            get
            {
                return ResourceManager.GetString("ElementAmountRestriction1000", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap eligibility_check
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("eligibility_check", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Email_notification_settings
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Email_notification_settings", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Email_notification_settings_48
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Email_notification_settings_48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is already a person with this email address in the system. Please set another Email address..
        /// </summary>
        public static string EmailAddressNotAvailable
        {
            get
            {
                return ResourceManager.GetString("EmailAddressNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email address already exist..
        /// </summary>
        public static string EmailExist
        {
            get
            {
                return ResourceManager.GetString("EmailExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Employees_16
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Employees_16", resourceCulture)));
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Employees_48
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Employees_48", resourceCulture)));
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Employer_16
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Employer_16", resourceCulture)));
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Employers_48
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Employers_48", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All fields are required and can not be empty.
        /// </summary>
        public static string EmptyFieldsWarning
        {
            get
            {
                return ResourceManager.GetString("EmptyFieldsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty Invoice fields found. All invoice fields are mandatory and can not be empty. .
        /// </summary>
        public static string EmptyInvoiceFieldText
        {
            get
            {
                return ResourceManager.GetString("EmptyInvoiceFieldText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please specify the message..
        /// </summary>
        public static string EmptyMessage
        {
            get
            {
                return ResourceManager.GetString("EmptyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more panels has an empty field. .
        /// </summary>
        public static string EmptyPanelErrorMsg
        {
            get
            {
                return ResourceManager.GetString("EmptyPanelErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must specify at least one panel..
        /// </summary>
        public static string EmptyPanels
        {
            get
            {
                return ResourceManager.GetString("EmptyPanels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty Payment fields found. All payment fields are mandatory and can not be empty. .
        /// </summary>
        public static string EmptyPaymentFieldText
        {
            get
            {
                return ResourceManager.GetString("EmptyPaymentFieldText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No payment is selected and the default payment selections option is not enabled. Please select a payment or check the default selections option. .
        /// </summary>
        public static string EmptyPaymentSelection
        {
            get
            {
                return ResourceManager.GetString("EmptyPaymentSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select at least one client.
        /// </summary>
        public static string EmptySelectionClient
        {
            get
            {
                return ResourceManager.GetString("EmptySelectionClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select at least one employee.
        /// </summary>
        public static string EmptySelectionEmployee
        {
            get
            {
                return ResourceManager.GetString("EmptySelectionEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nothing Selected or has an empty value. You must select or type something in order to save..
        /// </summary>
        public static string EmptySelectionError
        {
            get
            {
                return ResourceManager.GetString("EmptySelectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select at least one reference laboratory.
        /// </summary>
        public static string EmptySelectionReferenceLab
        {
            get
            {
                return ResourceManager.GetString("EmptySelectionReferenceLab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select at least one test.
        /// </summary>
        public static string EmptySelectionTest
        {
            get
            {
                return ResourceManager.GetString("EmptySelectionTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State cannot be empty..
        /// </summary>
        public static string EmptyState
        {
            get
            {
                return ResourceManager.GetString("EmptyState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ({0}) Enabled.
        /// </summary>
        public static string EnabledAdditionalCopyTextFormat
        {
            get
            {
                return ResourceManager.GetString("EnabledAdditionalCopyTextFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a number..
        /// </summary>
        public static string EnterNumber
        {
            get
            {
                return ResourceManager.GetString("EnterNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter valid billing units.
        /// </summary>
        public static string EnterValidBillingUnits
        {
            get
            {
                return ResourceManager.GetString("EnterValidBillingUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid Patient ID.
        /// </summary>
        public static string EnterValidPatientId
        {
            get
            {
                return ResourceManager.GetString("EnterValidPatientId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid SSN.
        /// </summary>
        public static string EnterValidSSN
        {
            get
            {
                return ResourceManager.GetString("EnterValidSSN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field: {0}, already exists.
        /// </summary>
        public static string EntityFieldExists
        {
            get
            {
                return ResourceManager.GetString("EntityFieldExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item was not added check for duplicated values or empty fields.
        /// </summary>
        public static string EntityNotAdded
        {
            get
            {
                return ResourceManager.GetString("EntityNotAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The entity {0}, can not be associated..
        /// </summary>
        public static string EntityNotAssociated
        {
            get
            {
                return ResourceManager.GetString("EntityNotAssociated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entity: {0}, is not available for the operation at this moment..
        /// </summary>
        public static string EntityNotAvailable
        {
            get
            {
                return ResourceManager.GetString("EntityNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more entities hast unsaved changes..
        /// </summary>
        public static string EntityUnsavedChanges
        {
            get
            {
                return ResourceManager.GetString("EntityUnsavedChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Adding.
        /// </summary>
        public static string ErrorAddingCaption
        {
            get
            {
                return ResourceManager.GetString("ErrorAddingCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The ratio between numerator and denominator test are different. Please be sure numerator and denominator have same reference units..
        /// </summary>
        public static string ErrorComoboTestRatioConfiguration
        {
            get
            {
                return ResourceManager.GetString("ErrorComoboTestRatioConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This zip code is not active.  Click &amp;quot;Revert&amp;quot; to change the name of the zip code..
        /// </summary>
        public static string ErrorInactiveZipCode
        {
            get
            {
                return ResourceManager.GetString("ErrorInactiveZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Updating.
        /// </summary>
        public static string ErrorUpdatingCaption
        {
            get
            {
                return ResourceManager.GetString("ErrorUpdatingCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was an error verifying the name.  Please try again..
        /// </summary>
        public static string ErrorVerifyingName
        {
            get
            {
                return ResourceManager.GetString("ErrorVerifyingName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Excel
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Excel", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap excel_16
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("excel_16", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap excel_16_v5
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("excel_16_v5", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap exclamation_16
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("exclamation_16", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while trying to execute the lazy and batch query..
        /// </summary>
        public static string ExecuteLazyError
        {
            get
            {
                return ResourceManager.GetString("ExecuteLazyError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error has occured due to the database beeing out of sync. Please contact technical support..
        /// </summary>
        public static string ExistsBilledEntitiesWithoutCptCode
        {
            get
            {
                return ResourceManager.GetString("ExistsBilledEntitiesWithoutCptCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The order can not be saved. One or more tests values are empty or incorrect, please place an X in the empty training fields or in the wrong values..
        /// </summary>
        public static string ExistsEmptyValues
        {
            get
            {
                return ResourceManager.GetString("ExistsEmptyValues", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are you sure to exit?.
        /// </summary>
        public static string ExitApp
        {
            get
            {
                return ResourceManager.GetString("ExitApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Expand
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Expand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Expand_img16
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Expand_img16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Export
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Export", resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap export_icon
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("export_icon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error on exporting to Excel. It can not has open files..
        /// </summary>
        public static string ExportError
        {
            get
            {
                return ResourceManager.GetString("ExportError", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap ExportToCSV
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("ExportToCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must enter an expression..
        /// </summary>
        public static string ExpressionRequired
        {
            get
            {
                return ResourceManager.GetString("ExpressionRequired", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Facility_census {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Facility_census", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Facility_img16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Facility_img16", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Facility_Monthly_Census_48 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Facility_Monthly_Census_48", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed loading account licenses..
        /// </summary>
        public static string FailedLoadingAccountLicenses
        {
            get
            {
                return ResourceManager.GetString("FailedLoadingAccountLicenses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The report could not be sent to the specified receiver..
        /// </summary>
        public static string FailReportSent
        {
            get
            {
                return ResourceManager.GetString("FailReportSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Fax_Icon
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Fax_Icon", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Fax_Icon1
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Fax_Icon1", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fax number already exist..
        /// </summary>
        public static string FaxExist
        {
            get
            {
                return ResourceManager.GetString("FaxExist", resourceCulture);
            }
        }
       
        public static string ficticiousCptCode
        {
            get
            {
                return ResourceManager.GetString("ficticiousCptCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The property {0} does not exists on {1}.
        /// </summary>
        public static string FieldDoesNotExistsOnEntity
        {
            get
            {
                return ResourceManager.GetString("FieldDoesNotExistsOnEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0} must be of the type: {1}.
        /// </summary>
        public static string FieldMustBeOfType
        {
            get
            {
                return ResourceManager.GetString("FieldMustBeOfType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0} must be set if field {1} is not empty.
        /// </summary>
        public static string FieldMustBeSetIfFieldIsSet
        {
            get
            {
                return ResourceManager.GetString("FieldMustBeSetIfFieldIsSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: one or more field values already exists. Please input unique field values to avoid errors..
        /// </summary>
        public static string FieldUniqueConstrain
        {
            get
            {
                return ResourceManager.GetString("FieldUniqueConstrain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: one or more field values already exists. Are you sure you do want to save?..
        /// </summary>
        public static string FieldUniqueConstrainConfirmSave
        {
            get
            {
                return ResourceManager.GetString("FieldUniqueConstrainConfirmSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning, field value already exists. Are you sure you do want to save?..
        /// </summary>
        public static string FieldUniqueConstrainConfirmSaveSingle
        {
            get
            {
                return ResourceManager.GetString("FieldUniqueConstrainConfirmSaveSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: field value already exists. Please input a unique field value to avoid errors..
        /// </summary>
        public static string FieldUniqueConstrainSingle
        {
            get
            {
                return ResourceManager.GetString("FieldUniqueConstrainSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: one or more field values already exists. Are you sure you dowant to proceed?.
        /// </summary>
        public static string FieldUniqueConstraintWithSearch
        {
            get
            {
                return ResourceManager.GetString("FieldUniqueConstraintWithSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The File &apos;{0}&apos; cannot be downloaded because it was not found on the server..
        /// </summary>
        public static string FileNotFound
        {
            get
            {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File not found..
        /// </summary>
        public static string FileNotFoundAlert
        {
            get
            {
                return ResourceManager.GetString("FileNotFoundAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Filter
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Filter", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The filtered invoice has new payments or orders? .
        /// </summary>
        public static string FilteredInvoicesAlert
        {
            get
            {
                return ResourceManager.GetString("FilteredInvoicesAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must specify an understandable value for the field that is being filtered..
        /// </summary>
        public static string FilterFieldMessage
        {
            get
            {
                return ResourceManager.GetString("FilterFieldMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Finalized.. 
        /// </summary>
        public static string FinalReportComments
        {
            get
            {
                return ResourceManager.GetString("FinalReportComments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Find_and_Edit
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Find_and_Edit", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Find_Edit_48
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Find_Edit_48", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find, Edit and Submit Orders.
        /// </summary>
        public static string FindAndEdit
        {
            get
            {
                return ResourceManager.GetString("FindAndEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap findEditOrder_img91
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("findEditOrder_img91", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Finding
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Finding", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Findings_16
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Findings_16", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Findings_48
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Findings_48", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find LivePoint Orders.
        /// </summary>
        public static string FindLivePointOrdersCaption
        {
            get
            {
                return ResourceManager.GetString("FindLivePointOrdersCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find Pending For Bill Orders.
        /// </summary>
        public static string FindPendingForBillOrdersCaption
        {
            get
            {
                return ResourceManager.GetString("FindPendingForBillOrdersCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find Practice Fusion Orders.
        /// </summary>
        public static string FindPractifusionOrdersCaption
        {
            get
            {
                return ResourceManager.GetString("FindPractifusionOrdersCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find Rebilled Orders.
        /// </summary>
        public static string FindRebilledOrdersCaption
        {
            get
            {
                return ResourceManager.GetString("FindRebilledOrdersCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find Waived Orders.
        /// </summary>
        public static string FindWaivedOrdersCaption
        {
            get
            {
                return ResourceManager.GetString("FindWaivedOrdersCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string FixedLeft
        {
            get
            {
                return ResourceManager.GetString("FixedLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string FixedRight
        {
            get
            {
                return ResourceManager.GetString("FixedRight", resourceCulture);
            }
        }
    }
}
