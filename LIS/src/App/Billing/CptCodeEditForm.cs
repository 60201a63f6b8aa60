/*
 * Lists billing CPT codes in a grid and edits the selected one through bound editors. The
 * constructor hands the editor builder a chain of callbacks: loadEntity copies a record into the
 * controls, fillEntity copies the controls back into the entity, validateControls flags blank
 * required fields, clearControls resets them, and afterSaveEntity runs follow-up work. fillEntity
 * and afterSaveEntity share the requiresRecalculateData flag, so they must run in that order for
 * the same save. Two cancellable handlers reject text that contains X12 EDI delimiter resources,
 * and one also asks before deactivating a code that tests or price rules still use. Toolbar
 * buttons load related ids on background tasks and open dialogs that show them.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Enums;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry07))]
    internal partial class CptCodeEditForm : GridForm
    {
        #region attributes
        /// <summary>
        /// Set by fillEntity only when an existing entity's price changes, then read and reset to
        /// false by afterSaveEntity. A value set by one fillEntity call therefore lasts only until
        /// the next afterSaveEntity call.
        /// </summary>
        private bool requiresRecalculateData;
        #endregion
        public CptCodeEditForm()
        {
            InitializeComponent();

            // The projection delegate is passed down to ConfigureGridColumns, so grid rows are
            // built as CptCodeDTO values from the entity query, not shown as raw entities.
            Func<IQueryable<BillingCptCode>, IQueryable<CptCodeDTO>> selectDtoQuery = ToCptCodeDtos;
            // The entity query is built once, here, and captured by the bindings lambda below; the
            // grid binds its rows to this same query object.
            IQueryable<BillingCptCode> cptCodes = GlobalConfiguration.Current.Services
                                                                     .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                                     .Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeService>()
                                                                     .GetAllEntities();
            // The identity transform (query => query) leaves the grid query unfiltered; all editor
            // wiring happens in the ConfigureBindings callback.
            LoadGrid<BillingCptCode, CptCodeDTO>(
                                                 query => query,
                                                 editor => ConfigureBindings(editor, cptCodes, selectDtoQuery),
                                                 null, false, true
                                                );

            #region Events
            // The comment button has two save events: BeforeSave reloads the stored comments, and
            // AfterSave writes the edited ones back through the service.
            btnComments.WithTypeComment(TypeComment.Comment);
            btnComments.BeforeSave += BtnCommentsOnBeforeSave;
            // The button's adorner is shown only while this form is the active window and hidden
            // when it loses focus.
            Activated += (sender, e) =>
            {
                btnComments.SetAdornerVisible(true);
            };

            Deactivate += (sender, e) =>
            {
                btnComments.SetAdornerVisible(false);
            };

            btnComments.AfterSave += BtnCommentsOnAfterSave;

            #endregion
        }

        /// <summary>
        /// Registers every editor callback and control binding in one fluent chain. Each handler
        /// further down is reached only through this registration, so renaming or removing a
        /// handler means changing this chain too. The code editor is both a header control and a
        /// bound value, and the grid columns are set up only once the editor reports its query
        /// built.
        /// </summary>
        private void ConfigureBindings(EntityEditor<BillingCptCode, CptCodeDTO> editor,
                                       IQueryable<BillingCptCode> cptCodes,
                                       Func<IQueryable<BillingCptCode>, IQueryable<CptCodeDTO>> selectDtoQuery)
        {
            editor.AddHeaderControls(new Control[] { advancedTextEditManuallyCode })
                  .AddToolbarControls(new Control[] { btnComments, btnConfirmatoryCptCodes })
                  .OnDtoLoaded(loadEntity)
                  .AddRowAction(fillEntity)
                  .OnFilterApplied(gridManuallyEndDeleteEntity)
                  .OnJoinAdded(gridManuallyprepareEntity)
                  .AddChangeHandler(afterSaveEntity)
                  .AddEventHandler(clearControls, true)
                  .OnResultLoaded(validateControls)
                  .BindControl(cpt => cpt.Code, advancedTextEditManuallyCode, "", false, "", false, false)
                  .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(cpt => cpt.Code, advancedTextEditManuallyCode, edit => edit.Text)
                  .BindValue<string, MaskedTextEditor>(cpt => cpt.Name, advancedTextEditManuallyName, edit => edit.Text)
                  .BindValue<string, MaskedTextEditor>(cpt => cpt.Name, advancedTextEditManuallyName, edit => edit.Text)
                  .BindValue<string, MaskedTextEditor>(cpt => cpt.ShortName, advancedTextEditManuallyShortName, edit => edit.Text)
                  .OnCompleted(setEditorsEnabled)
                  .OnQueryBuilt(grid => ConfigureGridColumns(grid, cptCodes, selectDtoQuery));
        }

        /// <summary>
        /// Binds the grid to cptCodes through the projection with the FeedBack data source type and
        /// turns on multi-select. It then adds six columns in order: Code, Name, Price, Pos, Tos,
        /// and StatusFormatted, which gets the ActiveState caption. Code sizes to displayed cells;
        /// the other sized columns fit to their best width.
        /// </summary>
        private static void ConfigureGridColumns(EntityGrid<BillingCptCode, CptCodeDTO> grid,
                                                 IQueryable<BillingCptCode> cptCodes,
                                                 Func<IQueryable<BillingCptCode>, IQueryable<CptCodeDTO>> selectDtoQuery)
        {
            grid.BindRows(cptCodes, selectDtoQuery, GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn<string>(item => item.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(item => item.Name, null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<decimal>(item => item.Price, column => column.FitToBestWidth(), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<int?>(item => item.Pos, column => column.FitToBestWidth(), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<int?>(item => item.Tos, column => column.FitToBestWidth(), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(item => item.StatusFormatted, column => column.WithCaption(LIS.Properties.Resources.ActiveState).FitToBestWidth(), null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Select is applied to an IQueryable, so the lambda is kept as an expression tree for the
        /// query provider. Only constructs that the provider can translate belong inside it.
        /// </summary>
        private static IQueryable<CptCodeDTO> ToCptCodeDtos(IQueryable<BillingCptCode> query)
        {
            return query.Select(cpt => new CptCodeDTO
            {
                Id = cpt.Id,
                Code = cpt.Code,
                Name = cpt.Name,
                Price = cpt.Price,
                Pos = cpt.Pos,
                Tos = cpt.Tos,
                Active = cpt.Active,
                StatusFormatted = cpt.Active ? "" : ""
            });
        }

        /// <summary>
        /// Cancellable request check. Text containing an EDI delimiter is always cancelled, with a
        /// message. An active entity then passes without further checks. An inactive entity passes
        /// only if ExistsRelationCptAndTests returns true. For example, an inactive code linked to
        /// tests whose user picks cancel in the dialog gets Cancel = true at the end.
        /// </summary>
        private void gridManuallyprepareEntity(EntityCancelRequestEventArgs<BillingCptCode> cancelRequestArgs)
        {
            if (existsInvalidString(cancelRequestArgs.Entity))
            {
                cancelRequestArgs.Cancel = true;
                DialogResult result = MessageDialogs.ShowMessage(Resources.ValidateStringFieldEDI, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // Because of the short-circuit, the relation lookup and its dialog happen only when
            // the entity is being saved as inactive.
            if (cancelRequestArgs.Entity.Active || ExistsRelationCptAndTests(cancelRequestArgs.Entity.Id))
            {
                return;
            }

            // Reached only for an inactive entity whose user declined the deactivation prompt.
            cancelRequestArgs.Cancel = true;
        }

        /// <summary>
        /// Returns true when the caller may go on: either the service reports no blocking
        /// relations, or the user confirms. It blocks the calling thread until the background check
        /// finishes. GetAwaiter().GetResult() rethrows a service exception as itself, not wrapped
        /// in an AggregateException.
        /// </summary>
        private bool ExistsRelationCptAndTests(int idCptCode)
        {
            var response = Task.Run( ()=> ValidationForInactiveCptCode(idCptCode)).GetAwaiter().GetResult();
            if (response)
            {
                var deactivate = LIS.Properties.Resources.DeactivateButtonText;
                var cancel = DevExpress.XtraEditors.Controls.Localizer.Active.GetLocalizedString(DevExpress.XtraEditors.Controls.StringId.XtraMessageBoxCancelButtonText);
                // The OK result maps to the deactivate button text, and Cancel maps to the
                // DevExpress localized cancel caption; only OK counts as consent.
                var result = MessageDialogs.ShowMessage(LIS.Properties.Resources.ExistsRelationTestAndPriceRulesWithCpt
                , "", deactivate, cancel, ReviewStage.Approved, MessageBoxButtons.OKCancel, "", this, SwitchState.Off);
                return result == DialogResult.OK;
            }
            return true;
        }
        /// <summary>
        /// The service is created and disposed inside the task, so each call uses its own service
        /// instance on a thread-pool thread.
        /// </summary>
        private Task<bool> ValidationForInactiveCptCode(int idCptCode)
        {
            var response = Task.Run(() => 
            {
                using (var service = GlobalConfiguration.Current.Services
                                                    .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                    .Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeServices>())
                {
                    return service.ValidationForInactiveCptCode(idCptCode);
                }
            });
            return response;
        }
        /// <summary>
        /// Returns the ids of tests linked to the CPT code. ToList runs inside the using block, so
        /// the results are fully read before the service is disposed.
        /// </summary>
        private Task<List<int>> testIdsToDeactivate(int idCptCode)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services
                                                    .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                    .Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeServices>()
                            )
                {
                    return service.GetTestIdsByCptCode(idCptCode).ToList();
                }
            });
        }
        /// <summary>
        /// Same pattern as testIdsToDeactivate, but for price rule ids; the list is filled before
        /// the service is disposed.
        /// </summary>
        private Task<List<int>> priceRulesToDeactivate(int idCptCode)
        {
            var response = Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services
                                                    .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                    .Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeServices>())
                {
                    return service.GetPriceRuleIdsByCptCode(idCptCode).ToList();
                }
            });
            return response;
        }

        /// <summary>
        /// Veto handler that cancels only when existsInvalidString finds a delimiter, and shows the
        /// same EDI message as gridManuallyprepareEntity. Otherwise it leaves the event alone.
        /// </summary>
        private void gridManuallyEndDeleteEntity(EntityVetoEventArgs<BillingCptCode> vetoArgs)
        {
            if (!existsInvalidString(vetoArgs.Entity))
            {
                return;
            }

            vetoArgs.Cancel = true;
            DialogResult result = MessageDialogs.ShowMessage(Resources.ValidateStringFieldEDI, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
        }


        /// <summary>
        /// Joins Code, Name and ShortName, then checks whether any of the four EDI resource strings
        /// occurs in the joined text. C# concatenation treats a null field as empty. Because the
        /// fields are joined with no separator, a match can span a field boundary.
        /// </summary>
        private bool existsInvalidString(BillingCptCode entity)
        {
            string[] invalidStrings =
            {
                LIS.Properties.Resources.X12EDIStartChars,
                LIS.Properties.Resources.X12EDISeparator,
                LIS.Properties.Resources.X12EDIEndChars,
                LIS.Properties.Resources.X12EDIReleaseChars,
            };

            string entityString = entity.Code + entity.Name + entity.ShortName;
            return invalidStrings.Any((string invalidString) => entityString.Contains(invalidString));
        }

        /// <summary>
        /// With no selected row, the button's comments are left as they are. Otherwise the stored
        /// record is fetched again, the button's list is replaced with its Comments, and the badge
        /// count is refreshed.
        /// </summary>
        private void BtnCommentsOnBeforeSave(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            CptCodeDTO entity = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                        .Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeService>().GetById(SelectedId.Value);

            btnComments.ClearComments();
            btnComments.AddComment(entity.Comments);
            btnComments.RefreshBadge();
        }

        /// <summary>
        /// Needs a selected row: SelectedId.Value is read without a HasValue check. The splash
        /// screen locks the parent form while the record is read again, its Comments set to the
        /// button's selection key, and the record updated.
        /// </summary>
        private void BtnCommentsOnAfterSave(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, "", false, true, ParentFormState.Locked);
            var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                        .Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeService>();
            CptCodeDTO entity = service.GetById(SelectedId.Value);
            entity.Comments = btnComments.GetSelectionKey();
            service.Update(entity);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Called through the editor's OnCompleted callback; turns the alternate-name tag editor
        /// and the price editor on or off together.
        /// </summary>
        private void setEditorsEnabled(bool enabled)
        {
            tagAlternateNames.Enabled = enabled;
            advancedTextEditPrice.Enabled = enabled;
        }

        /// <summary>
        /// Checks all three required fields on every call, so several error icons can appear at
        /// once. A field counts as blank when its trimmed text is empty. The short-name icon sits
        /// middle-right; the code and name icons sit top-left.
        /// </summary>
        private void validateControls(ValidationState state)
        {
            if (advancedTextEditManuallyShortName.Text.Trim() == string.Empty)
            {
                SetFieldError(advancedTextEditManuallyShortName, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (advancedTextEditManuallyCode.Text.Trim() == string.Empty)
            {
                SetFieldError(advancedTextEditManuallyCode, ReviewStage.Submitted, null, ErrorIconAlignment.TopLeft);
                state.HasErrors = true;
            }

            if (advancedTextEditManuallyName.Text.Trim() == string.Empty)
            {
                SetFieldError(advancedTextEditManuallyName, ReviewStage.Submitted, null, ErrorIconAlignment.TopLeft);
                state.HasErrors = true;
            }
        }

        /// <summary>
        /// Pos and Tos are set to null, not 0; AllowNullInput is on for both, so they show as
        /// empty. The comment list is cleared here too, because loadEntity only adds comments.
        /// </summary>
        private void clearControls(object sender, EventArgs e)
        {
            advancedTextEditManuallyCode.Clear();
            advancedTextEditManuallyName.ClearText();
            advancedTextEditManuallyShortName.ClearText();
            advancedTextEditPos.EditValue = null;
            advancedTextEditTos.EditValue = null;
            tagAlternateNames.ResetEditor();
            advancedTextEditPrice.Text = "";
            btnComments.ClearComments();
        }

        /// <summary>
        /// Copies the editors into the entity. Text fields are trimmed, and alternate names are
        /// joined with ';', the separator loadEntity splits on. An empty price text gives 0.
        /// Otherwise the rounding digits equal the index of '.' in the parsed value's invariant
        /// text plus 3. For "12.345" that index is 2, so the value is rounded to 5 digits and stays
        /// 12.345. For "12" the index is -1, so it is rounded to 2 digits.
        /// </summary>
        private void fillEntity(BillingCptCode entity, bool isNew)
        {
            entity.Code = advancedTextEditManuallyCode.Text.Trim();
            entity.ShortName = advancedTextEditManuallyShortName.Text.Trim();
            entity.Name = advancedTextEditManuallyName.Text.Trim();
            // Unboxing with (int?) needs EditValue to be null or a boxed int; a boxed value of
            // another numeric type throws InvalidCastException.
            entity.Pos = (int?)advancedTextEditPos.EditValue;
            entity.Tos = (int?)advancedTextEditTos.EditValue;
            entity.AlternateNames = string.Join(";", tagAlternateNames.ItemTexts);

            decimal price;
            if (string.IsNullOrEmpty(advancedTextEditPrice.Text))
            {
                price = decimal.Zero;
            }
            else
            {
                decimal value = decimal.Parse(advancedTextEditPrice.Text);
                int decimals = decimal.Parse(advancedTextEditPrice.Text).ToString(CultureInfo.InvariantCulture).IndexOf('.') + 3;
                price = Math.Round(value, decimals);
            }

            requiresRecalculateData = !isNew && price != entity.Price;
            entity.Price = price;
        }

        /// <summary>
        /// Resets the tag editor before loading, so tags from the previously selected row do not
        /// remain. The split drops empty pieces, so "a;;b" gives two tags. The price is shown with
        /// decimal.ToString() in the current culture.
        /// </summary>
        private void loadEntity(BillingCptCode entity)
        {
            advancedTextEditManuallyCode.Text = entity.Code;
            advancedTextEditManuallyShortName.Text = entity.ShortName;
            advancedTextEditManuallyName.Text = entity.Name;
            advancedTextEditPos.EditValue = entity.Pos;
            advancedTextEditTos.EditValue = entity.Tos;
            tagAlternateNames.ResetEditor();
            if (!string.IsNullOrEmpty(entity.AlternateNames))
            {
                tagAlternateNames.ItemTexts = entity.AlternateNames.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }

            advancedTextEditPrice.Text = entity.Price.ToString();
            btnComments.AddComment(entity.Comments);
        }

        /// <summary>
        /// Orders are marked for recalculation only when the flag is set, a license setting loads,
        /// and the Billing feature is enabled. The flag is reset every time, so a skipped
        /// recalculation is not retried on a later save.
        /// </summary>
        private void afterSaveEntity(BillingCptCode entity)
        {
            if (requiresRecalculateData)
            {
                LicenseSetting license = SettingsStore.LoadSetting<LicenseSetting>();
                if (license != null && license.IsFeatureEnabled(LicenseModule.Billing))
                {
                    using (ChargeService service = GlobalConfiguration.Current.Services
                                                                      .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                                      .Create<ChargeService>())
                    {
                        service.MarkOrderRecalculateByCptCode(entity.Id);
                    }
                }
            }

            requiresRecalculateData = false;
        }

        /// <summary>
        /// Test ids are fetched off the UI thread before the splash appears. The dialog gets a
        /// predicate that keeps only tests whose id is in that list. The splash is closed before
        /// the modal dialog opens, so it does not cover it. With no selection, nothing happens.
        /// </summary>
        private async void BtnTestAssociationsClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            List<int> testIds = await testIdsToDeactivate(SelectedId.Value);
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false,
                ParentFormState.Locked);

            using (TestDetailsForm win = new TestDetailsForm((TestWithoutRelationsDTO test) => testIds.Contains(test.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(win, this);
            }
        }

        /// <summary>
        /// Same flow as BtnTestAssociationsClick, except that the related price rule ids go
        /// straight to PriceRuleEditor.
        /// </summary>
        private async void BtnPriceRulesClick(object sender, EventArgs e)
        {

            if (!SelectedId.HasValue)
            {
                return;
            }
            List<int> relatedIds = await priceRulesToDeactivate(SelectedId.Value);
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false,
                ParentFormState.Locked);

            using (PriceRuleEditor win = new PriceRuleEditor(relatedIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(win, this);
            }
        }

        /// <summary>
        /// Edits the confirmatory CPT codes of the selected code. The id is read once, before any
        /// await, so every later step uses the row selected at click time even if the selection
        /// changes. The current confirmatory codes come from a background task and are preselected
        /// in the search dialog. The code itself is excluded from the dialog's list, and relations
        /// are replaced only when the dialog returns OK.
        /// </summary>
        private async void BtnConfirmatoryCptCodesOnClick(object sender, EventArgs e)
        {

            if (!SelectedId.HasValue)
            {
                return;
            }

            int cptCodeId = SelectedId.Value;
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false,
                ParentFormState.Locked);

            using (RelationSearchForm check = new RelationSearchForm())
            {
                IEnumerable<CptCodeGridDTO> confirmatoryCodes = await Task.Run(() => getConfirmatoryCptCodes(cptCodeId));
                List<int> relatedIds = confirmatoryCodes.Select(cc => cc.Id).ToList();
                // The relation object is taken before the dialog is shown, and its selected ids
                // are read only after the user confirms with OK.
                IRelationDiagram entity = check.ShowSearchDialog<CptCodeGridDTO, CptCodeModel, CptCodeEditForm>(
                    relatedIds,
                    "",
                    query => query.OrderBy(addCodeColumns, ColumnSortOrder.Descending)
                                  .ThenOrderBy(addCodeColumns, ColumnSortOrder.Descending)
                                  .WhereMatches(code => code.Id != cptCodeId),
                    false);

                SplashHelper.CloseSplash(true);

                // Leaving on any result other than OK still disposes the search form through the
                // using block, and nothing is saved.
                if (WinFormsHelpers.ShowDialogTracked(check, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, Resources.SavingChanges, false, false,
                    ParentFormState.Locked);
                List<int> selected = entity.GetSelectedIds().ToList();

                await Task.Run(() => updateRelationCptCodes(cptCodeId, selected));
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Defines the search dialog's columns: Code, Name, and StatusFormatted with the
        /// ActiveState caption. The same configurator is used for both sort clauses.
        /// </summary>
        private static void addCodeColumns(GridColumnConfigurator<CptCodeModel> columns)
        {
            columns.AddEditableColumn<string>(code => code.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn<string>(code => code.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn<string>(code => code.StatusFormatted, column => column.WithCaption(LIS.Properties.Resources.ActiveState), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        #region Async methods

        /// <summary>
        /// Realiza la actualización de las relaciones de códigos CPT confirmatorios.
        /// </summary>
        /// <param name="recordId">Identificador del registro a actualizar.</param>
        /// <param name="selected">Lista de códigos CPT seleccionados.</param>
        private void updateRelationCptCodes(int recordId, IEnumerable<int> selected)
        {
            //Actualiza la relación de códigos CPT confirmatorios
            using (MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes.ICptCodeServices service = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                .Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeServices>())
            {
                // Runs on a thread-pool thread through Task.Run, so it must not touch form
                // controls; the ids arrive as a list captured before the task started.
                service.UpdateConfirmatoryCptCodes(recordId, selected.ToList());
            }
        }

        /// <summary>
        /// Obtiene los códigos CPT confirmatorios relacionados.
        /// </summary>
        /// <param name="recordId">El ID del código CPT principal.</param>
        /// <returns>Los códigos CPT confirmatorios relacionados.</returns>
        private IEnumerable<CptCodeGridDTO> getConfirmatoryCptCodes(int recordId)
        {
            // Also runs through Task.Run, so it reads only the id argument and never touches
            // controls.
            using (MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes.ICptCodeServices service = GlobalConfiguration.Current.Services
                                 .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                 .Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeServices>())
            {
                return service.GetConfirmatoryCptCodes(recordId);
            }
        }

        #endregion
    }
}
