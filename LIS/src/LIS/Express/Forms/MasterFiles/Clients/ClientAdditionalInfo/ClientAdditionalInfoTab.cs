/*
 * Edits a client's secondary details: other name and address, facility type, bill-to client, per
 * diem rate, micro auto-dispatch flag and NPI. The constructor creates a ClientService, fills the
 * facility combo from ClientType, and binds the bill-to lookup to every client the service
 * returns. GetInfo copies the controls into a ClientAdditionalInfoVM, and SetInfo writes one back.
 * validating checks the NPI format, and SearchMode locks the fields not used for searching.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Forms.MasterFiles.Clients.ClientAdditionalInfo
{
    public partial class ClientAdditionalInfoTab : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Created in RegisterServices and used by LoadBillTo; Dispose disposes it and sets it to
        /// null.
        /// </summary>
        private ClientService service;

        public ClientAdditionalInfoTab()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            expAddressControl.Caption = LIS.Expressions.Clients.ClientTab.AddressValue;
            ControlExtensions.SetMaxLength<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>(clientName, ctx => ctx.OtherName);

            // RegisterServices must run first, because LoadBillTo calls service.GetAll and would
            // fail on a null service.
            RegisterServices();
            PopulateFacilities();
            LoadBillTo();
        }

        private void RegisterServices()
        {
            service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
        }

        private void PopulateFacilities()
        {
            var facilities = Enum.GetValues(typeof(ClientType)).Cast<ClientType>();
            var items = new List<EnumItem>();

            // NoDefinido is left out so it cannot be chosen. Items are sorted by display text, and
            // each EnumItem pairs that text with its enum value.
            items.AddRange(facilities.Where(c => c != ClientType.NoDefinido).OrderBy(c => EnumHelper.ValueToString(c, true)).Select(c => new EnumItem(EnumHelper.ValueToString(c, true), c)));

            cbFacility.Properties.Items.AddRange(items);
        }

        private void LoadBillTo()
        {
            var clients = service.GetAll();
            // The source key and the value member use the same resource string, so the lookup's
            // SelectedId is that member of the chosen ClientDTO.
            txtBillTo.SetFormType(typeof(App.Billing.ClientEditForm)).BindList<ClientDTO>(editor => editor
                .SetSource(clients, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(c => c.Code, null, null, null, null)
                .AddColumn(c => c.Name, null, null, null, null)
                .AddColumn(c => c.ActiveDisplay, column => column.WithCaption("CLIENTE"), null, null, null));
            txtBillTo.Delete();
        }

        public ClientAdditionalInfoVM GetInfo()
        {
            // An empty combo maps to NoDefinido. Otherwise the displayed text is turned back into
            // the enum with StringToValue, the reverse of the ValueToString used in
            // PopulateFacilities and SetInfo.
            var dto = new ClientAdditionalInfoVM()
            {
                OtherName = clientName.Text.Trim(),
                OtherAddress = expAddressControl.Address.Trim(),
                OtherZipCodeId = expAddressControl.ZipCodeId,
                OtherZipCodeExtra = expAddressControl.ZipCodeExtra,
                OtherCityId = expAddressControl.CityId,
                OtherCountryId = expAddressControl.CountryId,
                OtherStateId = expAddressControl.StateId,
                PerDiemRate = (float)nudPerDiemRate.Value,
                MicroResultFlag = chkMicroResult.Checked,
                FacilityType = cbFacility.EditValue == null ? ClientType.NoDefinido : EnumHelper.StringToValue<ClientType>(cbFacility.EditValue.ToString()),
                NPI = txtNPI.Text.Trim()
            };

            // When nothing is selected, BillToId keeps the view model's default.
            if (txtBillTo.SelectedId.HasValue)
                dto.BillToId = txtBillTo.SelectedId;

            return dto;
        }

        public async Task SetInfo(ClientAdditionalInfoVM dto)
        {
            clientName.Text = dto.OtherName;

            nudPerDiemRate.Value = (decimal)dto.PerDiemRate;
            chkMicroResult.Checked = dto.MicroResultFlag;
            txtNPI.Text = dto.NPI;

            // NoDefinido has no combo item, so it is not assigned.
            if (dto.FacilityType != ClientType.NoDefinido)
                cbFacility.EditValue = EnumHelper.ValueToString(dto.FacilityType, true);


            if (dto.BillToId.HasValue)
            {
                // The lookup's list must be loaded before SelectedId is set, or the id could not
                // be matched to an entry.
                if (!txtBillTo.LoadAsync().IsCompleted)
                    await txtBillTo.LoadAsync();

                txtBillTo.SelectedId = dto.BillToId;
            }

            expAddressControl.Fill(dto.OtherAddress, dto.OtherZipCodeExtra, dto.OtherZipCodeId, dto.OtherCityId, dto.OtherStateId, dto.OtherCountryId);
        }


        /// <summary>
        /// When true, this disables the address, bill-to, per diem and micro fields, while name,
        /// facility and NPI stay editable.
        /// </summary>
        public void SearchMode(bool value)
        {
            expAddressControl.Enabled = !value;
            txtBillTo.Enabled = !value;
            nudPerDiemRate.Enabled = !value;
            chkMicroResult.Enabled = !value;
        }

        /// <summary>
        /// Returns true when there is an error. An empty NPI passes. "123456789" fails on length,
        /// and "-123456789" parses as a long but is caught by the "-" check.
        /// </summary>
        public bool validating()
        {
            errorProvider.Clear();

            bool error = false;
            string npi = txtNPI.Text;
            if (!String.IsNullOrEmpty(npi))
            {
                long newValue;
                if (npi.Length != 10 || !long.TryParse(npi, out newValue) || npi.Contains("-") || npi.Contains("."))
                {
                    errorProvider.SetError(txtNPI, LIS.Properties.Resources.InvalidNPIAlert);
                    error = true;
                }
            }

            return error;
        }
    }
}
