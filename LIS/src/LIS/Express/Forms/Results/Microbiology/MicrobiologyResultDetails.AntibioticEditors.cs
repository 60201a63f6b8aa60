/*
 * Loads a chosen microbiology result into this control's working lists and supplies the grid cell
 * editors for antibiotic results. LoadDetails resets the control, then replaces each id list and
 * collection with the selection's contents. The three cell-editor handlers each serve one column;
 * they build a repository item on first use, add it to the grid's RepositoryItems and store it in
 * repositoryItemCache, keyed by editor type name, so later cells reuse it. The Get methods return
 * snapshots of the selected rows of three grids.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using App.Billing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {
        internal void LoadDetails(MicrobiologyResultSelection resultRequestModel)
        {
            // ClearDetails runs before anything is copied, so every list below is filled on top of
            // its reset state.
            ClearDetails();

            focusedIndex = resultRequestModel.Id;
            selectedIndex = resultRequestModel.TestId;

            // Each id list is cleared and then refilled, so loading the same selection twice gives
            // the same contents rather than duplicates. The sources are paired by name as they
            // stand: site ids from OrderCollectionSites, organism ids from TestCultureQuantities,
            // source ids from TestOrganisms.
            changedSiteIds.Clear();
            changedSiteIds.AddRange(resultRequestModel.OrderCollectionSites);

            changedOrganismIds.Clear();
            changedOrganismIds.AddRange(resultRequestModel.TestCultureQuantities);

            changedSourceIds.Clear();
            changedSourceIds.AddRange(resultRequestModel.TestOrganisms);

            // These collections are refilled one item at a time after Clear, so each holds exactly
            // the selection's items.
            sources.Clear();
            foreach (var source in resultRequestModel.Sources)
                sources.Add(source);

            microbiologyResults.Clear();
            foreach (var procedure in resultRequestModel.Procedures)
                microbiologyResults.Add(procedure);

            collectionSites.Clear();
            foreach (var collectionSite in resultRequestModel.CollectionSites)
                collectionSites.Add(collectionSite);

            findingPreliminaryResults.Clear();
            foreach (var finding in resultRequestModel.Findings)
                findingPreliminaryResults.Add(finding);

            organismFinalResults.Clear();
            foreach (var organism in resultRequestModel.Organisms)
                organismFinalResults.Add(organism);

            // The check box shows the selection's SlowGrowth flag.
            allowEditCheck.Checked = resultRequestModel.SlowGrowth;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; the null-conditional
            // call handles a control that never created them.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetDosageCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            // The event fires for every cell, so other columns return here and keep their default
            // editor.
            if (e.Column.FieldName != nameof(AntibioticOrganismFinalResultDetails.Dossage))
                return;

            // Only a CustomGridView2 sender is handled, because the new editor is added to that
            // view's GridControl.
            if (!(sender is CustomGridView2 gridView))
                return;

            var repositoryName = typeof(RepositoryItemTextEdit).Name ?? string.Empty;

            RepositoryItemTextEdit repositoryItem;
            // The cache key is the editor type name, and the MIC handler uses the same key. Dosage
            // and MIC cells therefore share one text editor, created by whichever handler runs
            // first.
            if (!repositoryItemCache.ContainsKey(repositoryName))
            {
                repositoryItem = new RepositoryItemTextEdit();
                repositoryItem.Appearance.BackColor = Color.Transparent;
                repositoryItem.Appearance.ForeColor = Color.Black;

                // The shared Click handler from DelegateCache is attached once, when the editor is
                // created, so reused editors do not gain a second subscription.
                repositoryItem.Click += DelegateCache.Instance.SelectAllOnTextEditEnter;

                var repositoryItemIndex = gridView.GridControl.RepositoryItems.Add(repositoryItem);
                repositoryItemCache[repositoryName] = repositoryItem;
            }
            else
            {
                repositoryItem = (RepositoryItemTextEdit)repositoryItemCache[repositoryName];
            }

            e.RepositoryItem = repositoryItem;
        }

        private void SetInterpretationCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName != nameof(AntibioticOrganismFinalResultDetails.InterpretationType))
                return;

            if (!(sender is CustomGridView2 gridView))
                return;

            var repositoryName = typeof(RepositoryItemComboBox).Name ?? string.Empty;

            RepositoryItemComboBox repositoryItem;
            // The cache key is the combo box type name, so every interpretation cell reuses a
            // single combo box.
            if (!repositoryItemCache.ContainsKey(repositoryName))
            {
                repositoryItem = new RepositoryItemComboBox
                {
                    DefaultBorderStyleInGrid = BorderStyles.Default
                };
                repositoryItem.Appearance.BackColor = Color.Transparent;
                repositoryItem.Appearance.ForeColor = Color.Black;

                // With the text hidden and the drop-down disabled, OnComboBoxKeyDownSelect is the
                // only way to pick a value.
                repositoryItem.TextEditStyle = TextEditStyles.HideTextEditor;
                repositoryItem.ShowDropDown = ShowDropDown.Never;

                repositoryItem.KeyDown += OnComboBoxKeyDownSelect;

                // An enum value is shown by its description. The empty first item and a null value
                // are not enum values, so they display as blank.
                repositoryItem.CustomDisplayText += (s, args) =>
                    args.DisplayText = args.Value is MicrobiologyInterpretationTypeEnum interpretationType
                                            ? MIVITIX.Core.BusinessLogic.Utils.EnumHelper.GetDescription(interpretationType)
                                            : string.Empty;

                // The blank item comes first. DoTest is left out of the list, so
                // OnComboBoxKeyDownSelect, which searches only these items, can never choose it.
                repositoryItem.Items.Add(string.Empty);
                foreach (var interpretationType in Enum.GetValues(typeof(MicrobiologyInterpretationTypeEnum)).Cast<MicrobiologyInterpretationTypeEnum>().Except(new[] { MicrobiologyInterpretationTypeEnum.DoTest }))
                    repositoryItem.Items.Add(interpretationType);

                var repositoryItemIndex = gridView.GridControl.RepositoryItems.Add(repositoryItem);
                repositoryItemCache[repositoryName] = repositoryItem;
            }
            else
            {
                repositoryItem = (RepositoryItemComboBox)repositoryItemCache[repositoryName];
            }

            e.RepositoryItem = repositoryItem;
        }

        /// <summary>
        /// The interpretation editor hides its text and never drops down, so a key picks the value: the first
        /// interpretation whose description starts with the typed letter; Delete or Backspace clears it.
        /// </summary>
        private void OnComboBoxKeyDownSelect(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!(sender is DevExpress.XtraEditors.ComboBoxEdit editor))
                return;

            if (e.KeyCode == System.Windows.Forms.Keys.Delete || e.KeyCode == System.Windows.Forms.Keys.Back)
            {
                editor.EditValue = null;
                return;
            }

            // For letter keys, KeyValue is the upper-case character code; the comparison below
            // ignores case. For example, pressing R matches the first item whose description
            // begins with r or R, in list order.
            var letter = ((char)e.KeyValue).ToString();
            // OfType skips the blank string item. If no description matches, the value stays
            // unchanged.
            foreach (var interpretationType in editor.Properties.Items.OfType<MicrobiologyInterpretationTypeEnum>())
            {
                if (MIVITIX.Core.BusinessLogic.Utils.EnumHelper.GetDescription(interpretationType).StartsWith(letter, StringComparison.OrdinalIgnoreCase))
                {
                    editor.EditValue = interpretationType;
                    return;
                }
            }
        }

        private void SetMicCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName != nameof(AntibioticOrganismFinalResultDetails.Mic))
                return;

            if (!(sender is CustomGridView2 gridView))
                return;

            // This is the same key as the dosage editor, so this handler usually returns the
            // dosage handler's instance.
            var repositoryName = typeof(RepositoryItemTextEdit).Name ?? string.Empty;

            RepositoryItemTextEdit repositoryItem;
            if (!repositoryItemCache.ContainsKey(repositoryName))
            {
                repositoryItem = new RepositoryItemTextEdit();
                repositoryItem.Appearance.BackColor = Color.Transparent;
                repositoryItem.Appearance.ForeColor = Color.Black;

                repositoryItem.Click += DelegateCache.Instance.SelectAllOnTextEditEnter;

                var repositoryItemIndex = gridView.GridControl.RepositoryItems.Add(repositoryItem);
                repositoryItemCache[repositoryName] = repositoryItem;
            }
            else
            {
                repositoryItem = (RepositoryItemTextEdit)repositoryItemCache[repositoryName];
            }

            e.RepositoryItem = repositoryItem;
        }

        /// <summary>
        /// ToList copies the current selection, so later selection changes in the grid do not alter
        /// the returned sequence.
        /// </summary>
        internal IEnumerable<ProcedureAction> GetProcedures() => antibioticGrid.GetSelectedRowObjects<ProcedureAction>().ToList();
        internal IEnumerable<OrganismFinalResultDetails> GetOrganisms() => detailGrid.GetSelectedRowObjects<OrganismFinalResultDetails>().ToList();
        internal IEnumerable<AntibioticOrganismFinalResultDetails> GetAntibioticOrganisms() => antibioticOrganismGrid.GetSelectedRowObjects<AntibioticOrganismFinalResultDetails>().ToList();
    }
}
