/*
 * Maps a panel billing rule entity into a flat transfer object. Scalar settings are copied, the
 * optional panel becomes an id and a name, and each related collection is reduced to its ids. The
 * parameterless constructor leaves every value at its default for callers that fill properties
 * themselves.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    public class PanelBillingRuleDTO : LISDTO
    {
        public PanelBillingRuleDTO()
        {
            
        }
        /// <summary>
        /// The entity must not be null, because it is dereferenced directly.
        /// </summary>
        public PanelBillingRuleDTO(PanelBillingRule panelBillingRules)
        {
            #region Link Properties

            this.Id = panelBillingRules.Id;
            this.Name = panelBillingRules.Name;
            this.BillToInsurance = panelBillingRules.BillToInsurance;
            this.BillToClient = panelBillingRules.BillToClient;
            this.BillToPatient = panelBillingRules.BillToPatient;
            this.EffectiveDate = panelBillingRules.EffectiveDate;
            this.Comments = panelBillingRules.Comments;
            this.AllBillTypes = panelBillingRules.AllBillTypes;
            this.AllPayers = panelBillingRules.AllPayers;
            this.AllClients = panelBillingRules.AllClients;
            this.AllPatients = panelBillingRules.AllPatients;
            this.AllTest = panelBillingRules.AllTest;
            this.Active = panelBillingRules.Active;
            // A missing panel id maps to 0. An unloaded panel navigation maps to an empty name.
            this.PanelId = panelBillingRules.PanelId ?? 0;
            this.PanelName = panelBillingRules.Panel != null ? panelBillingRules.Panel.Name : "";

            // Each list is a deferred Select over the entity's collection. It stays null when that
            // collection is null. Otherwise it is re-read from the entity at every enumeration, so
            // later changes to the collection show through.
            this.Tests = panelBillingRules.Test?.Select(d => d.Id);
            this.BillTypes = panelBillingRules.BillTypes?.Select(d => d.Id);
            this.Payers = panelBillingRules.Payers?.Select(d => d.Id);
            this.Clients = panelBillingRules.Clients?.Select(d => d.Id);
            this.Patients = panelBillingRules.Patients?.Select(d => d.Id);

            #endregion
        }

        public string Name { get; set; }
        public bool BillToInsurance { get; set; }
        public bool BillToClient { get; set; }
        public bool BillToPatient { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public bool AllBillTypes { get; set; }
        public bool AllPayers { get; set; }
        public bool AllClients { get; set; }
        public bool AllPatients { get; set; }
        public bool AllTest { get; set; }
        public string Comments { get; set; }
        public int PanelId { get; set; }
        public string PanelName { get; set; }

        public virtual IEnumerable<int> Tests { get; set; }
        public virtual IEnumerable<int> BillTypes { get; set; }
        public virtual IEnumerable<int> Payers { get; set; }
        public virtual IEnumerable<int> Clients { get; set; }
        public virtual IEnumerable<int> Patients { get; set; }
        
    }
}
