/*
 * Sets up lookup editors for countries, units, physicians and languages, and defines small scope
 * objects that pass state from one step to the next when a client is loaded and its address is
 * shown. Each Filter method takes a builder, sets its source, display member and value member from
 * resource strings, then adds columns in the order they appear. An Accessors callback configures
 * the activity column. The client scopes form a chain: ClientAddressScope reaches the owning
 * ExpressBindings through its ClientLoadScope and then that scope's CacheClearScope, so every link
 * must be set before FillAddress runs.
 */
namespace App.Billing;

using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Locations;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.LIS.Environment;

internal partial class ExpressBindings {
    private async void LoadGuarantorCountries() {
        // Countries are fetched synchronously, before any binding starts.
        var countryService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CountryService>();
        var countries = countryService.GetAll();

        guarantorLookup.BindList<CountryDTO>(builder => {
            // The key passed to SetSource and the value member use the same resource string, so
            // the key field is also the value the lookup stores.
            builder.SetSource(countries, null, ResourceStrings.GetString2(82514)).SetDisplayMember(ResourceStrings.GetString2(160931)).SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(country => country.ISOCode, Accessors.Instance.ConfigureCountryColumn, null, null, null)
                .AddColumn(country => country.Name, null, null, null, null)
                .AddColumn(country => country.ActiveDisplay, Accessors.Instance.ConfigureCountryColumn2, null, null, null);
        });
        // Delete is called after the binding is configured and before the asynchronous load, and
        // the method returns to its caller at the await.
        guarantorLookup.Delete();
        await guarantorLookup.LoadAsync();
    }

    private sealed partial class UnitFilterScope {
        internal void FilterUnits(LookupEditor<UnitDTO> builder) {
            // Units is not declared in this part of the class.
            builder.SetSource(Units, null, ResourceStrings.GetString2(82514)).SetDisplayMember(ResourceStrings.GetString2(160931)).SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(unit => unit.Code, null, null, null, null)
                .AddColumn(unit => unit.Name, null, null, null, null)
                .AddColumn(unit => unit.ActiveDisplay, Accessors.Instance.ConfigureUnitColumn, null, null, null);
        }
    }

    private sealed class CaptureCounter {
        /// <summary>
        /// Because the int lives in a class, every holder of the same instance sees updates to
        /// Value.
        /// </summary>
        public int Value;
    }

    private sealed class PhysicianFilterScope {
        public IQueryable<PhysicianDTO> Physicians;

        internal void FilterPhysicians(LookUpDataSource<PhysicianDTO> builder) {
            // This builder sets the value member before the display member, and it uses a
            // different display member resource from the other lookups.
            builder.WithQuery(Physicians, null, ResourceStrings.GetString2(82514)).WithValueMember(ResourceStrings.GetString2(82514)).WithDisplayMember(ResourceStrings.GetString2(325408))
                .AddColumn(physician => physician.NPI, null, null, null, null)
                .AddColumn(physician => physician.LastName, null, null, null, null)
                .AddColumn(physician => physician.FirstName, null, null, null, null)
                .AddColumn(physician => physician.Active, Accessors.Instance.ConfigurePhysicianColumn, null, null, null);
        }
    }

    private sealed class LanguageEntry {
        public IQueryable<LanguageDTO> Languages;

        internal void FilterLanguages(LookupEditor<LanguageDTO> builder) {
            builder.SetSource(Languages, null, ResourceStrings.GetString2(82514)).SetDisplayMember(ResourceStrings.GetString2(160931)).SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(language => language.Name, null, null, null, null)
                .AddColumn(language => language.ActiveDisplay, Accessors.Instance.ConfigureLanguageColumn, null, null, null);
        }
    }

    private sealed class CacheClearScope {
        /// <summary>
        /// ClientId is nullable, but LoadClient reads it with .Value, which throws
        /// InvalidOperationException when it is null.
        /// </summary>
        public int? ClientId;
        public ExpressBindings Owner;

        internal void ClearAllCaches() {
            // Only the owner's address control is cleared, and ClientId is not read here.
            Owner.addressControl.ClearAll();
        }
    }

    private sealed class ClientLoadScope {
        public ClientService Service;
        public CacheClearScope Cache;

        internal ClientDTO LoadClient() {
            return Service.GetById(Cache.ClientId.Value);
        }
    }

    private sealed class ClientAddressScope {
        public ClientDTO Client;
        public ClientLoadScope LoadScope;

        internal void FillAddress() {
            // Client must be set first; the address, zip extra and the zip, city, state and
            // country ids are passed in that order.
            LoadScope.Cache.Owner.addressControl.Fill(Client.Address, Client.ZipCodeExtra, Client.ZipCodeId, Client.CityId, Client.StateId, Client.CountryId);
        }
    }
}
