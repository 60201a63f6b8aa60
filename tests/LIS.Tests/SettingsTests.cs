using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using LIS.Forms.Main;
using LIS.Services.Setting;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using Xunit;

namespace LIS.Tests
{
    /// <summary>System settings (job 38) and online-payment settings (job 28): a screen saves, the store reads it back.</summary>
    public class SettingsTests : Desktop
    {
        [Fact]
        public void TransmissionSettings_FaxNumberEditedAndSaved_StoreReadsNewNumberBack()
        {
            SignIn();
            ExpressMainForm main = MainWindow();

            Click(main, "OpenImportDialog");
            TransmissionSettingsForm form = Opened<TransmissionSettingsForm>(main);
            Type screen = typeof(SettingsEditForm<TransmissionSetting>);
            object setting = Field<PropertyGrid>(form, "propertyGrid", screen).SelectedObject;
            TypeDescriptor.GetProperties(setting)["FaxPlusNumber"].SetValue(setting, "555-0199");
            Field<SimpleButton>(form, "saveButton", screen).PerformClick();
            Pump();

            Assert.Equal("555-0199", SettingsStore.GetTransmissionSetting().FaxPlusNumber);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OnlinePaymentSettings_GatewayFilledAndSaved_StoreReadsGatewayBack()
        {
            SignIn();
            ExpressMainForm main = MainWindow();

            Click(main, "OpenProfileView");
            OnlinePaymentSettingsForm form = Opened<OnlinePaymentSettingsForm>(main);
            Field<CheckEdit>(form, "ThirdPartyPaymentMethodCheckEdit").Checked = true;
            Field<MaskedTextEditor>(form, "AccountEditor").Text = "shop@example.com";
            Field<MaskedTextEditor>(form, "AccountIdEditor").Text = "6037-0001";
            Field<MaskedTextEditor>(form, "AccessTokenEditor").Text = "token-42";
            Field<DateEdit>(form, "ExpireDateEdit").EditValue = new DateTime(2027, 6, 30);
            Field<SimpleButton>(form, "SaveButton").PerformClick();
            Pump();

            OnlinePaymentSetting saved = SettingsStore.LoadSetting<OnlinePaymentSetting>();
            Assert.True(saved.ThirdPartyPaymentMethod);
            Assert.Equal(ThirdPartyPayment.BehPardakht, saved.ThirdPartyType);
            Assert.Equal("shop@example.com", saved.Account);
            Assert.Equal("6037-0001", saved.AccountId);
            Assert.Equal(new DateTime(2027, 6, 30), saved.ExpireDate);
        }
    }
}
