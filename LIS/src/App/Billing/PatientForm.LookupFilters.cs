/*
 * Configures lookup editors and loads patient data for a patient form. The client, unit and sexual
 * orientation filter classes each hold a queryable source that is assigned from outside. When
 * their Apply method is called, they bind that source to a LookupEditor, set display and value
 * members, and add Code, Name and ActiveDisplay columns. MedicationIdsFetcher loads one patient by
 * PatientId and returns its medication ids together with the ids of its internal comments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        private sealed partial class MedicationIdsFetcher
        {
            /// <summary>
            /// Gets the medication ids of the patient and the keys of its internal comments
            /// </summary>
            /// <returns></returns>
            internal Tuple<IEnumerable<int>, IEnumerable<int>> LoadMedicationsAndComments()
            {

                // A new PatientService is created on every call, through the provider service
                // registered in the global configuration.
                PatientService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();

                var currentPatient = service.GetById(PatientId);

                // A missing patient yields two empty sequences rather than null, so callers can
                // enumerate both tuple items without null checks.
                if (currentPatient == null)
                    return new Tuple<IEnumerable<int>, IEnumerable<int>>(Enumerable.Empty<int>(), Enumerable.Empty<int>());

                // Item1 is the patient's Medications as returned. Item2 is a lazy LINQ projection
                // of each internal comment to an int, so GetCommentId runs only when Item2 is
                // enumerated.
                return new Tuple<IEnumerable<int>, IEnumerable<int>>
                    (currentPatient.Medications,
                     currentPatient.InternalComments.Select<PatientInternalCommentDTO, int>(DelegateCache.Instance.GetCommentId));
            }
        }

        private sealed class ClientFilter
        {
            /// <summary>
            /// Must be assigned before ApplyClientFilter runs, because it is handed to SetSource
            /// unchanged.
            /// </summary>
            public IQueryable<ClientDTO> Clients;

            internal void ApplyClientFilter(LookupEditor<ClientDTO> editor)
            {
                // The same resource string is passed as SetSource's third argument and as the
                // value member; only the ActiveDisplay column gets extra setup through the shared
                // delegate.
                editor.SetSource(Clients, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(a => a.Code, null, null, null, null)
                    .AddColumn<string>(a => a.Name, null, null, null, null)
                    .AddColumn<string>(a => a.ActiveDisplay, DelegateCache.Instance.ConfigureActiveDisplayColumn, null, null, null);
            }
        }

        private sealed class UnitFilter
        {
            /// <summary>
            /// Must be assigned before ApplyUnitFilter runs, because it is passed to SetSource as
            /// is.
            /// </summary>
            public IQueryable<UnitDTO> Units;

            internal void ApplyUnitFilter(LookupEditor<UnitDTO> editor)
            {
                // Uses the same resource strings and column setup as the client filter.
                editor.SetSource(Units, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(a => a.Code, null, null, null, null)
                    .AddColumn<string>(a => a.Name, null, null, null, null)
                    .AddColumn<string>(a => a.ActiveDisplay, DelegateCache.Instance.ConfigureActiveDisplayColumn, null, null, null);
            }
        }

        private sealed class SexualOrientationFilter
        {
            public IQueryable<SexualOrientationDTO> Orientations;

            internal void ApplyOrientationFilter(LookupEditor<SexualOrientationDTO> editor)
            {
                // Unlike the client and unit filters, display and value members come from
                // expression paths over Name and Id rather than from resource strings.
                editor.SetSource(Orientations, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ExpressionHelper.GetExpressionPath<SexualOrientationDTO, string>(a => a.Name))
                    .SetValueMember(ExpressionHelper.GetExpressionPath<SexualOrientationDTO, int>(a => a.Id))
                    .SetDisplayMember(ExpressionHelper.GetExpressionPath<SexualOrientationDTO, string>(a => a.Name))
                    .AddColumn<string>(a => a.Code, null, null, null, null)
                    .AddColumn<string>(a => a.Name, null, null, null, null)
                    .AddColumn<string>(a => a.ActiveDisplay, DelegateCache.Instance.ConfigureActiveDisplayColumn, null, null, null);
            }
        }

        private sealed partial class GenderIdentityFilter
        {
            /// <summary>
            /// Holds the gender identity source; it must be assigned before the editor is bound.
            /// </summary>
            public IQueryable<GenderIdentityDTO> Identities;
        }
    }
}
