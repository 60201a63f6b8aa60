/*
 * Flattens one order test plus one narrative or run result comment into a row of display strings
 * for an open result report. Each constructor first copies order, client and patient details
 * through FillOrderTest, then the report id, title, comment and sort key through the matching
 * FillResult overload. Dates become MM/dd/yyyy text, phones are masked, and the order status is
 * mapped to a broad category. Building the ordering physician text also records the physician
 * count in amountOfPhysicians.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class OpenResultViewModel
    {
        public int ClientId { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string ClientAddress { get; set; }

        public string ClientPhone { get; set; }

        /// <summary>
        /// Separate from PatientId. FillOrderTest sets only PatientId, so this keeps 0 unless set
        /// elsewhere.
        /// </summary>
        public int patientID { get; set; }

        public string PatientFullName { get; set; }

        public string PatientCode { get; set; }

        public string PatientDOBFormat { get; set; }

        public string PatientPhone { get; set; }

        public string UnitName { get; set; }

        public string RoomName { get; set; }

        public string PatientRoomAndBed { get; set; }

        public string PatientGender { get; set; }

        public int OrderId { get; set; }

        public string OrderCode { get; set; }

        public string ResultComment { get; set; }

        public string ResultTitle { get; set; }

        public string ClientFax { get; set; }

        public int ReportId { get; set; }
        public int Sort { get; set; }

        public int PatientId { get; set; }

        /// <summary>
        /// t.Order is dereferenced directly throughout FillOrderTest, so it must be non-null or
        /// construction throws NullReferenceException.
        /// </summary>
        public OpenResultViewModel(M2MOrderTest t, TestRunResultComment r)
        {
            FillOrderTest(t);
            FillResult(r);
        }

        public OpenResultViewModel(M2MOrderTest t, NarrativeResultCommentViewModel r)
        {
            FillOrderTest(t);
            FillResult(r);
        }

        /// <summary>
        /// The two overloads fill the same four properties; only the source member names differ
        /// between the comment types.
        /// </summary>
        private void FillResult(NarrativeResultCommentViewModel r)
        {
            this.ReportId = r.Id;
            this.ResultTitle = r.ReporteName;
            this.ResultComment = r.Comment;
            this.Sort = r.Sort;
        }

        private void FillResult(TestRunResultComment r)
        {
            this.ReportId = r.Id;
            this.ResultTitle = r.ReportName;
            this.ResultComment = r.ResultComment;
            this.Sort = r.Sort;
        }

        private void FillOrderTest(M2MOrderTest t)
        {
            this.OrderId = t.OrderId;
            this.OrderCode = t.Order.CodeValue;
            this.ClientCode = t.Order.ClientCode();
            this.ClientName = t.Order.ClientName();
            this.ClientAddress = t.Order.ClientAddress();
            this.ClientPhone = t.Order.ClientPhone().MaskedPhoneOrFax();
            this.ClientFax = t.Order.ClientPhone().MaskedPhoneOrFax();
            this.PatientPrimaryPhysicianName = t.Order.PatientPrimaryPhysicianName();
            this.PatientId = t.Order.PatientId;
            this.PatientFullName = t.Order.Patient.FullName();
            // The null-conditional call leaves PatientDOBFormat null when no birth date is
            // returned. PatientDOB below formats the same value through ToFormattedString instead.
            this.PatientDOBFormat = t.Order.PatientDOB()?.ToString("MM/dd/yyyy");
            this.PatientCode = t.Order.PatientCode();
            this.PatientPhone = t.Order.PatientPhone();
            this.PatientPhone = t.Order.PatientPhone();
            this.PatientFullAddress = t.Order.PatientFullAddress();
            this.OrderingPhysician = GetOrderingPhysicians(t.Order.Physicians);
            this.UnitName = t.Order.UnitName();
            this.RoomName = t.Order.RoomName();
            this.PatientRoomAndBed = t.Order.PatientRoomAndBed();
            this.PatientGender = t.Order.PatientGender;
            this.PatientDOB = t.Order.PatientDOB().ToFormattedString("MM/dd/yyyy");
            // Prefers the linked collector's full name, then the free-text ExternalCollectedBy
            // when it is non-empty, and otherwise an empty string.
            this.CollectedBy = t.Order.CollectedBy != null ? t.Order.CollectedBy.GetFullName() : !string.IsNullOrEmpty(t.Order.ExternalCollectedBy) ? t.Order.ExternalCollectedBy : string.Empty;
            this.CollectionSitesDisplayText = t.Order.CollectionSitesDisplayText();
            this.CollectionDate = t.Order.CollectionDate.ToFormattedString("MM/dd/yyyy");
            this.ReceivedDate = t.Order.ReceivedDate.ToFormattedString("MM/dd/yyyy");
            this.Reported = t.Order.Reported.ToFormattedString("MM/dd/yyyy");
            this.ReleasedDate = t.Order.ReleasedDate.ToFormattedString("MM/dd/yyyy");
            this.StatusValue = EnumHelper.ValueToString(t.Order.Status);
            // Unlike the other dates, this uses the short date format instead of a fixed
            // MM/dd/yyyy pattern.
            this.OrderDate = t.Order.OrderDate.ToShortDateString();
            // Specimen names are joined with ", ". A null specimen list gives an empty string.
            this.SpecimenTypes = t.Order.Specimens != null ? string.Join(", ", t.Order.Specimens.Select(o => o.Name())) : string.Empty;
            this.StatusCategoryOrder = GetCategoryStatusOrder(t.Order.Status);


        }

        public string StatusCategoryOrder { get; set; }

        public string PatientPrimaryPhysicianName { get; set; }

        public string SpecimenTypes { get; set; }

        public string OrderingPhysician { get; set; }

        public string CollectedBy { get; set; }

        public string CollectionSitesDisplayText { get; set; }

        public string CollectionDate { get; set; }

        public string ReceivedDate { get; set; }

        public string Reported { get; set; }

        public string ReleasedDate { get; set; }

        public string PatientDOB { get; set; }

        public string StatusValue { get; set; }

        public string OrderDate { get; set; }

        public string PatientFullAddress { get; set; }

        /// <summary>
        /// One physician returns the plain full name. Two or more are numbered, so Ann and Bob give
        /// "{1} Ann; {2} Bob" once the trailing "; " is cut. An empty list yields an empty string:
        /// Aggregate returns its "" seed, and the length check skips trimming.
        /// </summary>
        private string GetOrderingPhysicians(IEnumerable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Physician> physicians)
        {
            if (physicians == null)
                return string.Empty;

            var arrPhysicians = physicians.ToArray();
            // Side effect on a public property: amountOfPhysicians stays null when physicians is
            // null, because of the early return above.
            amountOfPhysicians = arrPhysicians.Count();

            if (amountOfPhysicians == 1)
                return arrPhysicians[0].FullName();

            int count = 0;
            // ++count runs once per element in sequence order, so numbering starts at 1.
            string physicos = arrPhysicians.Aggregate("", (current, source) => current + ("{" + ++count + "} " + source.FullName() + "; "));

            // Drops the "; " left after the last entry.
            if (physicos.Length > 1)
                physicos = physicos.Substring(0, physicos.Length - 2);

            return physicos;
        }

        public int? amountOfPhysicians { get; set; }



        /// <summary>
        /// Accessioned and InProgress map to Open, Canceled to Void, and Reported and Released to
        /// FinalResult. Any other status keeps None. The enum's display text is returned, not the
        /// value itself.
        /// </summary>
        private string GetCategoryStatusOrder(OrderStatus orderstatus)
        {
            OrderCategoryStatus orderCategoryStatus = OrderCategoryStatus.None;
            switch (orderstatus)
            {
                case OrderStatus.Accessioned:
                case OrderStatus.InProgress: //Open
                    orderCategoryStatus = OrderCategoryStatus.Open;
                    break;
                case OrderStatus.Canceled: //Void
                    orderCategoryStatus = OrderCategoryStatus.Void;
                    break;
                case OrderStatus.Reported:
                case OrderStatus.Released: //final result
                    orderCategoryStatus = OrderCategoryStatus.FinalResult;
                    break;
                default:
                    break;
            }

            return EnumHelper.ValueToString(orderCategoryStatus);
        }
    }
}
