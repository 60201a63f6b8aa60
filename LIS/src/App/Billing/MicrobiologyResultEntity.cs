/*
 * Extends PatientOrder with an alert flag, a bindable list of collection sites and a text property
 * that joins the site codes. Edits to the list created in the constructor, and replacement of the
 * list through the setter, raise property-change notifications so bound views can refresh.
 */
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using System.ComponentModel;
using System.Linq;

namespace App.Billing
{
    internal class MicrobiologyResultEntity : PatientOrder
    {
        private BindingList<CollectionSiteDTO> collectionSites;
        private bool showMicrobiologyAlert;

        public MicrobiologyResultEntity()
        {
            CollectionSites = new BindingList<CollectionSiteDTO>();
            // The handler is subscribed only to the list created here.
            CollectionSites.ListChanged += new ListChangedEventHandler(CollectionSites_ListChanged);
        }

        private void CollectionSites_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnPropertyChanged(ResourceStrings.GetString2(145535));
        }

        public bool ShowMicrobiologyAlert
        {
            get => showMicrobiologyAlert;
            set => showMicrobiologyAlert = value;
        }

        public BindingList<CollectionSiteDTO> CollectionSites
        {
            get { return collectionSites; }
            set
            {
                collectionSites = value;
                OnPropertyChanged(ResourceStrings.GetString2(107882));
            }
        }

        public string AllCollectionSites
        {
            get
            {
                // Joins the Code of each site with a separator read from the resource table; an
                // empty list gives an empty string.
                var separator = ResourceStrings.GetString2(6230);
                return string.Join(separator, CollectionSites.Select(collectionSite => collectionSite.Code));
            }
        }
    }
}
