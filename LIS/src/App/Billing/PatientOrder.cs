/*
 * Holds one patient order's header data together with its editable results and internal comments,
 * and reports the order's unsaved state from those results. Only IsLoaded and PatientCode raise
 * PropertyChanged, so bound views refresh on those two alone. Internal comments change only
 * through AddInternalComment, which swaps in the list returned by OrderServices. ProcessResults
 * and HasChanges both walk Results, so it must stay non-null once set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using LIS.Annotations;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using JetBrains.Annotations;

namespace App.Billing
{
    internal class PatientOrder : LISDTO, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool isLoaded;
        private string patientCode;
        private DateTime? birthDate;
        private string client;
        private int clientId;
        private string code;
        private DateTime? collectionDate;
        private string comments;
        private string firstName;
        private string gender;
        private List<OrderInternalCommentDTO> internalComments;
        private string lastName;
        private string mainTests;
        private DateTime orderDate;
        private int patientId;
        private List<EditableResult> results;
        private OrderStatus status;
        private string unit;

        public DateTime? BirthDate
        {
            get => birthDate;
            set => birthDate = value;
        }

        public string Client
        {
            get => client;
            set => client = value;
        }

        public int ClientId
        {
            get => clientId;
            set => clientId = value;
        }

        public string Code
        {
            get => code;
            set => code = value;
        }

        public DateTime? CollectionDate
        {
            get => collectionDate;
            set => collectionDate = value;
        }

        public string Comments
        {
            get => comments;
            set => comments = value;
        }

        public string FirstName
        {
            get => firstName;
            set => firstName = value;
        }

        public string Gender
        {
            get => gender;
            set => gender = value;
        }

        /// <summary>
        /// True when at least one result reports changes; an empty Results list gives false, and a
        /// null list makes Any throw ArgumentNullException.
        /// </summary>
        public virtual bool HasChanges =>
            Results.Any(c => c.HasChanges);

        public List<OrderInternalCommentDTO> InternalComments
        {
            get => internalComments;
            set => internalComments = value;
        }

        public bool IsLoaded
        {
            get => isLoaded;
            set
            {
                isLoaded = value;
                // The property name sent with the event comes from a numbered resource lookup, not
                // from CallerMemberName, so a listener matches on whatever that lookup returns.
                OnPropertyChanged(ResourceStrings.GetString2(145518));
            }
        }

        public string LastName
        {
            get => lastName;
            set => lastName = value;
        }

        public string MainTests
        {
            get => mainTests;
            set => mainTests = value;
        }

        public DateTime OrderDate
        {
            get => orderDate;
            set => orderDate = value;
        }

        public string PatientCode
        {
            get => patientCode;
            set
            {
                patientCode = value;
                // Same pattern as IsLoaded: the field is set first, so handlers that read
                // PatientCode see the new value.
                OnPropertyChanged(ResourceStrings.GetString2(106892));
            }
        }

        public int PatientId
        {
            get => patientId;
            set => patientId = value;
        }

        public List<EditableResult> Results
        {
            get => results;
            set => results = value;
        }

        public OrderStatus Status
        {
            get => status;
            set => status = value;
        }

        public string Unit
        {
            get => unit;
            set => unit = value;
        }

        /// <summary>
        /// Both lists start empty so that HasChanges, ProcessResults and AddInternalComment work on
        /// a new order without null checks.
        /// </summary>
        public PatientOrder()
        {
            Results = new List<EditableResult>();
            InternalComments = new List<OrderInternalCommentDTO>();
        }

        public void AddInternalComment(string comment,
            LocationType locationType, int locationId)
        {
            // The service gets the order Id and the current list and returns the full updated set;
            // ToList evaluates it completely before the Clear below, so a result that reads from
            // InternalComments is not emptied mid-enumeration.
            var updatedComments = OrderServices.AddOrUpdateInternalComment(Id, InternalComments,
                    comment, locationType, locationId)
                .ToList();
            // Refilling the existing list instead of assigning a new one keeps the same list
            // object for any code still holding a reference to it.
            InternalComments.Clear();
            InternalComments.AddRange(updatedComments);
        }

        /// <summary>
        /// Calls RevertChanges on every result in list order; being virtual, a subclass can replace
        /// this step.
        /// </summary>
        public virtual void ProcessResults()
        {
            foreach (var result in Results)
            {
                result.RevertChanges();
            }
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate first means a handler that unsubscribes after the null check
            // cannot cause a null call.
            var handler = PropertyChanged;
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
