/*
 * Holds one order with its control code, response flag, dates, status, ordering physician and
 * result list, as one entry in OrderPracticeFusion's order list. The collection and reported dates
 * are fixed by the constructor because their setters are private, while all other fields can be
 * reassigned. Dispose, which OrderPracticeFusion.Dispose calls for each order, empties and drops
 * only the result list.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    using NHapi.Model.V23.Datatype;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using System;
    using System.Collections.Generic;

    public class OrderWithResults : IDisposable
    {
        private Physician orderingPhysician;
        private OrderControl orderControl;
        private ResponseFlag responseFlag;
        private CE universalServiceId;
        private DateTime observationOrCollectionDate;
        private DateTime resultReportedDate;
        private ResultStatus testStatus;
        /// <summary>
        /// Typed as IList so the setter accepts any list implementation, while the constructor
        /// always starts it as an empty List.
        /// </summary>
        private IList<string> notes;
        private List<Result> results;
        private List<string> commentAboutOrder;
        private string placerOrderNumber;
        private string fillerOrderNumber;

        /// <summary>
        /// Stores results and physician by reference and starts Notes as a new empty list.
        /// CommentAboutOrder, UniversalServiceId and both order numbers are not set here and stay
        /// null until assigned.
        /// </summary>
        public OrderWithResults(OrderControl orderControl, ResponseFlag responseFlag, DateTime collectionDate, DateTime resultReportedDate, ResultStatus resultStatus, List<Result> results, Physician physician)
        {
            this.OrderControl = orderControl;
            this.ResponseFlag = responseFlag;
            this.ObservationOrCollectionDate = collectionDate;
            this.ResultReportedDate = resultReportedDate;
            this.TestStatus = resultStatus;
            this.Results = results;
            this.OrderingPhysician = physician;
            this.Notes = new List<string>();
        }

        public Physician OrderingPhysician
        {
            get
            {
                return this.orderingPhysician;
            }

            set
            {
                this.orderingPhysician = value;
            }
        }

        public OrderControl OrderControl
        {
            get
            {
                return this.orderControl;
            }

            set
            {
                this.orderControl = value;
            }
        }

        public ResponseFlag ResponseFlag
        {
            get
            {
                return this.responseFlag;
            }

            set
            {
                this.responseFlag = value;
            }
        }

        public CE UniversalServiceId
        {
            get
            {
                return this.universalServiceId;
            }

            set
            {
                this.universalServiceId = value;
            }
        }

        /// <summary>
        /// The private setter means only the constructor writes this date, so it cannot change
        /// after construction.
        /// </summary>
        public DateTime ObservationOrCollectionDate
        {
            get
            {
                return this.observationOrCollectionDate;
            }

            private set
            {
                this.observationOrCollectionDate = value;
            }
        }

        /// <summary>
        /// Also written only by the constructor, through the private setter.
        /// </summary>
        public DateTime ResultReportedDate
        {
            get
            {
                return this.resultReportedDate;
            }

            private set
            {
                this.resultReportedDate = value;
            }
        }

        public ResultStatus TestStatus
        {
            get
            {
                return this.testStatus;
            }

            set
            {
                this.testStatus = value;
            }
        }

        public IList<string> Notes
        {
            get
            {
                return this.notes;
            }

            set
            {
                this.notes = value;
            }
        }

        public List<Result> Results
        {
            get
            {
                return this.results;
            }

            set
            {
                this.results = value;
            }
        }

        public List<string> CommentAboutOrder
        {
            get
            {
                return this.commentAboutOrder;
            }

            set
            {
                this.commentAboutOrder = value;
            }
        }

        public string PlacerOrderNumber
        {
            get
            {
                return this.placerOrderNumber;
            }

            set
            {
                this.placerOrderNumber = value;
            }
        }

        public string FillerOrderNumber
        {
            get
            {
                return this.fillerOrderNumber;
            }

            set
            {
                this.fillerOrderNumber = value;
            }
        }

        /// <summary>
        /// Only Results is cleared and set to null, so Notes and CommentAboutOrder keep their
        /// contents. The Result items themselves are not disposed here. Clearing also empties the
        /// list the caller passed in. A second call finds null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.Results != null)
            {
                this.Results.Clear();
                this.Results = null;
            }
        }
    }
}
