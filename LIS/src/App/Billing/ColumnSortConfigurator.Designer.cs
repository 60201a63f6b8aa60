using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        private void LoadModifierClients()
        {
            var criteria = new ClientRelation();
            var modifierRuleIds = new List<int>();
            if (SelectedId.HasValue)
            {
                var modifierRuleDTO = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>().GetById(SelectedId.Value);
                modifierRuleIds = modifierRuleDTO.Clients.ToList();
                criteria.Id = SelectedId.Value;
            }

            criteria.ListIds = modifierRuleIds;

            chargeList.SetSource<ClientSummary, ClientEditForm>(criteria, ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplyCodeNameSort)
                .Configure<ClientSummary>(DelegateCache.Instance.BuildCodeNameChain);
            chargeList.RefreshLayout();
        }

        private void LoadModifierPatients()
        {
            var modifierRuleIds = new List<int>(); 
            if (SelectedId.HasValue) 
            {
                var modifierRuleDTO = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>().GetById(SelectedId.Value);
                modifierRuleIds = modifierRuleDTO.Patients.ToList();
            }

            loadingOverlay.BindLoader<PatientDTO, PatientModel2, PatientForm>(modifierRuleIds, ResourceStrings.GetString2(18050), DelegateCache.Instance.ApplyPatientSort)
                .InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.BuildPatientSorting);
            loadingOverlay.ToggleCustomization();
        }

        private void LoadModifiers()
        {
            var criteria = new ModifierRelation();
            var modifierRuleIds = new List<int>();
            if (SelectedId.HasValue)
            {
                var modifierRuleDTO = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>().GetById(SelectedId.Value);
                modifierRuleIds = modifierRuleDTO.Modifiers.ToList();
                criteria.Id = SelectedId.Value;
            }

            criteria.ListIds = modifierRuleIds;

            modifierLoader.SetSource<ModifierDTO, ModifierEditForm>(criteria, ResourceStrings.GetString2(18673), DelegateCache.Instance.BuildModifierSorting)
                .Configure<ModifierDTO>(DelegateCache.Instance.ApplyModifierSorting);
            modifierLoader.RefreshLayout();
        }

        private void LoadCptCodeMappings()
        {
            cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeServices>();
            var result = cptCodeService.GetFullyMappedEntities();
            cptCodeCacheWriter.WithEditorType(typeof(CptCodeEditForm))
                .BindLookUp<M2MBillingCptCodeModifierRuleDTO, CptCodeDTO>(new CptCodeFilter { Source = result }.ApplyCptCodeSort, DelegateCache.Instance.ToModifierRuleDto)
                .BindSelection<M2MBillingCptCodeModifierRuleDTO>(DelegateCache.Instance.SortModifierRulesByName);
            cptCodeCacheWriter.Reload();
            cptCodeCacheWriter.RequiredVisible = false;
        }

        private void LoadTestBasics()
        {
            var result = testService.GetAllTestBasicInfo();

            cacheWriter.SetEntityType(typeof(TestDetailsForm))
                .BindList<TestBasicDTO>(new TestBasicFilter { Source = result }.ApplyTestBasicSort);
            cacheWriter.ReloadData();
        }

        private void LoadAdditionalFees()
        {
            var additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<AditionalFeeService>();
            var items = additionalFeeService.GetAll();
            cacheWriter.SetEntityType(typeof(AdditionalFeeForm))
                .BindList<AditionalFeeDTO>(new AdditionalFeeFilter { Source = items }.ApplyAdditionalFeeSort);
            cacheWriter.ReloadData();
        }

        private void LoadSensitivities()
        {
            var csv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SensitivityService>();
            var plainList = csv.GetAll();
            cacheWriter.SetEntityType(typeof(SensitivityEditForm))
                .BindList<SensitivityDTO>(new SensitivityList { Sensitivities = plainList }.SortSensitivities);
            cacheWriter.ReloadData();
        }

        private void LoadProcedures()
        {
            var procedureResults = procedureService.GetAll();
            cacheWriter.SetEntityType(typeof(ProcedureForm))
                .BindList<ProcedureDTO>(new ProcedureFilter { Procedures = procedureResults }.SortProcedures);
            cacheWriter.ReloadData();
        }

        private void LoadTravelFees()
        {
            var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<TravelFeeService>();
            var plainList = travelFeeService.GetAll();
            cacheWriter.SetEntityType(typeof(TravelFeeForm))
                .BindList<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO>(new TravelFeeList { TravelFees = plainList }.SortTravelFees);
            cacheWriter.ReloadData();
        }

        private void LoadOrganisms()
        {
            var items = organismService.GetAll();
            cacheWriter.SetEntityType(typeof(OrganismEditForm))
                .BindList<OrganismDTO>(new OrganismList { Organisms = items }.SortOrganisms);
            cacheWriter.ReloadData();
        }

        private void LoadBillingRules()
        {
            var billingRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>()
.Create<MIVITIX.Core.BusinessLogic.Services.Billing.Rules.BillingRules.BillingRuleService>();
            var plainList = billingRuleService.GetAll();
            cacheWriter.SetEntityType(typeof(BillingRuleEditForm))
                .BindList<MIVITIX.Core.DataTransferObjects.Billing.Rules.BillingRuleDTO>(new BillingRuleList { BillingRules = plainList }.SortBillingRules);
            cacheWriter.ReloadData();
        }

        private IEnumerable<M2MBillingCptCodeTestDTO> GetTestMappings(int id)
        {
            using (var service =
                   GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<M2MBillingCptCodeTestService>())
            {
                return service.GetAllByTestId(id).ToList();
            }
        }

        private IEnumerable<M2MBillingCptCodeProcedureDTO> GetProcedureMappings(int id)
        {
            using (var service =
                   GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<M2MBillingCptCodeProcedureService>())
            {
                return service.GetAllByProcedureId(id).ToList();
            }
        }

        private IEnumerable<M2MBillingCptCodeOrganismDTO> GetOrganismMappings(int id)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<M2MBillingCptCodeOrganismService>())
            {
                return service.GetAllByOrganismId(id).ToList();
            }
        }

        private IEnumerable<M2MBillingCptCodeAdditionalFeeDTO> GetAdditionalFeeMappings(int id)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<M2MBillingCptCodeAdditionalFeeService>())
            {
                return service.GetCptCodesByAdditionalFeeIds(id).ToList();
            }
        }
    }
}
