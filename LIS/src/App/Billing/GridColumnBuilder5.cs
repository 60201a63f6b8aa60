/*
 * Builds the columns of a DevExpress grid view whose rows are DTOs of type T, with each public
 * method returning the same builder so calls can be chained. Most column methods follow the same
 * path: a GridColumnBuilder2 makes the column from a property lambda, and that column replaces any
 * column of the same name already in the view. The method then optionally registers change
 * handlers and validators with the IGridBinder and a style rule in fieldSelectors, and attaches a
 * specialised repository editor. Lookup editors are kept by column name for later retrieval.
 * Checked-combo columns share one change callback and a four-item check limit, both enforced
 * through popup events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Data.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;

using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using LIS.Express.Core.ExpressGridEditEntity.Repositories;

namespace App.Billing
{
    /// <summary>
    /// Fluent column builder over the base configurator, whose gridView, gridControl and
    /// fieldSelectors members are used throughout.
    /// </summary>
    class GridColumnBuilder5<T> : GridColumnConfigurator<T> where T : LISDTO
    {
        /// <summary>
        /// Binder that receives per-field change subscriptions and validators, and whose data
        /// source is reset from the lookup key handler; the constructor rejects null.
        /// </summary>
        private IGridBinder relationships;
        /// <summary>
        /// Search lookup editors keyed by column name, filled by both lookup column methods and
        /// exposed by GetLookUpEditors.
        /// </summary>
        private Dictionary<string, RepositoryItemSearchLookUpEdit> lookUpRepositories;
        private BehaviorManager behaviorManager;
        /// <summary>
        /// One callback for all checked-combo columns; each AddCheckedComboColumn call with a
        /// non-null handler overwrites it, so the latest one is invoked for every such column on
        /// close-up.
        /// </summary>
        private Action<object, IList<object>> onCellTagValueChanged;
        /// <summary>
        /// Upper bound on checked items in a checked-combo popup, enforced in
        /// CheckedListBoxControl_ItemChecking.
        /// </summary>
        private int maxNumberOfTag = 4;

        /// <summary>
        /// Throws a plain Exception with a localized message when the binder is missing, so no
        /// instance ever holds a null binder.
        /// </summary>
        public GridColumnBuilder5(GridView grid, IGridBinder relationships)
            : base(grid.GridControl, grid)
        {
            if (relationships == null)
            {
                throw new Exception(LIS.Properties.Resources.ResourceManager.GetString("MessageDataNotFound"));
            }
            this.relationships = relationships;
            this.lookUpRepositories = new Dictionary<string, RepositoryItemSearchLookUpEdit>();
            // Behaviors attached later by DisableCells are managed through this manager, which is
            // created on the grid's container.
            this.behaviorManager = new BehaviorManager(grid.Container);
        }

        /// <summary>
        /// Adds an int foreign-key column edited through a search lookup over an in-memory list of
        /// TU, where the lookup's key property supplies the stored value and its string property
        /// supplies the shown text.
        /// </summary>
        public GridColumnBuilder5<T> AddSearchLookUpColumn<TU>(
            Expression<Func<T, int>> outColumn,
            Expression<Func<TU, int>> inColumn,
            Expression<Func<TU, string>> displayMember,
            Action<IQueryBuilder2<TU>> expressGridEditOptions,
            IList<TU> dataSource = null,
            Action<object, CellValueChangedEventArgs> cellValueChanged = null,
            Func<object, int, string, object, QueryOptions> calculateDisplayValue = null,
            Func<T, string> cellStyleFormatRule = null
        ) where TU : LISDTO
        {
            // Only the property lambda is passed; the other options stay null here and are
            // configured through the popup builder below.
            GridColumnBuilder2<T, int> expressGridEdit = new GridColumnBuilder2<T, int>(outColumn, null, null, null, null, null, null, null, false);
            // Any column already in the view under the new column's name is taken out, so the
            // builder's column ends up as the only one with that name.
            GridColumn column = gridView.Columns[expressGridEdit.Column.Name];
            gridView.Columns.Remove(column);
            column = expressGridEdit.Column;

            if (cellValueChanged != null)
            {
                this.relationships.SubscribeCellChange(column.FieldName, cellValueChanged);
            }

            if (calculateDisplayValue != null)
            {
                this.relationships.AddCellValidator(column.FieldName, calculateDisplayValue);
            }

            if (cellStyleFormatRule != null)
            {
                // Assigning through the indexer replaces an earlier rule for the same field
                // instead of throwing, so the last rule registered for a field wins.
                this.fieldSelectors[column.FieldName] = cellStyleFormatRule;
            }

            // For a lambda such as u => u.Id these become "Id", and for u => u.Name, "Name"; see
            // GetColumnFieldName.
            string keyMemberName = GetColumnFieldName<TU, int>(inColumn);
            string displayMemberName = GetColumnFieldName<TU, string>(displayMember);

            // KeyMember and ValueMember both use the key property, so the cell stores the selected
            // item's int key. An empty NullText shows a blank cell for a missing value.
            RepositoryItemSearchLookUpEdit repositoryItemSearchLookUp = new RepositoryItemSearchLookUpEdit()
            {
                NullText = string.Empty,
                KeyMember = keyMemberName,
                ValueMember = keyMemberName,
                DisplayMember = displayMemberName,
                ShowDropDown = ShowDropDown.DoubleClick
            };

            // The options action configures the popup grid's columns and is invoked without a null
            // check, so callers must always supply it.
            GridColumnBuilder3<TU> expressGridEditExpansions = new GridColumnBuilder3<TU>(repositoryItemSearchLookUp.PopupView);
            expressGridEditOptions(expressGridEditExpansions);

            // When no list is given the editor keeps no data source here, leaving it to be set
            // later, for example through GetLookUpEditors.
            if (dataSource != null)
            {
                repositoryItemSearchLookUp.DataSource = dataSource;
            }

            // Backspace or Delete in the lookup resets the binder's data source; see
            // RepositoryItemSearchLookUp_KeyDown.
            repositoryItemSearchLookUp.KeyDown += RepositoryItemSearchLookUp_KeyDown;
            column.ColumnEdit = repositoryItemSearchLookUp;

            int columnIndex = gridView.Columns.Add(column);

            // Dictionary.Add throws on a duplicate key, so each lookup column name can be added
            // only once per builder.
            this.lookUpRepositories.Add(expressGridEdit.Column.Name, repositoryItemSearchLookUp);

            return this;
        }
        // Se agrega data source EntityInstantFeedbackSource, esto en pro de hacer carga diferida, para que no enrede tanto.
        public GridColumnBuilder5<T> AddQueryableLookUpColumn<TU, UU>(
            Expression<Func<T, int>> outColumn,
            Expression<Func<TU, int>> inColumn,
            Expression<Func<TU, string>> displayMember,
            Action<IQueryBuilder2<TU>> expressGridEditOptions,
            IQueryable<UU> dataSource = null,
            Func<IQueryable<UU>, IQueryable<TU>> getQueryable = null,
            Action<object, CellValueChangedEventArgs> cellValueChanged = null,
            Func<object, int, string, object, QueryOptions> calculateDisplayValue = null,
            string keyField = "Id",
            bool visible = true,
            Func<T, string> cellStyleFormatRule = null

        ) where TU : LISDTO where UU : LISEntity
        {
            // Same flow as AddSearchLookUpColumn, but the popup is fed by an
            // EntityInstantFeedbackSource over a projected entity query, and the column can be
            // hidden.
            GridColumnBuilder2<T, int> expressGridEdit = new GridColumnBuilder2<T, int>(outColumn, null, null, null, null, null, null, null, false);

            GridColumn column = gridView.Columns[expressGridEdit.Column.Name];
            gridView.Columns.Remove(column);
            column = expressGridEdit.Column;

            if (cellValueChanged != null)
            {
                this.relationships.SubscribeCellChange(column.FieldName, cellValueChanged);
            }

            if (calculateDisplayValue != null)
            {
                this.relationships.AddCellValidator(column.FieldName, calculateDisplayValue);
            }

            if (cellStyleFormatRule != null)
            {
                this.fieldSelectors[column.FieldName] = cellStyleFormatRule;
            }

            string keyMemberName = GetColumnFieldName<TU, int>(inColumn);
            string displayMemberName = GetColumnFieldName<TU, string>(displayMember);

            RepositoryItemSearchLookUpEdit repositoryItemSearchLookUp = new RepositoryItemSearchLookUpEdit()
            {
                KeyMember = keyMemberName,
                ValueMember = keyMemberName,
                DisplayMember = displayMemberName,
                NullText = string.Empty,
                ShowDropDown = ShowDropDown.DoubleClick
            };

            GridColumnBuilder3<TU> expressGridEditExpansions = new GridColumnBuilder3<TU>(repositoryItemSearchLookUp.PopupView);
            expressGridEditOptions(expressGridEditExpansions);

            // Both the entity query and the projection are required; if either is null, no data
            // source is attached.
            if ((dataSource != null) && (getQueryable != null))
            {
                // The projection runs once here, and the same IQueryable is handed back on every
                // GetQueryable request, so it must stay valid for the editor's lifetime.
                IQueryable<TU> queryable = getQueryable(dataSource);
                // KeyExpression names the key property of TU, "Id" by default, which the source
                // uses to identify rows.
                EntityInstantFeedbackSource datasourceCombo = new EntityInstantFeedbackSource
                {
                    KeyExpression = keyField,
                    DesignTimeElementType = typeof(TU)
                };
                datasourceCombo.GetQueryable += delegate (object sender, GetQueryableEventArgs e)
                {
                    e.QueryableSource = queryable;
                };
                repositoryItemSearchLookUp.DataSource = datasourceCombo;
            }

            repositoryItemSearchLookUp.KeyDown += RepositoryItemSearchLookUp_KeyDown;
            column.ColumnEdit = repositoryItemSearchLookUp;
            // A hidden column still has its editor, handlers and dictionary entry, so it can still
            // be reached through GetLookUpEditors.
            column.Visible = visible;

            gridView.Columns.Add(column);

            this.lookUpRepositories.Add(expressGridEdit.Column.Name, repositoryItemSearchLookUp);
            // The editor is also put in the grid control's RepositoryItems collection in addition
            // to being the column's ColumnEdit.
            int newRepositoryItemIndex = gridControl.RepositoryItems.Add(repositoryItemSearchLookUp);

            return this;
        }

        /// <summary>
        /// Adds a column edited with a checked combo box over a list of TU, where checked items are
        /// limited to maxNumberOfTag and reported through the shared callback when the popup closes
        /// with accepted values.
        /// </summary>
        public GridColumnBuilder5<T> AddCheckedComboColumn<TU, UU>(
            Expression<Func<T, UU>> outColumn,
            Expression<Func<TU, UU>> inColumn,
            Expression<Func<TU, string>> displayMember,
            IList<TU> dataSource,
            Action<GridColumnBuilder2<T, UU>> expressGridEditOptions = null,
            Action<object, IList<object>> cellTagValueChanged = null,
            CustomDisplayTextEventHandler customDisplayText = null,
            Func<T, string> cellStyleFormatRule = null
        ) where TU : LISDTO
        {
            // Here the options action runs before the column swap, so settings it makes to the
            // builder's column are carried into the view.
            GridColumnBuilder2<T, UU> expressGridEdit = new GridColumnBuilder2<T, UU>(outColumn, null, null, null, null, null, null, null, false);
            if (expressGridEditOptions != null)
            {
                expressGridEditOptions(expressGridEdit);
            }

            GridColumn column = gridView.Columns[expressGridEdit.Column.Name];
            gridView.Columns.Remove(column);
            column = expressGridEdit.Column;

            // Passing null keeps any callback set by an earlier checked-combo column, because the
            // field is only overwritten with a non-null handler.
            if (cellTagValueChanged != null)
            {
                this.onCellTagValueChanged = cellTagValueChanged;
            }

            if (cellStyleFormatRule != null)
            {
                this.fieldSelectors[column.FieldName] = cellStyleFormatRule;
            }

            string keyMemberName = GetColumnFieldName<TU, UU>(inColumn);
            string displayMemberName = GetColumnFieldName<TU, string>(displayMember);

            // SelectAllItemVisible is off, which keeps a single click from checking every item
            // past the limit.
            RepositoryItemCheckedComboBoxEdit repositoryItemSearchLookUp = new RepositoryItemCheckedComboBoxEdit()
            {
                AutoHeight = false,
                DataSource = dataSource,
                ValueMember = keyMemberName,
                DisplayMember = displayMemberName,
                ShowDropDown = ShowDropDown.DoubleClick,
                SelectAllItemVisible = false
            };

            column.ColumnEdit = repositoryItemSearchLookUp;

            // A caller's display-text handler replaces the default one instead of being added
            // alongside it.
            repositoryItemSearchLookUp.CustomDisplayText += customDisplayText ?? RepositoryItemCheckedComboBoxEdit_CustomDisplayText;
            // Popup attaches the item-count limit and CloseUp detaches it, so the limit handler is
            // attached only while the dropdown is open.
            repositoryItemSearchLookUp.Popup += RepositoryItemCheckedComboBoxEdit_Popup;
            repositoryItemSearchLookUp.CloseUp += RepositoryItemCheckedComboBoxEdit_CloseUp;
            repositoryItemSearchLookUp.ButtonClick += RepositoryItemSearchLookUp_ButtonClick;

            int columnIndex = gridView.Columns.Add(column);

            return this;
        }

        /// <summary>
        /// Only writes the pressed button's kind to the console.
        /// </summary>
        private void RepositoryItemSearchLookUp_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Console.WriteLine(e.Button.Kind);
        }
        // Este se agregó para añadir columnas tipo Html.
        public GridColumnBuilder5<T> AddRichTextColumn<UU>(
            Expression<Func<T, UU>> outColumn,
            Action<GridColumnBuilder2<T, UU>> expressGridEditOptions = null,
            Action<object, CellValueChangedEventArgs> cellValueChanged = null,
            Func<object, int, string, object, QueryOptions> calculateDisplayValue = null,
            Func<T, string> cellStyleFormatRule = null
        )
        {
            // Adds a read-only column that renders its value as HTML rich text; the other steps
            // match the other column methods.
            GridColumnBuilder2<T, UU> expressGridEdit = new GridColumnBuilder2<T, UU>(outColumn, null, null, null, null, null, null, null, false);
            if (expressGridEditOptions != null)
            {
                expressGridEditOptions(expressGridEdit);
            }

            GridColumn column = gridView.Columns[expressGridEdit.Column.Name];
            gridView.Columns.Remove(column);
            column = expressGridEdit.Column;

            if (cellValueChanged != null)
            {
                this.relationships.SubscribeCellChange(column.FieldName, cellValueChanged);
            }

            if (calculateDisplayValue != null)
            {
                this.relationships.AddCellValidator(column.FieldName, calculateDisplayValue);
            }

            if (cellStyleFormatRule != null)
            {
                this.fieldSelectors[column.FieldName] = cellStyleFormatRule;
            }

            RepositoryItemRichTextEdit repositoryItemRichTextEdit = new RepositoryItemRichTextEdit
            {
                DocumentFormat = DocumentFormat.Html,
                ReadOnly = true
            };
            
            column.ColumnEdit = repositoryItemRichTextEdit;

            int columnIndex = gridView.Columns.Add(column);

            return this;
        }


        /// <summary>
        /// Adds a text column whose editor accepts Enter, has a regular-expression mask, and uses
        /// Tab to move down to the next row.
        /// </summary>
        public GridColumnBuilder5<T> AddMaskedTextColumn<UU>(
            Expression<Func<T, UU>> outColumn,
            Action<GridColumnBuilder2<T, UU>> expressGridEditOptions = null,
            Action<object, CellValueChangedEventArgs> cellValueChanged = null,
            Func<object, int, string, object, QueryOptions> calculateDisplayValue = null,
            Func<T, string> cellStyleFormatRule = null
        )
        {
            GridColumnBuilder2<T, UU> expressGridEdit = new GridColumnBuilder2<T, UU>(outColumn, null, null, null, null, null, null, null, false);
            if (expressGridEditOptions != null)
            {
                expressGridEditOptions(expressGridEdit);
            }

            GridColumn column = gridView.Columns[expressGridEdit.Column.Name];
            gridView.Columns.Remove(column);
            column = expressGridEdit.Column;

            if (cellValueChanged != null)
            {
                this.relationships.SubscribeCellChange(column.FieldName, cellValueChanged);
            }

            if (calculateDisplayValue != null)
            {
                this.relationships.AddCellValidator(column.FieldName, calculateDisplayValue);
            }

            if (cellStyleFormatRule != null)
            {
                this.fieldSelectors[column.FieldName] = cellStyleFormatRule;
            }

            RepositoryItemAcceptsEnterTextEdit repositoryItemAcceptsEnterTextEdit = new RepositoryItemAcceptsEnterTextEdit
            {
                AutoHeight = false,
            };
            // The mask type is set after the expression, so the regular-expression mask type
            // applies to this expression.
            repositoryItemAcceptsEnterTextEdit.Mask.EditMask = "(?i)(?!\\s)(?s).*(?<!\\s)";
            // The pattern's lookahead and lookbehind reject text that begins or ends with
            // whitespace.
            repositoryItemAcceptsEnterTextEdit.Mask.MaskType = MaskType.RegEx;
            // Tab is handled by RepositoryItemAcceptsEnterMemoExEdit_KeyDown, which moves to the
            // next row and reopens the editor there.
            repositoryItemAcceptsEnterTextEdit.KeyDown += RepositoryItemAcceptsEnterMemoExEdit_KeyDown;
            column.ColumnEdit = repositoryItemAcceptsEnterTextEdit;

            int columnIndex = gridView.Columns.Add(column);

            return this;
        }

        /// <summary>
        /// Adds a date column that is edited through a date mask in day/month/four-digit-year
        /// order.
        /// </summary>
        public GridColumnBuilder5<T> AddDateColumn<UU>(
            Expression<Func<T, UU>> outColumn,
            Action<GridColumnBuilder2<T, UU>> expressGridEditOptions = null,
            Action<object, CellValueChangedEventArgs> cellValueChanged = null,
            Func<object, int, string, object, QueryOptions> calculateDisplayValue = null,
            Func<T, string> cellStyleFormatRule = null
        )
        {
            GridColumnBuilder2<T, UU> expressGridEdit = new GridColumnBuilder2<T, UU>(outColumn, null, null, null, null, null, null, null, false);
            if (expressGridEditOptions != null)
            {
                expressGridEditOptions(expressGridEdit);
            }

            GridColumn column = gridView.Columns[expressGridEdit.Column.Name];
            gridView.Columns.Remove(column);
            column = expressGridEdit.Column;

            if (cellValueChanged != null)
            {
                this.relationships.SubscribeCellChange(column.FieldName, cellValueChanged);
            }

            if (calculateDisplayValue != null)
            {
                this.relationships.AddCellValidator(column.FieldName, calculateDisplayValue);
            }

            if (cellStyleFormatRule != null)
            {
                this.fieldSelectors[column.FieldName] = cellStyleFormatRule;
            }

            // The column's numeric "d" format is set, but the editor below shows its value using
            // its mask, because UseMaskAsDisplayFormat is on.
            column.DisplayFormat.FormatType = FormatType.Numeric;
            column.DisplayFormat.FormatString = "d";
            
            RepositoryItemDateEdit repositoryItemDateEdit = new RepositoryItemDateEdit();
            repositoryItemDateEdit.Mask.MaskType = MaskType.DateTime;
            repositoryItemDateEdit.Mask.EditMask = "dd/MM/yyyy";
            // With this flag the edit mask also formats the cell text when not editing, giving
            // two-digit day and month and a four-digit year.
            repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat = true;
 
            column.ColumnEdit = repositoryItemDateEdit;

            int columnIndex = gridView.Columns.Add(column);

            return this;
        }

        /// <summary>
        /// Adds a column edited as a whole number through a numeric "d" mask, with Tab moving to
        /// the next row.
        /// </summary>
        public GridColumnBuilder5<T> AddFormattedTextColumn<UU>(
            Expression<Func<T, UU>> outColumn,
            Action<GridColumnBuilder2<T, UU>> expressGridEditOptions = null,
            Action<object, CellValueChangedEventArgs> cellValueChanged = null,
            Func<object, int, string, object, QueryOptions> calculateDisplayValue = null,
            Func<T, string> cellStyleFormatRule = null
        )
        {
            GridColumnBuilder2<T, UU> expressGridEdit = new GridColumnBuilder2<T, UU>(outColumn, null, null, null, null, null, null, null, false);
            if (expressGridEditOptions != null)
            {
                expressGridEditOptions(expressGridEdit);
            }

            GridColumn column = gridView.Columns[expressGridEdit.Column.Name];
            gridView.Columns.Remove(column);
            column = expressGridEdit.Column;

            if (cellValueChanged != null)
            {
                this.relationships.SubscribeCellChange(column.FieldName, cellValueChanged);
            }

            if (calculateDisplayValue != null)
            {
                this.relationships.AddCellValidator(column.FieldName, calculateDisplayValue);
            }

            if (cellStyleFormatRule != null)
            {
                this.fieldSelectors[column.FieldName] = cellStyleFormatRule;
            }

            column.DisplayFormat.FormatType = FormatType.Numeric;
            column.DisplayFormat.FormatString = "d";

            RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
            // A numeric mask with "d" accepts integer digits only. SaveLiteral off keeps mask
            // literals out of the stored value.
            repositoryItemTextEdit.Mask.EditMask = "d";
            repositoryItemTextEdit.Mask.MaskType = MaskType.Numeric;
            repositoryItemTextEdit.Mask.SaveLiteral = false;
            repositoryItemTextEdit.KeyDown += RepositoryItemAcceptsEnterMemoExEdit_KeyDown;
            column.ColumnEdit = repositoryItemTextEdit;

            int columnIndex = gridView.Columns.Add(column);

            return this;
        }

        /// <summary>
        /// Adds a summary item to the footer of an existing column; the column must already be in
        /// the view, so call this after its Add...Column method.
        /// </summary>
        public GridColumnBuilder5<T> AddColumnSummary<UU>(
            Expression<Func<T, UU>> outColumn,
            SummaryItemType summaryType,
            string displayFormat,
            Func<T, string> cellStyleFormatRule = null
            )
        {
            // The field name comes from ExpressionHelper rather than GetColumnFieldName and must
            // match the name the column was added under, or the lookup below finds no column.
            string fieldName = ExpressionHelper.GetExpressionPath<T, UU>(outColumn);

            if (cellStyleFormatRule != null)
            {
                this.fieldSelectors[fieldName] = cellStyleFormatRule;
            }

            GridColumnSummaryItem groupSummaryItem = new GridColumnSummaryItem()
            {
                SummaryType = summaryType,
                FieldName = fieldName,
                DisplayFormat = displayFormat
            };

            // Summary.Add returns the item's position in the column's summary collection, so
            // several summaries can be stacked on one column.
            int columnIndex = gridView.Columns[fieldName].Summary.Add(groupSummaryItem);

            return this;
        }

        /// <summary>
        /// This overload has no defaults for the handler and validator parameters and builds a
        /// numeric "d" text editor with Tab navigation, the same as AddFormattedTextColumn.
        /// </summary>
        public GridColumnBuilder5<T> AddTextColumn<UU>(
            Expression<Func<T, UU>> outColumn,
            Action<GridColumnBuilder2<T, UU>> expressGridEditOptions,
            Action<object, CellValueChangedEventArgs> cellValueChanged,
            Func<object, int, string, object, QueryOptions> calculateDisplayValue,
            Func<T, string> cellStyleFormatRule = null
        )
        {
            GridColumnBuilder2<T, UU> expressGridEdit = new GridColumnBuilder2<T, UU>(outColumn, null, null, null, null, null, null, null, false);
            if (expressGridEditOptions != null)
            {
                expressGridEditOptions(expressGridEdit);
            }

            // Any existing column with this name is swapped for the builder's column, as in the
            // other column methods.
            GridColumn column = gridView.Columns[expressGridEdit.Column.Name];
            gridView.Columns.Remove(column);
            column = expressGridEdit.Column;

            if (cellValueChanged != null)
            {
                this.relationships.SubscribeCellChange(column.FieldName, cellValueChanged);
            }

            if (calculateDisplayValue != null)
            {
                this.relationships.AddCellValidator(column.FieldName, calculateDisplayValue);
            }

            if (cellStyleFormatRule != null)
            {
                this.fieldSelectors[column.FieldName] = cellStyleFormatRule;
            }

            column.DisplayFormat.FormatType = FormatType.Numeric;
            column.DisplayFormat.FormatString = "d";

            RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
            repositoryItemTextEdit.Mask.EditMask = "d";
            repositoryItemTextEdit.Mask.MaskType = MaskType.Numeric;
            repositoryItemTextEdit.Mask.SaveLiteral = false;
            repositoryItemTextEdit.KeyDown += RepositoryItemAcceptsEnterMemoExEdit_KeyDown;
            column.ColumnEdit = repositoryItemTextEdit;

            int columnIndex = gridView.Columns.Add(column);
            return this;
        }

        /// <summary>
        /// This overload hands everything to the base AddEditableColumn, passing null for three of
        /// its options.
        /// </summary>
        public GridColumnBuilder5<T> AddTextColumn<UU>(
            Expression<Func<T, UU>> outColumn,
            Action<GridColumnBuilder2<T, UU>> expressGridEditOptions = null,
            Action<object, CustomRowCellEditEventArgs> cellCustomRowCellEdit = null,
            Func<UU, string> calculateDisplayValue = null,
            Func<T, string> filterControlFormatRule = null,
            Action<SubstituteFilterEventArgs> summaryFilterRule = null,
            bool forceEditIfEditor = false,
            Priority2 controlFormatRuleType = Priority2.None,
            Func<T, string> cellStyleFormatRule = null,
            bool repositoryItemVisible = false
        )
        {
            // The base method's result is kept in a local only; this builder is returned so
            // chaining stays on GridColumnBuilder5.
            GridColumnConfigurator<T> output = AddEditableColumn<UU>(
                outColumn,
                expressGridEditOptions,
                cellCustomRowCellEdit,
                calculateDisplayValue,
                filterControlFormatRule,
                summaryFilterRule,
                forceEditIfEditor,
                controlFormatRuleType,
                cellStyleFormatRule,
                null,
                null,
                null,
                repositoryItemVisible
            );

            return this;
        }

        /// <summary>
        /// Shows the view's footer and draws the given text in it, offset to the right of a square
        /// the size of fontSize.
        /// </summary>
        public GridColumnBuilder5<T> EnableFooter(string footerText)
        {
            gridView.OptionsView.ShowFooter = true;
            gridView.FooterPanelHeight = 25;
            int fontSize = 16;

            // Each call adds another draw handler, so calling this twice draws the footer text
            // twice.
            gridView.CustomDrawFooter += delegate (object sender, RowObjectCustomDrawEventArgs e)
            {
                // Para que se vea un donporquese, padding del texto
                int padding = 5;
                e.DefaultDraw();

                // With padding 5 and fontSize 16, the square starts at (X+5, Y+7) and is 16 pixels
                // wide, so the text starts at X+26 on the same line and is 16 pixels high.
                Rectangle rect = new Rectangle(e.Bounds.X + padding, e.Bounds.Y + padding + 2, fontSize, fontSize);

                e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                e.Appearance.Options.UseTextOptions = true;
                // The text is left-aligned because HAlignment is Near and UseTextOptions is set on
                // the footer appearance before drawing.
                e.Appearance.DrawString(e.Cache, footerText, new Rectangle(rect.Right + padding, rect.Y, e.Bounds.Width, rect.Height));
            };

            return this;
        }

        /// <summary>
        /// Reports the checked values and the editor's data source only when the dropdown closed
        /// with its value accepted; it then always detaches the limit handler attached by the Popup
        /// handler.
        /// </summary>
        private void RepositoryItemCheckedComboBoxEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                List<object> checkedValues = ((CheckedComboBoxEdit)sender).Properties.GetItems().GetCheckedValues();
                object dataSource = ((CheckedComboBoxEdit)sender).Properties.DataSource;
                if (this.onCellTagValueChanged != null)
                {

                    this.onCellTagValueChanged(dataSource, checkedValues);
                }
            }

            if (((sender as IPopupControl).PopupWindow as CheckedPopupContainerForm).ActiveControl is CheckedListBoxControl checkedListBoxControl)
            {
                // Detaching here keeps handlers from stacking when the same popup is opened again.
                checkedListBoxControl.ItemChecking -= CheckedListBoxControl_ItemChecking;
            }
        }

        /// <summary>
        /// Attaches the check limit to the popup's list each time the dropdown opens.
        /// </summary>
        private void RepositoryItemCheckedComboBoxEdit_Popup(object sender, EventArgs e)
        {
            if (((sender as IPopupControl).PopupWindow as CheckedPopupContainerForm).ActiveControl is CheckedListBoxControl checkedListBoxControl)
            {
                checkedListBoxControl.ItemChecking += CheckedListBoxControl_ItemChecking;
            }
        }

        /// <summary>
        /// Cancels a check that would go past maxNumberOfTag. For example, with the limit at 4 and
        /// 3 items checked, a fourth is allowed, but with 4 checked a fifth is cancelled.
        /// </summary>
        private void CheckedListBoxControl_ItemChecking(object sender, ItemCheckingEventArgs e)
        {
            // Unchecking is never limited, so the user can always lower the count.
            if (e.NewValue == CheckState.Unchecked) return;

            CheckedListBoxControl checkedListBoxControl = sender as CheckedListBoxControl;

            e.Cancel = checkedListBoxControl.CheckedItemsCount >= this.maxNumberOfTag;
        }

        /// <summary>
        /// Default display text for checked-combo cells; a null value leaves the editor's own text
        /// unchanged, otherwise the value's ToString result is shown.
        /// </summary>
        private void RepositoryItemCheckedComboBoxEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value == null) return;

            e.DisplayText = e.Value.ToString();
        }

        /// <summary>
        /// KeyData includes modifiers, so only a plain Backspace or Delete clears the binder's data
        /// source; Shift+Delete, for example, does not match.
        /// </summary>
        private void RepositoryItemSearchLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyData == Keys.Back) || (e.KeyData == Keys.Delete))
            {
                this.relationships.SetDataSource(null);
            }
        }

        /// <summary>
        /// Plain Tab only, not Shift+Tab, since KeyData includes modifiers. The focused column
        /// stays the same, so focus moves down one row in it.
        /// </summary>
        private void RepositoryItemAcceptsEnterMemoExEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Tab)
            {
                // Wraps around: from the last row Tab goes back to the first instead of leaving
                // the grid.
                if (gridView.IsLastRow)
                {
                    gridView.MoveFirst();
                }
                else
                {
                    gridView.MoveNext();
                }
                gridView.ShowEditor();
                
                // Marking the key handled keeps the default Tab focus change from also running.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the dictionary itself, not a copy, so callers see lookup columns added later and
        /// any change they make affects this builder.
        /// </summary>
        public Dictionary<string, RepositoryItemSearchLookUpEdit> GetLookUpEditors()
        {
            return this.lookUpRepositories;
        }

        /// <summary>
        /// Turns a simple member lambda into its member path by removing the parameter name and the
        /// dot from the lambda body's text.
        /// </summary>
        private string GetColumnFieldName<TU, V>(Expression<Func<TU, V>> lambda)
        {
            // For x => x.Name the body text is "x.Name" and the parameter "x" has length 1.
            string outColumHeader = lambda.Body.ToString();
            if (outColumHeader.Length > lambda.Parameters[0].Name.Length)
            {
                // Substring(1 + 1) then gives "Name"; a nested path such as x.A.B gives "A.B".
                outColumHeader = outColumHeader.Substring(lambda.Parameters[0].Name.Length + 1);
            }
            else
            {
                // An identity lambda such as x => x has body text no longer than the parameter
                // name, so it yields an empty member name.
                outColumHeader = string.Empty;
            }

            return outColumHeader;
        }

        /// <summary>
        /// The configure action sets up the behavior, for example which cells it covers, before it
        /// is attached to this view.
        /// </summary>
        public GridColumnBuilder5<T> DisableCells(Action<DisabledCellBehavior> disabledCellBehavior)
        {
            // The behavior is attached through the manager created on the grid's container.
            IDisposable disabledCellBehaviorDisposable = this.behaviorManager.Attach<DisabledCellBehavior>(this.gridView, disabledCellBehavior);

            return this;
        }
    }
}
