/*
 * Small holder objects carry values set by PatientForm, such as query sources, ids and the owning
 * form, so that their methods can run later. Four of them configure lookup controls fluently: each
 * sets the row source and the value and display members, then adds columns, some with a shared
 * configuration delegate from DelegateCache. The client classes form a chain: ClientIdCapture
 * holds the chosen id and the form, ClientLoader fetches that client through ClientService, and
 * ClientAddressFiller copies its address fields into the form's address control. The remaining two
 * act on the form's selected patient, adding an internal comment or loading responsible parties.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        private sealed partial class GenderIdentityFilter
        {
            internal void ApplyOrdering(LookupEditor<GenderIdentityDTO> lookup)
            {
                // Identities is passed with the same resource string that the other lookups use as
                // their value member. Here, though, the value and display members come from the Id
                // and Name properties through expression paths.
                lookup.SetSource(Identities, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ExpressionHelper.GetExpressionPath<GenderIdentityDTO, string>(f => f.Name))
                    .SetValueMember(ExpressionHelper.GetExpressionPath<GenderIdentityDTO, int>(f => f.Id))
                    .SetDisplayMember(ExpressionHelper.GetExpressionPath<GenderIdentityDTO, string>(f => f.Name))
                    .AddColumn<string>(f => f.Code, null, null, null, null)
                    .AddColumn<string>(f => f.Name, null, null, null, null)
                    .AddColumn<string>(f => f.ActiveDisplay, DelegateCache.Instance.ConfigureActiveDisplayColumn, null, null, null);
            }
        }

        /// <summary>
        /// Holds one id in a mutable field, so it can be assigned after this object is created and
        /// read later.
        /// </summary>
        private sealed class IdCapture
        {
            public int Id;
        }

        private sealed class PhysicianLoadState
        {
            /// <summary>
            /// Must be assigned before ApplyOrdering, since it becomes the lookup's query.
            /// </summary>
            public IQueryable<PhysicianDTO> Source;

            internal void ApplyOrdering(LookUpDataSource<PhysicianDTO> lookup)
            {
                // This one works on a LookUpDataSource rather than a LookupEditor, and it names
                // its members by resource string. The last column binds the bool Active flag with
                // its own configuration delegate.
                lookup.WithQuery(Source, null, ResourceStrings.GetString2(82514))
                    .WithValueMember(ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(325408))
                    .AddColumn<string>(f => f.NPI, null, null, null, null)
                    .AddColumn<string>(f => f.LastName, null, null, null, null)
                    .AddColumn<string>(f => f.FirstName, null, null, null, null)
                    .AddColumn<bool>(f => f.Active, DelegateCache.Instance.ConfigurePhysicianColumn, null, null, null);
            }
        }

        private sealed class CountryOrdering
        {
            public IQueryable<CountryDTO> Source;

            internal void ApplyOrdering(LookupEditor<CountryDTO> lookup)
            {
                // Only the ISOCode and ActiveDisplay columns get configuration delegates; the Name
                // column uses the defaults.
                lookup.SetSource(Source, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(f => f.ISOCode, DelegateCache.Instance.ConfigureCountryColumn, null, null, null)
                    .AddColumn<string>(f => f.Name, null, null, null, null)
                    .AddColumn<string>(f => f.ActiveDisplay, DelegateCache.Instance.ConfigureActiveDisplayColumn, null, null, null);
            }
        }

        private sealed class LanguageOrdering
        {
            public IQueryable<LanguageDTO> Source;

            internal void ApplyOrdering(LookupEditor<LanguageDTO> lookup)
            {
                // Uses the same member setup as CountryOrdering, but shows only the Name and
                // ActiveDisplay columns.
                lookup.SetSource(Source, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(u => u.Name, null, null, null, null)
                    .AddColumn<string>(u => u.ActiveDisplay, DelegateCache.Instance.ConfigureActiveDisplayColumn, null, null, null);
            }
        }

        private sealed class ClientIdCapture
        {
            /// <summary>
            /// Stays null until a client id is assigned; ClientLoader reads it with .Value.
            /// </summary>
            public int? ClientId;
            public PatientForm Owner;

            /// <summary>
            /// Reaches the form's addressControl through Owner, so Owner must be set before this is
            /// called.
            /// </summary>
            internal void ClearAddresses()
            {
                Owner.addressControl.ClearAll();
            }
        }

        private sealed class ClientLoader
        {
            public ClientService Clients;
            public ClientIdCapture Capture;

            internal ClientDTO LoadClient()
            {
                // Requires Capture.ClientId to hold a value, because .Value throws
                // InvalidOperationException when it is null.
                return Clients.GetById(Capture.ClientId.Value);
            }
        }

        private sealed class ClientAddressFiller
        {
            public ClientDTO Client;
            /// <summary>
            /// Provides the path back to the form through Lookup.Capture.Owner.
            /// </summary>
            public ClientLoader Lookup;

            internal void FillAddress()
            {
                // Passes the street address, the zip extension and the zip, city, state and
                // country ids in the order Fill takes them. Client must be assigned before this
                // runs.
                Lookup.Capture.Owner.addressControl.Fill(Client.Address, Client.ZipCodeExtra, Client.ZipCodeId, Client.CityId, Client.StateId, Client.CountryId);
            }
        }

        private sealed class CommentSaveContext
        {
            public PatientForm Owner;
            public PatientInternalCommentDTO Comment;

            /// <summary>
            /// Resolves the patient services through the global provider and casts them to the
            /// internal-comment interface. It then attaches Comment to the selected patient, and
            /// SelectedId.Value throws when no patient is selected.
            /// </summary>
            internal void AddComment()
            {
                ((IInternalCommentService<PatientInternalCommentDTO>)GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientServices>())
                    .AddInternalComment(Owner.SelectedId.Value, Comment);
            }
        }

        private sealed partial class ResponsiblePartiesUpdateContext
        {
            public PatientService PatientService;
            public PatientForm Owner;
            public ResponsiblePartiesDialog Parties;

            internal List<ResponsiblePartyDTO> LoadResponsibleParties()
            {
                // A patient must be selected here too, or SelectedId.Value throws.
                return PatientService.GetPatientResponsibleParties(Owner.SelectedId.Value);
            }
        }
    }
}
