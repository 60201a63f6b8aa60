using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.LIS.Environment;
using TestEntity = MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestDTO;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        /// <summary>
        /// The test service behind the test lookup; its query is read when the lookup binds.
        /// </summary>
        private readonly TestService testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>();

        /// <summary>
        /// Built like the organism lookup: code, name and status columns over every test.
        /// </summary>
        private void BindTestItems(LookupEditor<TestItem> editor)
        {
            editor
                .SetSource(testService.Filter<TestEntity>(t => true).ProjectTo<TestItem>(LIS.Automapper.LISMapper.Instance.ConfigurationProvider), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(t => t.Code, null, null, null, null)
                .AddColumn(t => t.Name, null, null, null, null)
                .AddColumn(t => t.ActiveDisplay, DelegateCache.Instance.SetIntakeCaption, null, null, null);
        }

        /// <summary>
        /// Built like the organism lookup, fed from the additional fee service.
        /// </summary>
        private void BindAdditionalFees(LookupEditor<AditionalFeeDTO> editor)
        {
            editor
                .SetSource(additionalFeeService.GetAll(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(f => f.Code, null, null, null, null)
                .AddColumn(f => f.Name, null, null, null, null)
                .AddColumn(f => f.ActiveDisplay, DelegateCache.Instance.SetAdditionalFeeCaption, null, null, null);
        }

        /// <summary>
        /// Built like the organism lookup, fed from the procedure query service.
        /// </summary>
        private void BindTestPanels(LookupEditor<TestPanel> editor)
        {
            editor
                .SetSource(procedureService.GetAllProcedures(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(p => p.Code, null, null, null, null)
                .AddColumn(p => p.Name, null, null, null, null)
                .AddColumn(p => p.ActiveDisplay, DelegateCache.Instance.SetReferralCaption, null, null, null);
        }
    }
}
