using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using App.Billing;
using LIS.Services.Setting;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.ExpressBasicForm;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        private partial struct SaveStateMachine
        {
            public int State;

            public AsyncVoidMethodBuilder Builder;

            public ExpressMainForm Form;

            private TaskAwaiter<ToxicologyResultHistoryForm> awaiter;
        }

        [Serializable]
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Func<string> LaboratoryHeaderSelector;

            public static Func<bool> MassReviewReleaseSelector;

            /// <summary>
            /// The laboratory's name from the stored laboratory information, shown in the title;
            /// null while none is stored.
            /// </summary>
            internal string GetLaboratoryHeader() => SettingsStore.LoadSetting<LicenseSetting>()?.Name;

            internal bool IsMassReviewReleased() => SettingsStore.LoadSetting<LicenseSetting>()?.MassReviewRelease ?? false;
        }

        /// <summary>
        /// Ends in the sign-in dialog: Logout calls it last, and the state machine shows the login
        /// form, then opens the session of the user who signed in.
        /// </summary>
        [AsyncStateMachine(typeof(LaboratoryLoadStateMachine))]
        private void LogoutAsync()
        {
            LaboratoryLoadStateMachine stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.Form = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }

        /// <summary>
        /// Shows the menu items the signed-in user may use.
        /// </summary>
        [AsyncStateMachine(typeof(BarVisibilityStateMachine))]
        private void OpenAsync(User user)
        {
            BarVisibilityStateMachine stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.User = user;
            stateMachine.Form = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }

        [AsyncStateMachine(typeof(SaveStateMachine))]
        private void OpenToxicologyResultHistory(object sender, ItemClickEventArgs e)
        {
            SaveStateMachine stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.Form = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }

        [AsyncStateMachine(typeof(ModuleSplashStateMachine))]
        private void OpenBillingPerformance(object sender, ItemClickEventArgs e)
        {
            ModuleSplashStateMachine stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.Form = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }

        [AsyncStateMachine(typeof(ArchiveSplashStateMachine))]
        private void OpenSalesCommissionReport(object sender, ItemClickEventArgs e)
        {
            ArchiveSplashStateMachine stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.Form = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }

        [AsyncStateMachine(typeof(OpenArchiveFormState))]
        private void OpenSalesCommissionReport2(object sender, ItemClickEventArgs e)
        {
            OpenArchiveFormState stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.Form = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }

        [AsyncStateMachine(typeof(OpenEntryFormState))]
        private void OpenChatAgentSettings(object sender, ItemClickEventArgs e)
        {
            OpenEntryFormState stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.Form = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }
    }
}
