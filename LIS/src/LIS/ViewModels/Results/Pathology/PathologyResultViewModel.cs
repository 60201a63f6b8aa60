/*
 * Holds one pathology report entry: an id, a name, a comment, a sort order, a key, deletion and
 * protection flags, a result id and a report status. Unlike the two DTOs, it derives from no base
 * class. Each property is a bare field wrapper, so setters apply no rules and raise no change
 * notification.
 */
namespace LIS.ViewModels.Results.Pathology
{
    using MIVITIX.Core.Shared.Enums;

    public class PathologyResultViewModel
    {
        /// <summary>
        /// Id and ResultId both start at 0 and are not linked, so setting one never changes the
        /// other.
        /// </summary>
        private int id;
        private string reporteName;
        private string comment;
        private int sort;
        private string key;
        private bool toDelete;
        private bool isProtected;
        private int resultId;
        private PathologyReportStatus status;

        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string ReporteName
        {
            get
            {
                return reporteName;
            }

            set
            {
                reporteName = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// Sort is a plain int, and this type neither orders entries by it nor resolves ties.
        /// </summary>
        public int Sort
        {
            get
            {
                return sort;
            }

            set
            {
                sort = value;
            }
        }

        public string Key
        {
            get
            {
                return key;
            }

            set
            {
                key = value;
            }
        }

        /// <summary>
        /// ToDelete and IsProtected are independent, and nothing here stops both from being true.
        /// </summary>
        public bool ToDelete
        {
            get
            {
                return toDelete;
            }

            set
            {
                toDelete = value;
            }
        }

        public bool IsProtected
        {
            get
            {
                return isProtected;
            }

            set
            {
                isProtected = value;
            }
        }

        public int ResultId
        {
            get
            {
                return resultId;
            }

            set
            {
                resultId = value;
            }
        }

        /// <summary>
        /// If never assigned, this holds the PathologyReportStatus value 0.
        /// </summary>
        public PathologyReportStatus Status
        {
            get
            {
                return status;
            }

            set
            {
                status = value;
            }
        }
    }
}
