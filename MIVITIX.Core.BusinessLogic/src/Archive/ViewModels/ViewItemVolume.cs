/*
 * Carries one row of item-volume figures per client: item and billing names, total, canceled and
 * reported counts, the billing, test and category types, client and sales details, and two header
 * strings with a flag for showing a total. It has no logic of its own. Every property is publicly
 * settable and starts at its type default after the empty constructor.
 */
using System;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System.Data.SqlClient;
using MIVITIX.Core.BusinessLogic.Enums;


namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    [Obsolete("This wont be used anymore.", false)]
    public class ViewItemVolume : LISEntity
    {
        public int ClientId { get; set; }
        public string ItemName { get; set; }
        public int Count { get; set; }
        public BillingType Type { get; set; }
        public TestType TestType { get; set; }
        public ReportOrderVolumeType CategoryType { get; set; }
        public bool Canceled { get; set; }
        public string BillingName { get; set; }
        public string ClientName { get; set; }
        public string SalesName { get; set; }
        public DateTime OrderDate { get; set; }
        public string ClientCode { get; set; }
        public string ClientAddress { get; set; }
        /// <summary>
        /// Nothing here ties CountCanceled or CountReported to Count; callers set each separately.
        /// </summary>
        public int CountCanceled { get; set; }
        public int CountReported { get; set; }
        public string HeaderOne { get; set; }
        public string HeaderTwo { get; set; }
        public bool ShowTotal { get; set; }

        public ViewItemVolume()
        {
        }
    }
}
