/*
 * Holds one order's patient, client, dates, status and tests for display, plus lists of result and
 * case releases. Only IsLoaded and PatientCode raise PropertyChanged, through OnPropertyChanged;
 * the other properties are plain auto-properties, and IsOnHoldResult is worked out from Cases on
 * each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using LIS.Annotations;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Shared.Enums;
using JetBrains.Annotations;

namespace App.Billing
{
    internal class OrderResultViewModel : LISDTO, INotifyPropertyChanged
    {
        private bool isLoaded;

        private string patientCode;

        /// <summary>
        /// Both lists start empty, and the mapping profile ignores them, so after mapping into a
        /// new instance they are empty rather than null.
        /// </summary>
        public OrderResultViewModel()
        {
            Results = new List<ResultReleaseModel>();
            Cases = new List<CaseReleaseDTO>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime? BirthDate { get; set; }

        public List<CaseReleaseDTO> Cases { get; set; }

        public string Client { get; set; }

        public int ClientId { get; set; }

        public string Code { get; set; }

        public DateTime? CollectionDate { get; set; }

        public string Comments { get; set; }

        public string FirstName { get; set; }

        public string Gender { get; set; }

        public bool IsLoaded
        {
            get
            {
                return isLoaded;
            }
            set
            {
                isLoaded = value;
                // The event's property name comes from a resource lookup, not CallerMemberName, so
                // a bound view refreshes only if that string equals the property's name.
                OnPropertyChanged(ResourceStrings.GetString2(145518));
            }
        }

        public bool IsOnHoldResult
        {
            get
            {
                // True if any case is on hold and false for an empty list. No change notification
                // is raised, so bindings don't see edits to Cases.
                return Cases.Any(caseRelease => caseRelease.IsOnHoldResult);
            }
        }

        public string LastName { get; set; }

        public string MainTests { get; set; }

        public DateTime OrderDate { get; set; }

        public string PatientCode
        {
            get
            {
                return patientCode;
            }
            set
            {
                patientCode = value;
                OnPropertyChanged(ResourceStrings.GetString2(106892));
            }
        }

        public int PatientId { get; set; }

        public List<ResultReleaseModel> Results { get; set; }

        public OrderStatus Status { get; set; }

        public string Unit { get; set; }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // can't cause a null invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
