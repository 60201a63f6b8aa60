/*
 * Sets the form's tooltips and releases its held resources on disposal. ApplyToolTips lets the
 * base class apply its tooltips first, then gives each button, selector and combo its own text,
 * mostly from localized resources. Dispose frees the components container and any service fields
 * that implement IDisposable, then hands off to the base class.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        protected override void ApplyToolTips()
        {
            // The base tooltips are applied before the calls below, so any control set again here
            // ends up with the text from this method.
            base.ApplyToolTips();

            #region ToolTips

            // The localized formula heading is followed directly by one formatted line per ratio,
            // joined by newlines with no separator after the heading. For example, two ratios give
            // the heading, the first ratio, a line break, then the second ratio. With no ratios
            // the tooltip is just the heading.
            string tooltipRatio = $"{LocalizedStrings.MasterFilesTestsRatioFormula}{string.Join(Environment.NewLine, RatioConfiguration.Ratios.Select(DelegateCache.Instance.FormatRatio))}";

            #endregion

            ToolTips.SetToolTip(addButton, LocalizedStrings.MasterFilesTestsScheduleButton);
            ToolTips.SetToolTip(diagnosesButton, LocalizedStrings.MasterFilesTestsDiagnosesButton);
            ToolTips.SetToolTip(clinicalRangesButton, LocalizedStrings.MasterFilesTestsClinicalRangesButton);
            ToolTips.SetToolTip(associatedTestsButton, LocalizedStrings.MasterFilesTestsAssociatedTestsButton);
            ToolTips.SetToolTip(panelBillingRulesButton, LocalizedStrings.MasterFilesTestsPanelBillingRulesButton);
            // Each of these formats its localized text with EntityLabel, so the resource
            // strings must contain a matching placeholder or string.Format throws FormatException.
            ToolTips.SetToolTip(cancelButton, string.Format(LocalizedStrings.DefineTestGroupsButton, EntityLabel));
            ToolTips.SetToolTip(acceptButton, string.Format(LocalizedStrings.DefineLabelTestGroupsButton, EntityLabel));
            ToolTips.SetToolTip(defineUnreportableResultsButton, string.Format(LocalizedStrings.DefineUnreportableResultsButton, EntityLabel));
            ToolTips.SetToolTip(defineDeltaChecksButton, string.Format(LocalizedStrings.DefineDeltaChecksbutton, EntityLabel));
            ToolTips.SetToolTip(clearButton, string.Format(LocalizedStrings.SelectOrganismGroupButton, EntityLabel));
            ToolTips.SetToolTip(pasteButton, string.Format(LocalizedStrings.SelectAntibioticsGroupButton, EntityLabel));
            ToolTips.SetToolTip(copyButton, string.Format(LocalizedStrings.SelectFindingsButton, EntityLabel));
            ToolTips.SetToolTip(refreshButton, string.Format(LocalizedStrings.SelectCultureQuantityButton, EntityLabel));
            ToolTips.SetToolTip(editButton, string.Format(LocalizedStrings.SelectSourcesButton, EntityLabel));
            ToolTips.SetToolTip(deleteButton, string.Format(LocalizedStrings.SelectProceduresButton, EntityLabel));
            // chkDst and chkDrt get the same fixed, non-localized text.
            ToolTips.SetToolTip(chkDst, "Incluir en C.O. Anexo 4 INSS");
            ToolTips.SetToolTip(chkDrt, "Incluir en C.O. Anexo 4 INSS");
            alternateNameEditor.SetTooltipText(LocalizedStrings.MasterFilesTestsAlternateNames);
            // A delegate is supplied rather than a fixed string, so the tooltip source is whatever
            // the editor's Text holds when the delegate is called.
            alternateNameEditor.SetTooltipSource(editor => editor.Text);
            ToolTips.SetToolTip(testTypeCombo, LocalizedStrings.MasterFilesTestsTestType);
            ToolTips.SetToolTip(bodyFluidSelector, LocalizedStrings.MasterFilesTestsReferenceLab);
            ToolTips.SetToolTip(limitSelector, LocalizedStrings.MasterFilesTestsLocation);
            ToolTips.SetToolTip(frequencySelector, LocalizedStrings.MasterFilesTestsWorksheet);
            ToolTips.SetToolTip(departmentLookUp, LocalizedStrings.MasterFilesTestsDepartment);
            ToolTips.SetToolTip(resultTypeCombo, LocalizedStrings.MasterFilesTestsResultType);
            ToolTips.SetToolTip(cboCategory, LocalizedStrings.MasterFilesTestsResultMask);
            // cboUnit is the only control that uses the ratio list built above.
            ToolTips.SetToolTip(cboUnit, tooltipRatio);
            ToolTips.SetToolTip(dstPeriod, LocalizedStrings.MasterFilesTestsStatTime);
            ToolTips.SetToolTip(codeLookup, LocalizedStrings.MasterFilesTestsRoutineTime);
            ToolTips.SetToolTip(loincCodeLookUp, LocalizedStrings.MasterFilesTestsLoincCode);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit Dispose call, not on the finalizer
            // path.
            if (disposing)
            {
                // Each service field is disposed only if it is non-null and implements
                // IDisposable; any other field is skipped.
                components?.Dispose();
                (cptCodeServices as IDisposable)?.Dispose();
                (departmentServices as IDisposable)?.Dispose();
                (locationServices as IDisposable)?.Dispose();
                (loincCodeServices as IDisposable)?.Dispose();
                (referenceLabServices as IDisposable)?.Dispose();
                (testCategoryServices as IDisposable)?.Dispose();
            }
            // The base class is disposed on both paths, after this form's own resources.
            base.Dispose(disposing);
        }
    }
}
