/*
 * Turns a report rule record into a row object for a list. The mapping constructor copies the
 * rule's identity, client, report type, scheduler and destinations, and turns the scheduler into
 * readable frequency text. The properties simply wrap fields, so callers can set any of them
 * afterwards.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class ReportRuleListItem : LISDTO
    {
        private string code;
        private string name;
        private ReportTypeEnum reportType;
        private int? schedulerId;
        private SchedulerDTO scheduler;
        private string frequency;
        private int clientId;
        private string clientName;
        private string displayDestinations;
        private string reportCategory;
        private bool isActiveHanfireJob;

        /// <summary>
        /// Leaves every field at its default, for callers that fill the properties themselves.
        /// </summary>
        public ReportRuleListItem()
        {

        }

        /// <summary>
        /// Id and Active are not declared in this class, so they are set on the base type;
        /// SchedulerId and ReportCategory stay null here.
        /// </summary>
        public ReportRuleListItem(ReportRuleDTO reportRule)
        {
            this.Id = reportRule.Id;
            this.Code = reportRule.Code;
            this.Name = reportRule.Name;
            this.ClientId = reportRule.ClientId;
            this.ClientName = reportRule.ClientName;
            this.ReportType = reportRule.ReportType;
            this.Scheduler = reportRule.Scheduler;
            // With no scheduler, or a recurrence whose Description is null, Frequency becomes an
            // empty string rather than null.
            this.Frequency = reportRule.Scheduler?.ToRecurrence().Description ?? string.Empty;
            this.DisplayDestinations = reportRule.DisplayDestinations;
            this.Active = reportRule.Active;

        }

        public string Code { get => code; set => code = value; }
        public string Name { get => name; set => name = value; }
        public ReportTypeEnum ReportType { get => reportType; set => reportType = value; }
        public int? SchedulerId { get => schedulerId; set => schedulerId = value; }
        public SchedulerDTO Scheduler { get => scheduler; set => scheduler = value; }
        public string Frequency { get => frequency; set => frequency = value; }
        public int ClientId { get => clientId; set => clientId = value; }
        public string ClientName { get => clientName; set => clientName = value; }
        public string DisplayDestinations { get => displayDestinations; set => displayDestinations = value; }
        public string ReportCategory { get => reportCategory; set => reportCategory = value; }
        
        /// <summary>
        /// The mapping constructor never sets this, so it stays false until a caller assigns it.
        /// </summary>
        public bool IsActiveHanfireJob { get => isActiveHanfireJob; set => isActiveHanfireJob = value; }
    }
}
