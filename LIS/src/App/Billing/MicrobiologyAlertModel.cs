/*
 * Holds an order result, through OrderResultBase, together with an alert flag and a list of
 * collection sites that starts empty, so callers can add sites without a null check.
 */
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using System.Collections.Generic;

namespace App.Billing
{
    internal class MicrobiologyAlertModel : OrderResultBase
    {
        private bool showMicrobiologyAlert;
        private List<CollectionSiteDTO> collectionSites;

        public MicrobiologyAlertModel()
        {
            CollectionSites = new List<CollectionSiteDTO>();

        }

        public bool ShowMicrobiologyAlert
        {
            get => showMicrobiologyAlert;
            set => showMicrobiologyAlert = value;
        }

        public List<CollectionSiteDTO> CollectionSites
        {
            get => collectionSites;
            set => collectionSites = value;
        }
    }
}
