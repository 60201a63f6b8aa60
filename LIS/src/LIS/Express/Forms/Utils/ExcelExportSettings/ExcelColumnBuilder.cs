/*
 * Turns one export settings object into two parallel lists for an Excel export: the header texts
 * of the chosen columns, and the names of the matching ExcelExportDataDTO properties. Both lists
 * come from testing the same flags in the same order, so the header at position i and the property
 * name at position i describe the same column. Property names are not written as literals. Each
 * one is read back from a small expression tree built over the named property, so both public
 * methods can be called on their own. Neither method keeps any state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.Shared.Enums.ExcelExport;

namespace LIS.Express.Forms.Utils.ExcelExportSettings
{
    /// <summary>
    /// Holds only constants and static methods. No instance exists and nothing is cached between
    /// calls, so concurrent calls cannot affect each other.
    /// </summary>
    public static class ExcelColumnBuilder
    {
        /// <summary>
        /// These constants are the header texts shown to users. Only GetColumnNames uses them, so
        /// renaming one changes the exported header but not which property fills that column.
        /// </summary>
        private const string ORDER_NUMBER = "Order #";
        private const string COLLECTION_DATE = "Collection Date";
        private const string ORDERING_PHYSICIANS = "Ordering Physicians";
        private const string PRIMARY_PHYSICIAN = "Primary Physician";
        private const string MEDICATIONS = "Medications";
        private const string TESTS = "Tests";
        private const string TEST_COUNT = "Test Count";
        private const string PANELS_COUNT = "Panels Count";
        private const string SUPER_PANELS_COUNT = "Super Panels Count";
        private const string PATIENT_FIRSTNAME = "Patient First Name";
        private const string PATIENT_LASTNAME = "Patient Last Name";
        private const string PATIENT_GENDER = "Patient Gender";
        private const string PATIENT_BIRTHDATE = "Patient Birth Date";
        private const string PATIENT_SSN = "Patient SSN";
        private const string PATIENT_ID = "Patient ID";
        private const string PATIENT_CLIENT_CODE = "Client Code";
        private const string PATIENT_CLIENT = "Client Name";
        private const string PATIENT_ROOM = "Room";
        private const string PATIENT_BED = "Bed";
        private const string PATIENT_UNIT = "Unit";
        private const string BILL_TO = "Bill To";
        private const string BILL_TYPE = "Bill Type";
        private const string PAYER = "Insurance Name";
        private const string POLICY_NUMBER = "Policy Number";
        private const string DIAGNOSES = "Diagnosis";
        private const string TRAVEL_FEES = "Travel Fee";
        private const string ADDITIONAL_FEES = "Additional Fee";

        /// <summary>
        /// Returns one header per enabled flag, in a fixed order that GetFieldNames follows check
        /// for check. With no flags set, the result is an empty list. A null setting throws
        /// NullReferenceException at the first flag read.
        /// </summary>
        public static List<string> GetColumnNames(ExportSettingsDTO setting)
        {
            // A new list is made on every call, so callers may change the result freely.
            var results = new List<string>();
            // Each flag is tested on its own, so flags never depend on each other. The position of
            // a block sets that column's place in the sheet. For example, with only
            // ExportOrderNumber and ExportPatientSsn set, the result is "Order #", "Patient SSN".
            if (setting.ExportOrderNumber)
            {
                results.Add(ORDER_NUMBER);
            }

            if (setting.ExportCollectionDate)
            {
                results.Add(COLLECTION_DATE);
            }

            if (setting.ExportOrderingPhysicians)
            {
                results.Add(ORDERING_PHYSICIANS);
            }

            if (setting.ExportPrimaryPhysician)
            {
                results.Add(PRIMARY_PHYSICIAN);
            }

            if (setting.ExportMedications)
            {
                results.Add(MEDICATIONS);
            }

            // The header is "Tests" for both test modes. GetFieldNames picks the source property
            // by FilterTestMode, but this method does not read that mode at all.
            if (setting.ExportTest)
            {
                results.Add(TESTS);
            }

            if (setting.ExportTestCount)
            {
                results.Add(TEST_COUNT);
            }

            if (setting.ExportPanelsCount)
            {
                results.Add(PANELS_COUNT);
            }

            if (setting.ExportSuperPanelsCount)
            {
                results.Add(SUPER_PANELS_COUNT);
            }

            if (setting.ExportPatientFirstname)
            {
                results.Add(PATIENT_FIRSTNAME);
            }

            if (setting.ExportPatientLastname)
            {
                results.Add(PATIENT_LASTNAME);
            }

            if (setting.ExportPatientGender)
            {
                results.Add(PATIENT_GENDER);
            }

            if (setting.ExportPatientBirthdate)
            {
                results.Add(PATIENT_BIRTHDATE);
            }

            if (setting.ExportPatientSsn)
            {
                results.Add(PATIENT_SSN);
            }

            if (setting.ExportPatientId)
            {
                results.Add(PATIENT_ID);
            }

            if (setting.ExportPatientClientCode)
            {
                results.Add(PATIENT_CLIENT_CODE);
            }

            if (setting.ExportPatientClient)
            {
                results.Add(PATIENT_CLIENT);
            }

            if (setting.ExportPatientRoom)
            {
                results.Add(PATIENT_ROOM);
            }

            if (setting.ExportPatientBed)
            {
                results.Add(PATIENT_BED);
            }

            if (setting.ExportPatientUnit)
            {
                results.Add(PATIENT_UNIT);
            }

            if (setting.ExportBillTo)
            {
                results.Add(BILL_TO);
            }

            if (setting.ExportBillType)
            {
                results.Add(BILL_TYPE);
            }

            // The header reads "Insurance Name", and its paired property in GetFieldNames is
            // BillingPayerName. Any change here must keep the same position in both methods.
            if (setting.ExportPayer)
            {
                results.Add(PAYER);
            }

            // "Policy Number" pairs with BillingInsuranceId in GetFieldNames, not with a property
            // named after policy numbers.
            if (setting.ExportPolicyNumber)
            {
                results.Add(POLICY_NUMBER);
            }

            if (setting.ExportDiagnoses)
            {
                results.Add(DIAGNOSES);
            }

            if (setting.ExportTravelFees)
            {
                results.Add(TRAVEL_FEES);
            }

            if (setting.ExportAdditionalFees)
            {
                results.Add(ADDITIONAL_FEES);
            }

            // The count equals the number of true flags. Any change to the order above must be
            // made the same way in GetFieldNames, or headers will sit over the wrong data.
            return results;
        }

        /// <summary>
        /// Returns the property names that feed each enabled column, in the same order as
        /// GetColumnNames, so the two results zip into header and property pairs. Each block builds
        /// the lambda e =&gt; e.Property and passes it to GetFieldName, which reads the name back
        /// from the lambda's text. With no flags set, the result is empty. Unlike GetColumnNames,
        /// this method can throw when ExportTest is set, depending on FilterTestMode.
        /// </summary>
        public static List<string> GetFieldNames(ExportSettingsDTO setting)
        {
            var results = new List<string>();

            // The flag order must match GetColumnNames exactly. Adding a column means adding a
            // header constant there and a block here at the same position.
            if (setting.ExportOrderNumber)
            {
                // The parameter is named "e", and the name carries no dot. That keeps the property
                // name in the second piece when GetFieldName splits the body text on '.'.
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                // Expression.Lambda with a generic delegate type checks that the property's type
                // fits the delegate's return type and throws ArgumentException if it does not. So
                // every string-typed lambda here relies on its property being declared as string.
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.Code))),
                    param);

                // The overload is chosen by the static type of code. A Func returning string goes
                // to the first GetFieldName.
                results.Add(GetFieldName(code));
            }

            if (setting.ExportCollectionDate)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.CollectionDateDisplay))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportOrderingPhysicians)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.OrderingPhysiciansDisplay))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPrimaryPhysician)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.PrimaryPhysicianDisplay))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportMedications)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.MedicationsDisplay))),
                    param);

                results.Add(GetFieldName(code));
            }

            // Only one of two display properties is added, so this flag still contributes exactly
            // one name and keeps the positions aligned with the single "Tests" header.
            if (setting.ExportTest)
            {
                // The mode picks which test display property fills the "Tests" column. It is read
                // only when ExportTest is true, so an unexpected mode is harmless while that flag
                // is off.
                switch (setting.FilterTestMode)
                {
                    // Root mode takes RootTestsDisplay.
                    case TestMode.Root:
                        {
                            var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                            var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                                System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.RootTestsDisplay))),
                                param);

                            results.Add(GetFieldName(code));
                        }
                        break;
                    // Test mode takes TestsDisplay.
                    case TestMode.Test:
                        {
                            var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                            var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                                System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.TestsDisplay))),
                                param);

                            results.Add(GetFieldName(code));
                        }
                        break;
                    // Any other TestMode value throws, and the partial list built so far is
                    // dropped. GetColumnNames would still list "Tests" for the same settings, so
                    // callers see the failure here and not as a mismatch.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // The three count columns build a lambda returning int, because Expression.Lambda
            // would reject an int property behind a string delegate. These calls resolve to the
            // int overload of GetFieldName.
            if (setting.ExportTestCount)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                // Func<ExcelExportDataDTO, int> relies on TestCount being declared as int. Any
                // other type makes Lambda throw when the expression is built.
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, int>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.TestCount))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPanelsCount)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, int>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.PanelCount))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportSuperPanelsCount)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, int>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.SuperPanelCount))),
                    param);

                results.Add(GetFieldName(code));
            }

            // From here to the end, every block is again string-typed and follows the same
            // pattern, differing only in the flag and the property passed to GetProperty.
            if (setting.ExportPatientFirstname)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.FirstName))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientLastname)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.LastName))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientGender)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.Gender))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientBirthdate)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(
                        param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.PatientDoBDisplay))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientSsn)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.Ssn))), param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientId)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.PatientId))), param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientClientCode)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.ClientCode))), param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientClient)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.ClientName))), param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientRoom)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.Room))), param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientBed)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.Bed))), param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportPatientUnit)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.Unit))), param);

                results.Add(GetFieldName(code));
            }

            // The "Bill To" header is filled from BillToDisplay.
            if (setting.ExportBillTo)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.BillToDisplay))), param);

                results.Add(GetFieldName(code));
            }

            // The "Bill Type" header is filled from BillingBillType.
            if (setting.ExportBillType)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.BillingBillType))),
                    param);

                results.Add(GetFieldName(code));
            }

            // The "Insurance Name" header is filled from BillingPayerName.
            if (setting.ExportPayer)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.BillingPayerName))),
                    param);

                results.Add(GetFieldName(code));
            }

            // The "Policy Number" header is filled from BillingInsuranceId.
            if (setting.ExportPolicyNumber)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.BillingInsuranceId))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportDiagnoses)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.DiagnosisDisplay))),
                    param);

                results.Add(GetFieldName(code));
            }

            if (setting.ExportTravelFees)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.TravelFeesDisplay))),
                    param);

                results.Add(GetFieldName(code));
            }

            // Additional fees is the last column in both methods. A new block goes after it only
            // if its header is also appended last in GetColumnNames.
            if (setting.ExportAdditionalFees)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(ExcelExportDataDTO), "e");
                var code = System.Linq.Expressions.Expression.Lambda<Func<ExcelExportDataDTO, string>>(
                    System.Linq.Expressions.Expression.Property(param, typeof(ExcelExportDataDTO).GetProperty(nameof(ExcelExportDataDTO.AdditionalFeesDisplay))),
                    param);

                results.Add(GetFieldName(code));
            }

            // The count equals the number of true flags, the same as GetColumnNames for any
            // setting that did not throw.
            return results;
        }

        /// <summary>
        /// Gets a property name from a single member access lambda by reading the text of its body.
        /// It expects the body to be a direct property access on the parameter.
        /// </summary>
        private static string GetFieldName(System.Linq.Expressions.Expression<Func<ExcelExportDataDTO, string>> expr)
        {
            // For e => e.Code, the body is a MemberExpression, and its ToString gives "e.Code".
            var body = expr.Body.ToString();
            // Splitting "e.Code" on '.' gives "e" and "Code", and index 1 is returned, so the
            // result is "Code". This works only while the parameter name has no dot and the body
            // is a single member access. A body like e.A.B would return only "A".
            return body.Split('.')[1];
        }

        /// <summary>
        /// Same steps as the string overload, for int-returning lambdas. It is needed because an
        /// Expression of Func returning int cannot convert to an Expression of Func returning
        /// string. For e =&gt; e.PanelCount, the body text "e.PanelCount" splits to give
        /// "PanelCount".
        /// </summary>
        private static string GetFieldName(System.Linq.Expressions.Expression<Func<ExcelExportDataDTO, int>> expr)
        {
            var body = expr.Body.ToString();
            return body.Split('.')[1];
        }
    }
}
