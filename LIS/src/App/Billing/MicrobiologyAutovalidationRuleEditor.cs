using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Results / Microbiology autovalidation rules: the autovalidation rules of microbiology
    /// tests, edited like the toxicology ones; besides the common criteria a rule says whether it
    /// applies to preliminary and/or final results, to results with sensitivities, and whether the
    /// delta check is ignored.
    /// </summary>
    [Area(typeof(BackupMenuItem))]
    internal class MicrobiologyAutovalidationRuleEditor : AutovalidationRuleEditor
    {
        private CheckEdit preliminaryResultCheck;
        private CheckEdit finalResultCheck;
        private CheckEdit hasSensitivityCheck;
        private CheckEdit ignoreDeltaCheck;

        public MicrobiologyAutovalidationRuleEditor()
        {
            InitializeMicrobiologyControls();
            this.InitializeRule<AutovalidationRuleMicrobiology, AutovalidationRuleMicrobiologyDTO>();
            this.Text = "Microbiology Autovalidation Rules";
        }

        protected override IQueryable<TEntity> GetRuleQuery<TEntity>()
        {
            return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AutovalidationRuleMicrobiologyService>().GetAllDomain() as IQueryable<TEntity>;
        }

        protected override Func<IQueryable<TEntity>, IQueryable<TDto>> GetRuleProjection<TEntity, TDto>()
            => (Func<IQueryable<TEntity>, IQueryable<TDto>>)(object)AutovalidationRuleMicrobiologyService.ProjectionMicrobiology();

        protected override Expression<Func<TestDTO, bool>> GetTestFilter()
        {
            return x => x.Type == TestType.Microbiology;
        }

        protected override TestType TestType => TestType.Microbiology;

        protected override void LoadRule(AutovalidationRuleDTO rule)
        {
            base.LoadRule(rule);

            // A DTO of another rule kind loads only the common fields.
            if (!(rule is AutovalidationRuleMicrobiologyDTO microbiologyRule))
            {
                return;
            }

            preliminaryResultCheck.Checked = microbiologyRule.PreliminaryResult;
            finalResultCheck.Checked = microbiologyRule.FinalResult;
            hasSensitivityCheck.Checked = microbiologyRule.HasSensitivity;
            ignoreDeltaCheck.Checked = microbiologyRule.IgnoreDeltaCheck;
        }

        protected override void SaveRule<TAutoValidationRule>(TAutoValidationRule data)
        {
            base.SaveRule(data);

            // The common save runs first; the microbiology fields are written over the same Id.
            var destination = new AutovalidationRuleMicrobiologyDTO
            {
                Id = data.Id,
                ResultType = data.ResultType,
                PreliminaryResult = preliminaryResultCheck.Checked,
                FinalResult = finalResultCheck.Checked,
                HasSensitivity = hasSensitivityCheck.Checked,
                IgnoreDeltaCheck = ignoreDeltaCheck.Checked
            };

            using (var dataService = ProviderService.Create<AutovalidationRuleMicrobiologyService>())
            {
                dataService.UpdateMicrobiology(destination);
            }
        }

        private void InitializeMicrobiologyControls()
        {
            preliminaryResultCheck = new CheckEdit { Name = "preliminaryResultCheck", Text = "Preliminary results" };
            finalResultCheck = new CheckEdit { Name = "finalResultCheck", Text = "Final results" };
            hasSensitivityCheck = new CheckEdit { Name = "hasSensitivityCheck", Text = "With sensitivities" };
            ignoreDeltaCheck = new CheckEdit { Name = "ignoreDeltaCheck", Text = "Ignore delta check" };
            var options = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Bottom, Height = 28 };
            foreach (CheckEdit check in new[] { preliminaryResultCheck, finalResultCheck, hasSensitivityCheck, ignoreDeltaCheck })
            {
                check.Width = 160;
                options.Controls.Add(check);
            }
            topPanel.Controls.Add(options);
        }
    }
}
