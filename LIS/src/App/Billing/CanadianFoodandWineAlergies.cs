/*
 * Defines the column set of a grid whose rows are InvoiceClientPatientDTO objects by feeding one
 * builder through a chain of calls, each returning the builder that the next call extends, so
 * columns are added in source order. Each column gets a hand-built expression tree that reads one
 * property of the row, found by its getter name through reflection, plus a configuration delegate.
 * Those delegates live in static fields and are created on first use, so every later call reuses
 * the same delegate objects. After the SubTotal column, a Sum summary over the same property is
 * attached before the remaining columns are added.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace App.Billing
{
    internal partial class BillingChargeMenu : ScannerForm
    {
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Cached delegate for the integer Id column; null until BuildColumns first runs, then
        /// shared by every later call because the field is static.
        /// </summary>
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int>> InvoiceIntSetter;
        /// <summary>
        /// Cached delegate for the decimal SubTotal column; the SubTotal summary added right after
        /// that column does not use it.
        /// </summary>
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal>> InvoiceAmountSetter;
        /// <summary>
        /// Cached delegate for the Charges column, whose value is the whole list of
        /// ChargeClientPatientDTO items rather than a scalar.
        /// </summary>
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>>> InvoiceChargesSetter;
        /// <summary>
        /// Cached delegate for the nullable PatientDoB column; the type argument must stay
        /// DateTime? to match the getter, or the lambda for that column cannot be built.
        /// </summary>
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, DateTime?>> InvoiceDateSetter;
        /// <summary>
        /// Cached delegate for the OrderJobStatus column, typed by the OrderRequisitionStatus enum;
        /// the OrderStatus column is a separate string column with its own delegate.
        /// </summary>
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, global::MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>> InvoiceStatusSetter;
        /// <summary>
        /// Cached delegate for the PatientCode column; the numbered string fields are not in column
        /// order, and this pairing is set by the code in BuildColumns alone.
        /// </summary>
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter1;
        /// <summary>
        /// Cached delegate for the BillingStatus column, the last string column added.
        /// </summary>
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter10;
        /// <summary>
        /// Cached delegate for the Code column; fields 3 to 9 go, in that order, to PatientClient,
        /// PatientLastName, PatientFirstName, Tests, OrderStatus, Physicians and CollectionDate.
        /// </summary>
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter2;
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter3;
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter4;
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter5;
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter6;
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter7;
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter8;
        public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextSetter9;
        /// <summary>
        /// Adds fifteen columns and one summary to the given builder, always in the same order.
        /// Property names are plain strings, so renaming or retyping a DTO property still compiles
        /// but fails here at run time: a missing getter makes Expression.Property throw
        /// ArgumentNullException, and a getter whose return type differs from the lambda's Func
        /// result makes Expression.Lambda throw ArgumentException.
        /// </summary>
        internal void BuildColumns(
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> builder
        )
        {
            // The caller's builder is the start of the chain; every column after this one is added
            // to the builder returned by the previous call.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> columns = builder;
            // The body and the parameter list of the next lambda share this one object; a body
            // that used a different ParameterExpression could not be compiled. The name from
            // resource key 82407 only labels the parameter and does not change which property is
            // read.
            ParameterExpression parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(82407)
            );
            // The Id getter is looked up on LISDTO, not on the row type, with the public-only
            // overload of GetMethod, so a non-public Id getter would not be found. For
            // Expression.Property to accept it, the row type must be usable as a LISDTO instance.
            Expression<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int>> idSelector =
                Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int>>(
                    
                        Expression.Property(
                            parameter,
                            typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_Id", new System.Type[0])
                        ),
                    new ParameterExpression[1] { parameter }
                );
            // Reads the cache once into a local so the same delegate is both checked and passed
            // on.
            Action<
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int>
            > idSetter = InvoiceIntSetter;
            // Only the first call ever finds the field null; every later call skips straight to
            // adding the column.
            if (idSetter == null)
            {
                // The delegate is bound to the method on Instance, so it calls that object's
                // ConfigureInvoiceIdColumn whenever the builder invokes it.
                idSetter = new Action<
                    GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int>
                >(Instance.ConfigureInvoiceIdColumn);
                // Stores the new delegate so that later BuildColumns calls pass the same object
                // instead of allocating another.
                InvoiceIntSetter = idSetter;
            }
            // The Id column is the first column. The trailing arguments (four nulls, false,
            // Priority2.None, null, false) are the same in every AddTextColumn call here.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withId =
                columns.AddTextColumn(idSelector, idSetter, null, null, null, null, false, Priority2.None, null, false);
            // Each column gets a new parameter for its own lambda; this one also takes its name
            // from resource key 82407.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(82407)
            );
            // The PatientCode getter is searched with public, non-public and instance flags and an
            // empty parameter-type array, so only a parameterless instance getter can match,
            // whatever its visibility.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withPatientCode =
                withId.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_PatientCode",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter1
                        ?? (InvoiceTextSetter1 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceNumberColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // From here on most parameters are named from resource key 5938; OrderStatus is the
            // only later column that returns to key 82407.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // Adds the Code column; the ?? assignment creates and caches InvoiceTextSetter2 on the
            // first call and reuses it afterwards, the same effect as the explicit null check used
            // for Id.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withCode =
                withPatientCode.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_Code",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter2
                        ?? (InvoiceTextSetter2 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceSortedColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the PatientClient lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // Adds the PatientClient column as a string column with InvoiceTextSetter3, which is
            // bound to ConfigureInvoiceNameColumn.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withClient =
                withCode.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_PatientClient",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter3
                        ?? (InvoiceTextSetter3 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceNameColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the PatientLastName lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // Adds PatientLastName with InvoiceTextSetter4. The configuration method is chosen
            // only by the delegate bound here, so swapping a Configure method means changing this
            // line, not the property name.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withLastName =
                withClient.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_PatientLastName",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter4
                        ?? (InvoiceTextSetter4 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceStatusColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the PatientFirstName lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // Adds PatientFirstName right after the last name; the order of these calls is the
            // order in which the columns are added.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withFirstName =
                withLastName.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_PatientFirstName",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter5
                        ?? (InvoiceTextSetter5 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceDescriptionColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the date-of-birth lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // The lambda is typed Func<row, DateTime?>, so PatientDoB must return a nullable
            // DateTime exactly; a non-nullable DateTime getter would make Expression.Lambda throw
            // ArgumentException.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withDateOfBirth =
                withFirstName.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, DateTime?>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_PatientDoB",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceDateSetter
                        ?? (InvoiceDateSetter = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, DateTime?>
                        >(Instance.ConfigureInvoiceDateColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the Tests lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // Adds the Tests column, read as a single string value per row, configured through
            // InvoiceTextSetter6.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withTests =
                withDateOfBirth.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_Tests",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter6
                        ?? (InvoiceTextSetter6 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceCodeColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for OrderStatus, named from key 82407 like the Id and PatientCode
            // parameters.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(82407)
            );
            // OrderStatus is read as a string here, unlike OrderJobStatus further down, which is
            // read as the OrderRequisitionStatus enum; the two use different cached delegates.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withOrderStatus =
                withTests.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_OrderStatus",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter7
                        ?? (InvoiceTextSetter7 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceCaptionColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the SubTotal column lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // SubTotal is the only decimal column, so it is the only one that uses
            // InvoiceAmountSetter and ConfigureInvoiceTotalColumn.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withSubTotal =
                withOrderStatus.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_SubTotal",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceAmountSetter
                        ?? (InvoiceAmountSetter = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal>
                        >(Instance.ConfigureInvoiceTotalColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // The summary gets its own parameter and lambda, built the same way as the column's,
            // rather than reusing the column's expression.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // Attaches a DevExpress Sum summary over SubTotal to the builder that already holds
            // the SubTotal column. For rows with SubTotal 10.50 and 4.25 the summed value is
            // 14.75. The third argument is a resource string and the fourth is null.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withSubTotalSummary =
                withSubTotal.AddColumnSummary(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_SubTotal",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    DevExpress.Data.SummaryItemType.Sum,
                    ResourceStrings.GetString2(408500), null
                );
            // New parameter for the Physicians lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // Columns resume after the summary; Physicians is added to the builder returned by
            // AddColumnSummary, so the summary call sits between the SubTotal and Physicians
            // columns.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withPhysicians =
                withSubTotalSummary.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_Physicians",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter8
                        ?? (InvoiceTextSetter8 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceBalanceColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the CollectionDate lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // CollectionDate is read as a string, not a DateTime, so it uses a string delegate and
            // not InvoiceDateSetter.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withCollectionDate =
                withPhysicians.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_CollectionDate",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter9
                        ?? (InvoiceTextSetter9 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceDueColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the BillingStatus lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // Adds BillingStatus with InvoiceTextSetter10, the last of the ten string delegates to
            // be bound.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withBillingStatus =
                withCollectionDate.AddTextColumn(
                    Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>>(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_BillingStatus",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceTextSetter10
                        ?? (InvoiceTextSetter10 = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>
                        >(Instance.ConfigureInvoiceHiddenColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the OrderJobStatus lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // The Func result type is the OrderRequisitionStatus enum, which must match the
            // getter's return type exactly; the matching delegate field is InvoiceStatusSetter.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withJobStatus =
                withBillingStatus.AddTextColumn(
                    Expression.Lambda<
                        Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>
                    >(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_OrderJobStatus",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceStatusSetter
                        ?? (InvoiceStatusSetter = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>
                        >(Instance.ConfigureOrderStatusColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            // New parameter for the Charges lambda.
            parameter = Expression.Parameter(
                typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO),
                ResourceStrings.GetString2(5938)
            );
            // The last column added. Its value is the IList of ChargeClientPatientDTO from each
            // row, passed whole to AddTextColumn with InvoiceChargesSetter; the getter must return
            // exactly that IList type for the lambda to build.
            GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> withCharges =
                withJobStatus.AddTextColumn(
                    Expression.Lambda<
                        Func<
                            MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO,
                            System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>
                        >
                    >(
                        
                            Expression.Property(
                                parameter,
                                typeof(
                                    MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO
                                ).GetMethod(
                                    "get_Charges",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic,
                                    null,
                                    new System.Type[0],
                                    null
                                )
                            ),
                        new ParameterExpression[1] { parameter }
                    ),
                    InvoiceChargesSetter
                        ?? (InvoiceChargesSetter = new Action<
                            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>>
                        >(Instance.ConfigureInvoiceChargesColumn)),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
        }
    }
    }
}
