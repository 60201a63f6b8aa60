namespace App.Billing
{
    partial class ClientEditForm
    {
        private sealed partial class ClientBindingSetup
        {
            internal void ConfigureClientBindings(EntityEditor<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client, MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.ClientDTO> editor)
            {
                editor.AddHeaderControls(Form.codeEdit).
                    AddToolbarControls(Form.destinationsButton, Form.firstQuantityButton, Form.quantityButtonOne, Form.reportRulesButton, Form.callRulesButton, Form.eighthQuantityButton, Form.fourthQuantityButton, Form.contactsButton, Form.integrationsButton, Form.confidentialButton, Form.unitsRoomsButton, Form.businessHoursButton, Form.scheduleButton, Form.organismsButton, Form.cancellationRulesButton, Form.actionPanel).
                        OnDtoLoaded(Form.ShowClient).
                        AddRowAction(Form.CopyFormToClient).
                        AddEventHandler(Form.clear, true).
                        OnResultLoaded(Form.validateRequiredFields).
                        OnEntityChanged(Form.AddDestinations).
                        AddChangeHandler(Form.LoadClient)
                    .BindControl((client) => client.Code, Form.codeEdit, "", false, "", false, false)
                    .AddPredicate(Form.BuildClientFilter)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>((client) => client.Code, Form.codeEdit,
                        DelegateCache.TextEditValueGetter ?? (DelegateCache.TextEditValueGetter = DelegateCache.Instance.GetEditText))
                    .BindWithPredicate<int, DevExpress.XtraEditors.RatingControl>((client) => client.Rating, Form.ratingControl,
                        DelegateCache.RatingValueGetter ?? (DelegateCache.RatingValueGetter = DelegateCache.Instance.GetRatingAsInt), DelegateCache.RatingIsEmptyTest ?? (DelegateCache.RatingIsEmptyTest = DelegateCache.Instance.IsRatingEmpty))
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>((client) => client.Name, Form.nameEdit,
                        DelegateCache.TextEditValueGetter2 ?? (DelegateCache.TextEditValueGetter2 = DelegateCache.Instance.GetEditText2))
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>((client) => client.FederalId, Form.federalIdEdit,
                        DelegateCache.TextEditValueGetter3 ?? (DelegateCache.TextEditValueGetter3 = DelegateCache.Instance.GetEditText3))
                    .BindWithPredicate<bool, DevExpress.XtraEditors.CheckEdit>((client) => client.Blocked, Form.activeCheckBox,
                        DelegateCache.CheckEditCheckedTest ?? (DelegateCache.CheckEditCheckedTest = DelegateCache.Instance.IsChecked), DelegateCache.CheckEditCheckedTest2 ?? (DelegateCache.CheckEditCheckedTest2 = DelegateCache.Instance.IsIndeterminate))
                    .BindWithPredicate<int, DevExpress.XtraEditors.SpinEdit>((client) => client.NumberOfBeds, Form.maskedSpinEdit,
                        DelegateCache.SpinEditValueGetter ?? (DelegateCache.SpinEditValueGetter = DelegateCache.Instance.GetSpinInt), DelegateCache.SpinEditIsZeroTest ?? (DelegateCache.SpinEditIsZeroTest = DelegateCache.Instance.IsSpinZero))
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>((client) => client.UnknownStateId, Form.unknownStateIdEdit,
                        DelegateCache.TextEditValueGetter4 ?? (DelegateCache.TextEditValueGetter4 = DelegateCache.Instance.GetEditText4))
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>((client) => client.WebSite, Form.websiteEdit,
                        DelegateCache.TextEditValueGetter5 ?? (DelegateCache.TextEditValueGetter5 = DelegateCache.Instance.GetEditText5))
                    .BindWithPredicate<bool, DevExpress.XtraEditors.CheckEdit>((client) => client.WebAccess, Form.blockedCheckBox,
                        DelegateCache.CheckEditCheckedTest3 ?? (DelegateCache.CheckEditCheckedTest3 = DelegateCache.Instance.IsChecked2), DelegateCache.CheckEditCheckedTest4 ?? (DelegateCache.CheckEditCheckedTest4 = DelegateCache.Instance.IsIndeterminate2))
                    .BindWithPredicate<bool, DevExpress.XtraEditors.CheckEdit>((client) => client.PhlebotomyService, Form.unblockedCheckBox,
                        DelegateCache.CheckEditCheckedTest5 ?? (DelegateCache.CheckEditCheckedTest5 = DelegateCache.Instance.IsChecked3), DelegateCache.CheckEditCheckedTest6 ?? (DelegateCache.CheckEditCheckedTest6 = DelegateCache.Instance.IsIndeterminate3))
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>((client) => client.Phone, Form.phoneEdit,
                        DelegateCache.TextEditValueGetter6 ?? (DelegateCache.TextEditValueGetter6 = DelegateCache.Instance.GetEditTrimmedValue))
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>((client) => client.Fax, Form.faxEdit,
                        DelegateCache.TextEditValueGetter7 ?? (DelegateCache.TextEditValueGetter7 = DelegateCache.Instance.GetEditValueTrimmedOrNull))
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>((client) => client.Email, Form.emailEdit,
                        DelegateCache.TextEditValueGetter8 ?? (DelegateCache.TextEditValueGetter8 = DelegateCache.Instance.GetEditTextTrimmed))

                    .BindValue<int?, LIS.Express.Controls.AddressControl.ExpressAddressControl>((client) => client.ZipCodeId, Form.addressControl,
                        DelegateCache.AddressZipCodeIdGetter ?? (DelegateCache.AddressZipCodeIdGetter = DelegateCache.Instance.GetZipCodeId))
                    .BindValue<string, LIS.Express.Controls.AddressControl.ExpressAddressControl>((client) => client.ZipCodeExtra, Form.addressControl,
                        DelegateCache.AddressZipCodeExtraGetter ?? (DelegateCache.AddressZipCodeExtraGetter = DelegateCache.Instance.GetZipCodeExtra))

                    .BindValue<int?, LIS.Express.Controls.AddressControl.ExpressAddressControl>((client) => client.ZipCode.CityId, Form.addressControl,
                        DelegateCache.AddressCityIdGetter ?? (DelegateCache.AddressCityIdGetter = DelegateCache.Instance.GetCityId))
                    .BindValue<int?, LIS.Express.Controls.AddressControl.ExpressAddressControl>((client) => client.ZipCode.City.StateId, Form.addressControl,
                        DelegateCache.AddressStateIdGetter ?? (DelegateCache.AddressStateIdGetter = DelegateCache.Instance.GetStateId))
                    .BindValue<int?, LIS.Express.Controls.AddressControl.ExpressAddressControl>((client) => client.ZipCode.City.State.CountryId, Form.addressControl,
                        DelegateCache.AddressCountryIdGetter ?? (DelegateCache.AddressCountryIdGetter = DelegateCache.Instance.GetCountryId))

                    .OnCompleted(Form.SetEditMode).OnQueryBuilt(applyToClient ?? (applyToClient = ConfigureColumns));
            }
        }
    }
}
