/*
 * Builds the patient grid for the express billing form and defines small holder classes that each
 * store one value, such as a patient id or a query. The grid setup adds columns, one filter and
 * toolbar buttons whose clicks call actions on the owning form. The diagnosis and medication
 * loaders resolve IProviderService from GlobalConfiguration.Current.Services, create a billing or
 * patient service, and query it by the stored patient id. Each holder's field has to be set before
 * its method runs, because the method reads only that field.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Forms.MasterFiles.PatientForTesting;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.LIS.Environment;

    internal partial class ExpressBindings : EntityEditForm
    {
        #region PATIENT GRID

        private sealed partial class ColumnSetup
        {
            /// <summary>
            /// Turns on multi-select, adds ten columns, applies PatientFilter as the grid's only
            /// filter, then adds four toolbar items. Columns appear in the order they are added.
            /// Only the selector and the optional Accessors.Instance configure callback differ
            /// between calls; every other argument is the same null, false or Priority2.None value.
            /// </summary>
            internal void BuildPatientGrid(EntityGridController<PatientDTO, PatientGrid> grid)
            {
                grid.WithMultiSelect(true)
                    .AddColumn(row => row.Code, Accessors.Instance.ConfigureAutoSizeColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.LastName, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.FirstName, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.MiddleName, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.BirthDate, Accessors.Instance.ConfigureDateColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.Gender, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.ClientName, Accessors.Instance.ConfigureGridColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.CityName, Accessors.Instance.ConfigureGridColumn2, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.StateName, Accessors.Instance.ConfigureGridColumn3, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.StatusFormatted, Accessors.Instance.ConfigureGridColumn4, null, null, null, false, Priority2.None, null, false)
                    .SetFilter(new[] { this.PatientFilter })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(304586),
                        Caption = ResourceStrings.GetString2(382338),
                        Image = Resources.NewOrder1,
                        ClickEvent = (sender, args) => this.Owner.ShowRequisition()
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(147819),
                        Caption = ResourceStrings.GetString2(381824),
                        Image = Resources.NewStandingOrder,
                        ClickEvent = (sender, args) => this.Owner.ShowSelectPatient()
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(304603),
                        Caption = ResourceStrings.GetString2(382194),
                        Image = Resources.NewRequisition1,
                        ClickEvent = (sender, args) => this.Owner.ShowExpressRequisition()
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(211408),
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // The three child items bind Owner methods as method groups, so
                                // this.Owner is read when the grid is built, and a null Owner
                                // fails at that point. The three top-level buttons use lambdas
                                // instead, so they read this.Owner only when clicked.
                                Name = ResourceStrings.GetString2(304453),
                                Caption = ResourceStrings.GetString2(16444),
                                Image = Resources.Relation_img32,
                                ClickEvent = this.Owner.OnAddPhysicianItemClick
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(304504),
                                Caption = ResourceStrings.GetString2(15981),
                                Image = Resources.Cases,
                                ClickEvent = this.Owner.OnAssignPatientsClick
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(304541),
                                Caption = ResourceStrings.GetString2(16329),
                                Image = Resources.Attachment,
                                ClickEvent = this.Owner.OnSelectPatientDocumentsClick
                            }
                        }
                    });
            }
        }

        #endregion PATIENT GRID

        /// <summary>
        /// Holds a single nullable int, so a missing value (null) can be told apart from an id of
        /// 0.
        /// </summary>
        private sealed class NullableIntCapture
        {
            public int? optionalId;
        }

        #region DIAGNOSIS

        /// <summary>
        /// Set patientId before calling GetDiagnosisIds. If it is left unset, the query runs with
        /// the default id 0.
        /// </summary>
        private sealed class DiagnosisLookup
        {
            public int patientId;

            internal IList<int> GetDiagnosisIds()
            {
                // Each call resolves the provider and creates a new DiagnosisService. The list
                // GetByPatient returns is passed back as it is, with no filtering or copying here.
                return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>().GetByPatient(this.patientId);
            }
        }

        #endregion DIAGNOSIS

        #region MEDICATION AND INTERNAL COMMENTS

        /// <summary>
        /// Set patientId before calling GetMedicationsAndComments, which reads only that field.
        /// </summary>
        private sealed class MedicationLoadContext
        {
            public int patientId;

            internal Tuple<IEnumerable<int>, IEnumerable<int>> GetMedicationsAndComments()
            {
                // Loads the whole patient record by id, then reads two collections from it.
                var patientDTO = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>().GetById(this.patientId);
                // Item1 is the patient's Medications sequence as stored. Item2 maps
                // InternalComments to ids through Accessors.Instance.GetCommentId. Because Select
                // is lazy, that mapping runs only when Item2 is enumerated, not when this method
                // returns.
                return new Tuple<IEnumerable<int>, IEnumerable<int>>
                    (
                        patientDTO.Medications,
                        patientDTO.InternalComments.Select(Accessors.Instance.GetCommentId)
                    );
            }
        }

        #endregion MEDICATION AND INTERNAL COMMENTS

        #region CLIENT

        /// <summary>
        /// Set clients before calling ApplyClientFilter, which passes this query straight to the
        /// editor.
        /// </summary>
        private sealed class ClientEntry
        {
            public IQueryable<ClientDTO> clients;

            internal void ApplyClientFilter(LookupEditor<ClientDTO> editor)
            {
                // The same resource lookup (82514) is passed as the SetSource argument and as the
                // value member, so both refer to one member. A separate lookup (160931) supplies
                // the display member. The editor then shows three columns: code, name and active
                // display, and only the active display column has a configure callback.
                editor.SetSource(this.clients, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(client => client.Code, null, null, null, null)
                    .AddColumn(client => client.Name, null, null, null, null)
                    .AddColumn(client => client.ActiveDisplay, Accessors.Instance.ConfigureClientColumn, null, null, null);
            }
        }

        private sealed partial class UnitFilterScope
        {
            /// <summary>
            /// Unit query held by this part of UnitFilterScope and read by its other members.
            /// </summary>
            public IQueryable<UnitDTO> Units;
        }

        #endregion CLIENT
    }
}
