/*
 * Configures the patient grid and provides small helper classes that call patient, billing and
 * diagnosis services. BindPatientGrid binds rows from PatientQuery through ProjectPatientDto and
 * builds one expression-tree selector per PatientDTO property. It chains ConfigureColumn calls,
 * each returning the grid for the next, then attaches a filter and toolbar items whose clicks go
 * to SearchState.Owner. The helper classes keep their inputs in public fields that the caller must
 * set before calling their method. The comment and diagnosis methods resolve IProviderService from
 * GlobalConfiguration.Current.Services and create a new service on every call.
 */
using System;
using System.Collections.Generic;
using LIS.Express.Core.BarItems;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace App.Billing
{
    partial class PatientForm: GridForm
    {
        private sealed partial class MappingScope
        {
            /// <summary>
            /// Each column selector is built by hand as an expression tree from the getter's
            /// MethodInfo. If a PatientDTO property is renamed, GetMethod returns null and
            /// Expression.Property throws, so the mismatch shows up when the grid is bound, not at
            /// compile time.
            /// </summary>
            internal void BindPatientGrid(EntityGrid<Patient, PatientDTO> grid)
            {
                // Rows come from PatientQuery and are projected with ProjectPatientDto using the
                // FeedBack data source type, with multi-select turned on. Every later call works
                // on the grid returned by the previous one.
                EntityGrid<Patient, PatientDTO> boundGrid = grid.BindRows(PatientQuery, ProjectPatientDto, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack).WithMultiSelect(true);
                // The parameter name comes from resource key 82407, and the same key is reused for
                // every selector below.
                System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                // The selector is the lambda p => p.Code. It is an Expression rather than a
                // compiled Func, so ConfigureColumn receives the tree itself.
                System.Linq.Expressions.Expression<Func<PatientDTO, string>> codeSelector = System.Linq.Expressions.Expression.Lambda<System.Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_Code", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter});
                // The configurator is cached on PatientForm.DelegateCache.SetPatientMiddleName. It
                // is created from DelegateCache.Instance.ConfigureDisplayedColumn only while that
                // member is null, so later binds reuse the same delegate. The columns below use
                // the same lazy pattern written inline with ??.
                Action<GridColumnBuilder2<PatientDTO, string>> configureCode = PatientForm.DelegateCache.SetPatientMiddleName;
                if (configureCode == null)
                {
                    configureCode = new System.Action<GridColumnBuilder2<PatientDTO, string>>(PatientForm.DelegateCache.Instance.ConfigureDisplayedColumn);
                    PatientForm.DelegateCache.SetPatientMiddleName = configureCode;
                }
                // Every ConfigureColumn call in this chain passes the same trailing arguments:
                // null, null, null, false, Priority2.None, null, false. Only the selector and the
                // configurator differ.
                EntityGrid<Patient, PatientDTO> withCode = boundGrid.ConfigureColumn<string>(codeSelector, configureCode, null, null, null, false, Priority2.None, null, false);
                // Each selector gets a new ParameterExpression, and each lambda refers only to its
                // own parameter.
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                // LastName, FirstName, MiddleName and Gender pass null as the configurator. These
                // columns get no extra setup here.
                EntityGrid<Patient, PatientDTO> withLastName = withCode.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_LastName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), null, null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                EntityGrid<Patient, PatientDTO> withFirstName = withLastName.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_FirstName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), null, null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                EntityGrid<Patient, PatientDTO> withMiddleName = withFirstName.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_MiddleName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), null, null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                // BirthDate is a DateTime?, so the column, its lambda and its configurator must
                // all use Nullable<DateTime>. ConfigureDateColumn is cached in
                // SetPatientBirthDate.
                EntityGrid<Patient, PatientDTO> withBirthDate = withMiddleName.ConfigureColumn<System.Nullable<System.DateTime>>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, System.Nullable<System.DateTime>>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_BirthDate", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), PatientForm.DelegateCache.SetPatientBirthDate ?? (PatientForm.DelegateCache.SetPatientBirthDate = new System.Action<GridColumnBuilder2<PatientDTO, System.Nullable<System.DateTime>>>(PatientForm.DelegateCache.Instance.ConfigureDateColumn)), null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                EntityGrid<Patient, PatientDTO> withGender = withBirthDate.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_Gender", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), null, null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                // ClientName is configured by ConfigureNameColumn, which is cached in
                // SetPatientPreferredName.
                EntityGrid<Patient, PatientDTO> withClientName = withGender.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_ClientName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), PatientForm.DelegateCache.SetPatientPreferredName ?? (PatientForm.DelegateCache.SetPatientPreferredName = new System.Action<GridColumnBuilder2<PatientDTO, string>>(PatientForm.DelegateCache.Instance.ConfigureNameColumn)), null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                // CityName is configured by ConfigureCodeColumn, which is cached in
                // SetPatientPhone.
                EntityGrid<Patient, PatientDTO> withCityName = withClientName.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_CityName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), PatientForm.DelegateCache.SetPatientPhone ?? (PatientForm.DelegateCache.SetPatientPhone = new System.Action<GridColumnBuilder2<PatientDTO, string>>(PatientForm.DelegateCache.Instance.ConfigureCodeColumn)), null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                // StateName is configured by ConfigureNoteColumn, which is cached in
                // SetPatientEmail.
                EntityGrid<Patient, PatientDTO> withStateName = withCityName.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PatientDTO).GetMethod("get_StateName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), PatientForm.DelegateCache.SetPatientEmail ?? (PatientForm.DelegateCache.SetPatientEmail = new System.Action<GridColumnBuilder2<PatientDTO, string>>(PatientForm.DelegateCache.Instance.ConfigureNoteColumn)), null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PatientDTO), ResourceStrings.GetString2(82407));
                // The last column's getter, StatusFormatted, is looked up on LISDTO while the
                // lambda parameter stays PatientDTO. ConfigureLabelColumn is cached in
                // SetPatientNotes. After that column the grid takes SearchState.PatientFilter and
                // gets its first toolbar item. Its handler is bound to SearchState.Owner right
                // now, so Owner must already be set when this method runs.
                EntityGrid<Patient, PatientDTO> withOrderMenu = withStateName.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PatientDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(LISDTO).GetMethod("get_StatusFormatted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[]{parameter}), PatientForm.DelegateCache.SetPatientNotes ?? (PatientForm.DelegateCache.SetPatientNotes = new System.Action<GridColumnBuilder2<PatientDTO, string>>(PatientForm.DelegateCache.Instance.ConfigureLabelColumn)), null, null, null, false, Priority2.None, null, false).WithFilter(SearchState.PatientFilter).AddBarItemTree(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(304586),
                    Caption = ResourceStrings.GetString2(382338),
                    Image = LIS.Properties.Resources.NewOrder1,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(SearchState.Owner.OnUnitsMenuClickAsync)
                });
                // Each AddBarItemTree call returns the grid, so the toolbar items are added in the
                // order written.
                EntityGrid<Patient, PatientDTO> withStandingOrderMenu = withOrderMenu.AddBarItemTree(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(147819),
                    Caption = ResourceStrings.GetString2(381824),
                    Image = LIS.Properties.Resources.NewStandingOrder,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(SearchState.Owner.OnPhysiciansMenuClickAsync)
                });
                EntityGrid<Patient, PatientDTO> withRequisitionMenu = withStandingOrderMenu.AddBarItemTree(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(304603),
                    Caption = ResourceStrings.GetString2(382194),
                    Image = LIS.Properties.Resources.NewRequisition1,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(SearchState.Owner.OnPrintMenuClickAsync)
                });
                // This item only sets Name, Caption and Children, with no Image or ClickEvent. It
                // groups three child items, and each child has its own handler on
                // SearchState.Owner.
                withRequisitionMenu.AddBarItemTree(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(211408),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>()
                {
                    new LISBarItem()
                    {
                        // Every Name and Caption in these items comes from ResourceStrings by
                        // numeric key, like the column parameter name above.
                        Name = ResourceStrings.GetString2(304453),
                        Caption = ResourceStrings.GetString2(16444),
                        Image = LIS.Properties.Resources.Relation_img32,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(SearchState.Owner.OnPatientItemClick)
                    },
                    new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(304504),
                        Caption = ResourceStrings.GetString2(15981),
                        Image = LIS.Properties.Resources.Cases,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(SearchState.Owner.OnCreateTasksClick)
                    },
                    new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(304541),
                        Caption = ResourceStrings.GetString2(16329),
                        Image = LIS.Properties.Resources.Attachment,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(SearchState.Owner.OnSelectDocumentsClick)
                    }
                }
                });
            }
        }
        /// <summary>
        /// Runs one comment update. The caller fills comment and then calls SaveComments.
        /// </summary>
        private sealed class CommentSaveJob
        {
            /// <summary>
            /// This field is passed unchanged to UpdateComments, so it must be assigned before
            /// SaveComments runs.
            /// </summary>
            public PatientCommentDTO comment;
            public CommentSaveJob()
            {
            }
            internal void SaveComments()
            {
                // Each call gets a new PatientServices from the provider service in the global
                // configuration. Nothing is cached between saves.
                MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients.PatientServices>().UpdateComments(comment);
            }
        }
        /// <summary>
        /// Splits loading and showing a patient's comments into two steps that share the comments
        /// field. The caller stores the result of LoadOwnerComments in comments before calling
        /// BindCommentFields.
        /// </summary>
        private sealed class CommentLoader
        {
            public PatientForm page;
            public PatientCommentDTO comments;
            public CommentLoader()
            {
            }
            /// <summary>
            /// Looks up the comments for page's selected patient. page.SelectedId.Value throws
            /// InvalidOperationException when no row is selected.
            /// </summary>
            internal PatientCommentDTO LoadOwnerComments()
            {
                return MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients.PatientServices>().GetOwnerComments(page.SelectedId.Value);
            }
            /// <summary>
            /// Reads the comments field, not a fresh load. If comments is null, the first SetField
            /// line throws.
            /// </summary>
            internal void BindCommentFields()
            {
                // Writes five comment texts (requisitions, order-entry alert, statements,
                // invoices, other) into page.busyIndicator. Each text goes under its own
                // resource-keyed field name.
                page.busyIndicator.SetField(ResourceStrings.GetString2(304687), comments.RequisitionsComment);
                page.busyIndicator.SetField(ResourceStrings.GetString2(281691), comments.OrderEntryAlert);
                page.busyIndicator.SetField(ResourceStrings.GetString2(304726), comments.StatementsComment);
                page.busyIndicator.SetField(ResourceStrings.GetString2(304761), comments.InvoicesComment);
                page.busyIndicator.SetField(ResourceStrings.GetString2(281722), comments.OtherComment);
            }
        }
        /// <summary>
        /// Only holds a nullable id. No behaviour is defined here.
        /// </summary>
        private sealed class SelectedIdHolder
        {
            public int? selectedId;
            public SelectedIdHolder()
            {
            }
        }
        /// <summary>
        /// Copies a patient's demographics into billing information. Both billingService and
        /// patient must be set before UpdateBillingInfo is called.
        /// </summary>
        private sealed class BillingInfoUpdater
        {
            public PatientBillingInformationService billingService;
            public Patient patient;
            public BillingInfoUpdater()
            {
            }
            internal void UpdateBillingInfo()
            {
                // Builds a PatientBillingInformationDTO keyed by patient.Id. It copies name,
                // gender, phone, birth date, address and the zip, city, state and country ids into
                // the matching Insured fields. Values are copied as they are, including nulls, and
                // the DTO is passed to UpdateBillingInformationByPatientInfo.
                billingService.UpdateBillingInformationByPatientInfo(new MIVITIX.Core.DataTransferObjects.Billing.BillingInformations.PatientBillingInformationDTO()
                {
                    PatientId = patient.Id,
                    InsuredFirstName = patient.FirstName,
                    InsuredLastName = patient.LastName,
                    InsuredMiddleName = patient.MiddleName,
                    InsuredGender = patient.Gender,
                    InsuredPhone = patient.Phone,
                    InsuredBirthDate = patient.BirthDate,
                    InsuredAddress = patient.Address,
                    InsuredZipCodeExtra = patient.ZipCodeExtra,
                    InsuredZipCodeId = patient.ZipCodeId,
                    InsuredCityId = patient.CityId,
                    InsuredStateId = patient.StateId,
                    InsuredCountryId = patient.CountryId
                });
            }
        }
        /// <summary>
        /// Fetches the diagnosis ids recorded for one patient.
        /// </summary>
        private sealed class DiagnosisLoader
        {
            public int patientId;
            public DiagnosisLoader()
            {
            }
            /// <summary>
            /// Creates a new DiagnosisService through the global provider and returns
            /// GetByPatient's list as it comes back. If patientId was never assigned, the query
            /// runs with 0.
            /// </summary>
            internal IList<int> GetDiagnosisCodes()
            {
                return MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>().GetByPatient(patientId);
            }
        }
        private sealed partial class MedicationIdsFetcher
        {
            /// <summary>
            /// Set by the caller. Like the other int field above, it stays 0 until assigned.
            /// </summary>
            public int PatientId;
            public MedicationIdsFetcher()
            {
            }
        }
    }
}
