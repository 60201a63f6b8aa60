using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        protected override void ApplyToolTips()
        {
            // The base tooltips are applied first, so any setting below for the same control
            // replaces the base one.
            base.ApplyToolTips();

            #region ToolTips

            // The formula list is joined one per line, so the tooltip grows by one line per entry
            // in RatioConfiguration.Ratios; with no entries it shows only the heading text.
            string tooltipRatio = $"{LocalizedStrings.MasterFilesTestsRatioFormula}{string.Join(Environment.NewLine, RatioConfiguration.Ratios.Select(x => x.Info))}";

            #endregion

            ToolTipHelper.SetToolTip(addButton, LocalizedStrings.MasterFilesTestsScheduleButton);
            ToolTipHelper.SetToolTip(diagnosesButton, LocalizedStrings.MasterFilesTestsDiagnosesButton);
            ToolTipHelper.SetToolTip(clinicalRangesButton, LocalizedStrings.MasterFilesTestsClinicalRangesButton);
            ToolTipHelper.SetToolTip(associatedTestsButton, LocalizedStrings.MasterFilesTestsAssociatedTestsButton);
            ToolTipHelper.SetToolTip(panelBillingRulesButton, LocalizedStrings.MasterFilesTestsPanelBillingRulesButton);
            // Each of these formats its localized text with EntityMappings.Label, so the resource
            // strings must contain a matching placeholder or string.Format throws FormatException.
            ToolTipHelper.SetToolTip(cancelButton, string.Format(LocalizedStrings.DefineTestGroupsButton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(acceptButton, string.Format(LocalizedStrings.DefineLabelTestGroupsButton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(defineUnreportableResultsButton, string.Format(LocalizedStrings.DefineUnreportableResultsButton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(defineDeltaChecksButton, string.Format(LocalizedStrings.DefineDeltaChecksbutton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(clearButton, string.Format(LocalizedStrings.SelectOrganismGroupButton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(pasteButton, string.Format(LocalizedStrings.SelectAntibioticsGroupButton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(copyButton, string.Format(LocalizedStrings.SelectFindingsButton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(refreshButton, string.Format(LocalizedStrings.SelectCultureQuantityButton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(editButton, string.Format(LocalizedStrings.SelectSourcesButton, EntityMappings.Label));
            ToolTipHelper.SetToolTip(deleteButton, string.Format(LocalizedStrings.SelectProceduresButton, EntityMappings.Label));
            // Both checkboxes share the same literal text, which is not localized like the other
            // tooltips.
            ToolTipHelper.SetToolTip(chkDst, "Incluir en C.O. Anexo 4 INSS");
            ToolTipHelper.SetToolTip(chkDrt, "Incluir en C.O. Anexo 4 INSS");
            alternateNameEditor.SetTooltipText(LocalizedStrings.MasterFilesTestsAlternateNames);
            // The tooltip source returns the editor's current text, so the tooltip follows what
            // the user has typed rather than staying fixed.
            alternateNameEditor.SetTooltipSource(editor => editor.Text);
            ToolTipHelper.SetToolTip(testTypeCombo, LocalizedStrings.MasterFilesTestsTestType);
            ToolTipHelper.SetToolTip(bodyFluidSelector, LocalizedStrings.MasterFilesTestsReferenceLab);
            ToolTipHelper.SetToolTip(limitSelector, LocalizedStrings.MasterFilesTestsLocation);
            ToolTipHelper.SetToolTip(frequencySelector, LocalizedStrings.MasterFilesTestsWorksheet);
            ToolTipHelper.SetToolTip(departmentLookUp, LocalizedStrings.MasterFilesTestsDepartment);
            ToolTipHelper.SetToolTip(resultTypeCombo, LocalizedStrings.MasterFilesTestsResultType);
            ToolTipHelper.SetToolTip(cboCategory, LocalizedStrings.MasterFilesTestsResultMask);
            // This field's tooltip is the ratio formula list built above, not a single localized
            // caption.
            ToolTipHelper.SetToolTip (cboUnit, tooltipRatio);
            ToolTipHelper.SetToolTip(dstPeriod, LocalizedStrings.MasterFilesTestsStatTime);
            ToolTipHelper.SetToolTip(codeLookup, LocalizedStrings.MasterFilesTestsRoutineTime);
            ToolTipHelper.SetToolTip(loincCodeLookUp, LocalizedStrings.MasterFilesTestsLoincCode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the services that implement IDisposable are released; the as-cast skips the
                // others and null fields.
                components?.Dispose();
                (cptCodeServices as IDisposable)?.Dispose();
                (departmentServices as IDisposable)?.Dispose();
                (locationServices as IDisposable)?.Dispose();
                (loincCodeServices as IDisposable)?.Dispose();
                (referenceLabServices as IDisposable)?.Dispose();
                (testCategoryServices as IDisposable)?.Dispose();
            }
            // The base class is called last so its own cleanup runs after these services are
            // released, in both the disposing and the finalizer path.
            base.Dispose(disposing);
        }
    }
}
