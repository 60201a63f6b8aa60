namespace App.Billing
{
    using System.ComponentModel;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon.Gallery;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Commands;
    using DevExpress.XtraRichEdit.Design;
    using DevExpress.XtraRichEdit.Forms.Design;
    using DevExpress.XtraRichEdit.UI;
    using DevExpress.XtraSpellChecker;
    using System.Globalization;
    using System.Windows.Forms;

    internal partial class CommentEditor : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSpellChecker.OptionsSpelling optionsSpelling1 = new DevExpress.XtraSpellChecker.OptionsSpelling();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            this.barController = new DevExpress.XtraRichEdit.UI.RichEditBarController(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.fontBar = new DevExpress.XtraRichEdit.UI.FontBar();
            this.richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.changeFontNameItem = new DevExpress.XtraRichEdit.UI.ChangeFontNameItem();
            this.fontEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.changeFontSizeItem = new DevExpress.XtraRichEdit.UI.ChangeFontSizeItem();
            this.fontSizeEditRepository = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit();
            this.fontSizeIncreaseItem = new DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem();
            this.fontSizeDecreaseItem = new DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem();
            this.toggleFontBoldItem = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
            this.toggleFontItalicItem = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
            this.toggleFontUnderlineItem = new DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem();
            this.toggleFontStrikeoutItem = new DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem();
            this.changeFontColorItem = new DevExpress.XtraRichEdit.UI.ChangeFontColorItem();
            this.showFontFormItem = new DevExpress.XtraRichEdit.UI.ShowFontFormItem();
            this.paragraphBar = new DevExpress.XtraRichEdit.UI.ParagraphBar();
            this.toggleBulletedListItem = new DevExpress.XtraRichEdit.UI.ToggleBulletedListItem();
            this.toggleNumberingListItem = new DevExpress.XtraRichEdit.UI.ToggleNumberingListItem();
            this.toggleMultiLevelListItem = new DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem();
            this.decreaseIndentItem = new DevExpress.XtraRichEdit.UI.DecreaseIndentItem();
            this.increaseIndentItem = new DevExpress.XtraRichEdit.UI.IncreaseIndentItem();
            this.toggleAlignLeftItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem();
            this.toggleAlignCenterItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem();
            this.toggleAlignRightItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem();
            this.toggleAlignJustifyItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem();
            this.toggleShowWhitespaceItem = new DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem();
            this.changeLineSpacingItem = new DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem();
            this.setSingleSpacingItem = new DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem();
            this.setSesquialteralSpacingItem = new DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem();
            this.setDoubleSpacingItem = new DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem();
            this.showLineSpacingFormItem = new DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem();
            this.addSpacingBeforeItem = new DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem();
            this.removeSpacingBeforeItem = new DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem();
            this.addSpacingAfterItem = new DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem();
            this.removeSpacingAfterItem = new DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem();
            this.changeParagraphBackColorItem = new DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem();
            this.showParagraphFormItem = new DevExpress.XtraRichEdit.UI.ShowParagraphFormItem();
            this.tablesBar = new DevExpress.XtraRichEdit.UI.TablesBar();
            this.insertTableItem = new DevExpress.XtraRichEdit.UI.InsertTableItem();
            this.symbolsBar = new DevExpress.XtraRichEdit.UI.SymbolsBar();
            this.insertSymbolItem = new DevExpress.XtraRichEdit.UI.InsertSymbolItem();
            this.topDockControl = new DevExpress.XtraBars.BarDockControl();
            this.bottomDockControl = new DevExpress.XtraBars.BarDockControl();
            this.leftDockControl = new DevExpress.XtraBars.BarDockControl();
            this.rightDockControl = new DevExpress.XtraBars.BarDockControl();
            this.pasteItem = new DevExpress.XtraRichEdit.UI.PasteItem();
            this.cutItem = new DevExpress.XtraRichEdit.UI.CutItem();
            this.copyItem = new DevExpress.XtraRichEdit.UI.CopyItem();
            this.pasteSpecialItem = new DevExpress.XtraRichEdit.UI.PasteSpecialItem();
            this.changeStyleItem = new DevExpress.XtraRichEdit.UI.ChangeStyleItem();
            this.styleEditRepository = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit();
            this.showEditStyleFormItem = new DevExpress.XtraRichEdit.UI.ShowEditStyleFormItem();
            this.findItem = new DevExpress.XtraRichEdit.UI.FindItem();
            this.replaceItem = new DevExpress.XtraRichEdit.UI.ReplaceItem();
            this.switchToSimpleViewItem = new DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem();
            this.switchToDraftViewItem = new DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem();
            this.switchToPrintLayoutViewItem = new DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem();
            this.toggleHorizontalRulerItem = new DevExpress.XtraRichEdit.UI.ToggleShowHorizontalRulerItem();
            this.toggleVerticalRulerItem = new DevExpress.XtraRichEdit.UI.ToggleShowVerticalRulerItem();
            this.zoomOutItem = new DevExpress.XtraRichEdit.UI.ZoomOutItem();
            this.zoomInItem = new DevExpress.XtraRichEdit.UI.ZoomInItem();
            this.undoItem = new DevExpress.XtraRichEdit.UI.UndoItem();
            this.redoItem = new DevExpress.XtraRichEdit.UI.RedoItem();
            this.fileNewItem = new DevExpress.XtraRichEdit.UI.FileNewItem();
            this.fileOpenItem = new DevExpress.XtraRichEdit.UI.FileOpenItem();
            this.fileSaveItem = new DevExpress.XtraRichEdit.UI.FileSaveItem();
            this.fileSaveAsItem = new DevExpress.XtraRichEdit.UI.FileSaveAsItem();
            this.quickPrintItem = new DevExpress.XtraRichEdit.UI.QuickPrintItem();
            this.printItem = new DevExpress.XtraRichEdit.UI.PrintItem();
            this.printPreviewItem = new DevExpress.XtraRichEdit.UI.PrintPreviewItem();
            this.showDocumentPropertiesFormItem = new DevExpress.XtraRichEdit.UI.ShowDocumentPropertiesFormItem();
            this.toggleFirstRowItem = new DevExpress.XtraRichEdit.UI.ToggleFirstRowItem();
            this.toggleLastRowItem = new DevExpress.XtraRichEdit.UI.ToggleLastRowItem();
            this.toggleBandedRowsItem = new DevExpress.XtraRichEdit.UI.ToggleBandedRowsItem();
            this.toggleFirstColumnItem = new DevExpress.XtraRichEdit.UI.ToggleFirstColumnItem();
            this.toggleLastColumnItem = new DevExpress.XtraRichEdit.UI.ToggleLastColumnItem();
            this.toggleBandedColumnsItem = new DevExpress.XtraRichEdit.UI.ToggleBandedColumnsItem();
            this.galleryTableStyleItem = new DevExpress.XtraRichEdit.UI.GalleryChangeTableStyleItem();
            this.changeTableBorderLineStyleItem = new DevExpress.XtraRichEdit.UI.ChangeTableBorderLineStyleItem();
            this.borderLineStyleRepository = new DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineStyle();
            this.changeTableBorderLineWeightItem = new DevExpress.XtraRichEdit.UI.ChangeTableBorderLineWeightItem();
            this.borderLineWeightRepository = new DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineWeight();
            this.changeTableBorderColorItem = new DevExpress.XtraRichEdit.UI.ChangeTableBorderColorItem();
            this.changeTableBordersItem = new DevExpress.XtraRichEdit.UI.ChangeTableBordersItem();
            this.toggleCellsBottomBorderItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomBorderItem();
            this.toggleCellsTopBorderItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopBorderItem();
            this.toggleCellsLeftBorderItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsLeftBorderItem();
            this.toggleCellsRightBorderItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsRightBorderItem();
            this.resetCellsAllBordersItem = new DevExpress.XtraRichEdit.UI.ResetTableCellsAllBordersItem();
            this.toggleCellsAllBordersItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsAllBordersItem();
            this.toggleCellsOutsideBorderItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsOutsideBorderItem();
            this.toggleCellsInsideBorderItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideBorderItem();
            this.toggleCellsInsideHorizontalBorderItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideHorizontalBorderItem();
            this.toggleCellsInsideVerticalBorderItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideVerticalBorderItem();
            this.toggleShowGridLinesItem = new DevExpress.XtraRichEdit.UI.ToggleShowTableGridLinesItem();
            this.changeCellsShadingItem = new DevExpress.XtraRichEdit.UI.ChangeTableCellsShadingItem();
            this.showBorderShadingFormItem = new DevExpress.XtraRichEdit.UI.ShowBorderShadingFormItem();
            this.selectTableElementsItem = new DevExpress.XtraRichEdit.UI.SelectTableElementsItem();
            this.selectTableCellItem = new DevExpress.XtraRichEdit.UI.SelectTableCellItem();
            this.selectTableColumnItem = new DevExpress.XtraRichEdit.UI.SelectTableColumnItem();
            this.selectTableRowItem = new DevExpress.XtraRichEdit.UI.SelectTableRowItem();
            this.selectTableItem = new DevExpress.XtraRichEdit.UI.SelectTableItem();
            this.showTablePropertiesFormItem = new DevExpress.XtraRichEdit.UI.ShowTablePropertiesFormItem();
            this.deleteTableElementsItem = new DevExpress.XtraRichEdit.UI.DeleteTableElementsItem();
            this.showDeleteTableCellsFormItem = new DevExpress.XtraRichEdit.UI.ShowDeleteTableCellsFormItem();
            this.deleteTableColumnsItem = new DevExpress.XtraRichEdit.UI.DeleteTableColumnsItem();
            this.deleteTableRowsItem = new DevExpress.XtraRichEdit.UI.DeleteTableRowsItem();
            this.deleteTableItem = new DevExpress.XtraRichEdit.UI.DeleteTableItem();
            this.insertTableRowAboveItem = new DevExpress.XtraRichEdit.UI.InsertTableRowAboveItem();
            this.insertTableRowBelowItem = new DevExpress.XtraRichEdit.UI.InsertTableRowBelowItem();
            this.insertTableColumnToLeftItem = new DevExpress.XtraRichEdit.UI.InsertTableColumnToLeftItem();
            this.insertTableColumnToRightItem = new DevExpress.XtraRichEdit.UI.InsertTableColumnToRightItem();
            this.showInsertTableCellsFormItem = new DevExpress.XtraRichEdit.UI.ShowInsertTableCellsFormItem();
            this.mergeTableCellsItem = new DevExpress.XtraRichEdit.UI.MergeTableCellsItem();
            this.showSplitTableCellsForm = new DevExpress.XtraRichEdit.UI.ShowSplitTableCellsForm();
            this.splitTableItem = new DevExpress.XtraRichEdit.UI.SplitTableItem();
            this.toggleTableAutoFitItem = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitItem();
            this.toggleTableAutoFitContentsItem = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitContentsItem();
            this.toggleTableAutoFitWindowItem = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitWindowItem();
            this.toggleTableFixedColumnWidthItem = new DevExpress.XtraRichEdit.UI.ToggleTableFixedColumnWidthItem();
            this.toggleCellsTopLeftAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopLeftAlignmentItem();
            this.toggleCellsMiddleLeftAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleLeftAlignmentItem();
            this.toggleCellsBottomLeftAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomLeftAlignmentItem();
            this.toggleCellsTopCenterAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopCenterAlignmentItem();
            this.toggleCellsMiddleCenterAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleCenterAlignmentItem();
            this.toggleCellsBottomCenterAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomCenterAlignmentItem();
            this.toggleCellsTopRightAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopRightAlignmentItem();
            this.toggleCellsMiddleRightAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleRightAlignmentItem();
            this.toggleCellsBottomRightAlignmentItem = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomRightAlignmentItem();
            this.showTableOptionsFormItem = new DevExpress.XtraRichEdit.UI.ShowTableOptionsFormItem();
            this.insertPageBreakItem = new DevExpress.XtraRichEdit.UI.InsertPageBreakItem2();
            this.insertPictureItem = new DevExpress.XtraRichEdit.UI.InsertPictureItem();
            this.insertBookmarkItem = new DevExpress.XtraRichEdit.UI.InsertBookmarkItem();
            this.insertHyperlinkItem = new DevExpress.XtraRichEdit.UI.InsertHyperlinkItem();
            this.editPageHeaderItem = new DevExpress.XtraRichEdit.UI.EditPageHeaderItem();
            this.editPageFooterItem = new DevExpress.XtraRichEdit.UI.EditPageFooterItem();
            this.insertPageNumberItem = new DevExpress.XtraRichEdit.UI.InsertPageNumberItem();
            this.insertPageCountItem = new DevExpress.XtraRichEdit.UI.InsertPageCountItem();
            this.tableCellSizeBar = new DevExpress.XtraRichEdit.UI.TableCellSizeBar();
            this.tableAlignmentBar = new DevExpress.XtraRichEdit.UI.TableAlignmentBar();
            this.tableRowsAndColumnsBar = new DevExpress.XtraRichEdit.UI.TableRowsAndColumnsBar();
            this.tableTableBar = new DevExpress.XtraRichEdit.UI.TableTableBar();
            this.tableStylesBar = new DevExpress.XtraRichEdit.UI.TableStylesBar();
            this.tableDrawBordersBar = new DevExpress.XtraRichEdit.UI.TableDrawBordersBar();
            this.tableStyleOptionsBar = new DevExpress.XtraRichEdit.UI.TableStyleOptionsBar();
            this.spellChecker = new DevExpress.XtraSpellChecker.SpellChecker(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLineStyleRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLineWeightRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barController)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.fontBar,
            this.paragraphBar,
            this.tablesBar,
            this.symbolsBar});
            this.barManager.DockControls.Add(this.topDockControl);
            this.barManager.DockControls.Add(this.bottomDockControl);
            this.barManager.DockControls.Add(this.leftDockControl);
            this.barManager.DockControls.Add(this.rightDockControl);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.pasteItem,
            this.cutItem,
            this.copyItem,
            this.pasteSpecialItem,
            this.changeFontNameItem,
            this.changeFontSizeItem,
            this.fontSizeIncreaseItem,
            this.fontSizeDecreaseItem,
            this.toggleFontBoldItem,
            this.toggleFontItalicItem,
            this.toggleFontUnderlineItem,
            this.toggleFontStrikeoutItem,
            this.changeFontColorItem,
            this.showFontFormItem,
            this.toggleBulletedListItem,
            this.toggleNumberingListItem,
            this.toggleMultiLevelListItem,
            this.decreaseIndentItem,
            this.increaseIndentItem,
            this.toggleAlignLeftItem,
            this.toggleAlignCenterItem,
            this.toggleAlignRightItem,
            this.toggleAlignJustifyItem,
            this.toggleShowWhitespaceItem,
            this.changeLineSpacingItem,
            this.setSingleSpacingItem,
            this.setSesquialteralSpacingItem,
            this.setDoubleSpacingItem,
            this.showLineSpacingFormItem,
            this.addSpacingBeforeItem,
            this.removeSpacingBeforeItem,
            this.addSpacingAfterItem,
            this.removeSpacingAfterItem,
            this.changeParagraphBackColorItem,
            this.showParagraphFormItem,
            this.changeStyleItem,
            this.showEditStyleFormItem,
            this.findItem,
            this.replaceItem,
            this.switchToSimpleViewItem,
            this.switchToDraftViewItem,
            this.switchToPrintLayoutViewItem,
            this.toggleHorizontalRulerItem,
            this.toggleVerticalRulerItem,
            this.zoomOutItem,
            this.zoomInItem,
            this.undoItem,
            this.redoItem,
            this.fileNewItem,
            this.fileOpenItem,
            this.fileSaveItem,
            this.fileSaveAsItem,
            this.quickPrintItem,
            this.printItem,
            this.printPreviewItem,
            this.showDocumentPropertiesFormItem,
            this.toggleFirstRowItem,
            this.toggleLastRowItem,
            this.toggleBandedRowsItem,
            this.toggleFirstColumnItem,
            this.toggleLastColumnItem,
            this.toggleBandedColumnsItem,
            this.galleryTableStyleItem,
            this.changeTableBorderLineStyleItem,
            this.changeTableBorderLineWeightItem,
            this.changeTableBorderColorItem,
            this.changeTableBordersItem,
            this.toggleCellsBottomBorderItem,
            this.toggleCellsTopBorderItem,
            this.toggleCellsLeftBorderItem,
            this.toggleCellsRightBorderItem,
            this.resetCellsAllBordersItem,
            this.toggleCellsAllBordersItem,
            this.toggleCellsOutsideBorderItem,
            this.toggleCellsInsideBorderItem,
            this.toggleCellsInsideHorizontalBorderItem,
            this.toggleCellsInsideVerticalBorderItem,
            this.toggleShowGridLinesItem,
            this.changeCellsShadingItem,
            this.showBorderShadingFormItem,
            this.selectTableElementsItem,
            this.selectTableCellItem,
            this.selectTableColumnItem,
            this.selectTableRowItem,
            this.selectTableItem,
            this.showTablePropertiesFormItem,
            this.deleteTableElementsItem,
            this.showDeleteTableCellsFormItem,
            this.deleteTableColumnsItem,
            this.deleteTableRowsItem,
            this.deleteTableItem,
            this.insertTableRowAboveItem,
            this.insertTableRowBelowItem,
            this.insertTableColumnToLeftItem,
            this.insertTableColumnToRightItem,
            this.showInsertTableCellsFormItem,
            this.mergeTableCellsItem,
            this.showSplitTableCellsForm,
            this.splitTableItem,
            this.toggleTableAutoFitItem,
            this.toggleTableAutoFitContentsItem,
            this.toggleTableAutoFitWindowItem,
            this.toggleTableFixedColumnWidthItem,
            this.toggleCellsTopLeftAlignmentItem,
            this.toggleCellsMiddleLeftAlignmentItem,
            this.toggleCellsBottomLeftAlignmentItem,
            this.toggleCellsTopCenterAlignmentItem,
            this.toggleCellsMiddleCenterAlignmentItem,
            this.toggleCellsBottomCenterAlignmentItem,
            this.toggleCellsTopRightAlignmentItem,
            this.toggleCellsMiddleRightAlignmentItem,
            this.toggleCellsBottomRightAlignmentItem,
            this.showTableOptionsFormItem,
            this.insertPageBreakItem,
            this.insertTableItem,
            this.insertPictureItem,
            this.insertBookmarkItem,
            this.insertHyperlinkItem,
            this.editPageHeaderItem,
            this.editPageFooterItem,
            this.insertPageNumberItem,
            this.insertPageCountItem,
            this.insertSymbolItem});
            this.barManager.MaxItemId = 136;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.fontEditRepository,
            this.fontSizeEditRepository,
            this.styleEditRepository,
            this.borderLineStyleRepository,
            this.borderLineWeightRepository});
            // 
            // fontBar
            // 
            this.fontBar.Control = this.richEditControl;
            this.fontBar.DockCol = 0;
            this.fontBar.DockRow = 0;
            this.fontBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.fontBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeFontNameItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "DA2D8873CFF9EE4742D7DCBB2597DBCAB9B2E1022F1848CE7C3E38F23CFCA6D2", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeFontSizeItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.fontSizeIncreaseItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "C5BCDCB362EACD27A707DF3ED8D7B5A080C0C5B111BC475FFBA08F45B25A0338", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.fontSizeDecreaseItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "CD8567EB1C003BEAC299E86EC112B2C88E6BA2315D45B59C4ABBA51A2944CC14", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontBoldItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontItalicItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontUnderlineItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontStrikeoutItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeFontColorItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "AD5697F714B8452CCF0ABFD5EA735021F96E0F289B1D9F7C276565A119302663", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.showFontFormItem)});
            // 
            // richEditControl
            // 
            this.richEditControl.AcceptsTab = false;
            this.richEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl.Appearance.Text.BackColor = System.Drawing.SystemColors.Info;
            this.richEditControl.Appearance.Text.Options.UseBackColor = true;
            this.richEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControl.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEditControl.Location = new System.Drawing.Point(0, 66);
            this.richEditControl.MenuManager = this.barManager;
            this.richEditControl.Name = "ribbonControl";
            this.richEditControl.Options.Printing.PrintPreviewFormKind = DevExpress.XtraRichEdit.PrintPreviewFormKind.Default;
            this.richEditControl.Size = new System.Drawing.Size(504, 311);
            this.richEditControl.SpellChecker = this.spellChecker;
            this.spellChecker.SetSpellCheckerOptions(this.richEditControl, optionsSpelling1);
            this.richEditControl.TabIndex = 0;
            this.richEditControl.Tag = "RTF";
            this.richEditControl.TextChanged += new System.EventHandler(this.RaiseContentChanged);
            this.richEditControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RaiseEditorKeyDown);
            // 
            // changeFontNameItem
            // 
            this.changeFontNameItem.Edit = this.fontEditRepository;
            this.changeFontNameItem.Id = 4;
            this.changeFontNameItem.Name = "changeFontNameItem1";
            // 
            // fontEditRepository
            // 
            this.fontEditRepository.AutoHeight = false;
            this.fontEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fontEditRepository.Name = "repositoryItemFontEdit1";
            // 
            // changeFontSizeItem
            // 
            this.changeFontSizeItem.Edit = this.fontSizeEditRepository;
            this.changeFontSizeItem.Id = 5;
            this.changeFontSizeItem.Name = "changeFontSizeItem1";
            // 
            // fontSizeEditRepository
            // 
            this.fontSizeEditRepository.AutoHeight = false;
            this.fontSizeEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fontSizeEditRepository.Control = this.richEditControl;
            this.fontSizeEditRepository.Name = "repositoryItemRichEditFontSizeEdit1";
            // 
            // fontSizeIncreaseItem
            // 
            this.fontSizeIncreaseItem.Id = 6;
            this.fontSizeIncreaseItem.Name = "fontSizeIncreaseItem1";
            // 
            // fontSizeDecreaseItem
            // 
            this.fontSizeDecreaseItem.Id = 7;
            this.fontSizeDecreaseItem.Name = "fontSizeDecreaseItem1";
            // 
            // toggleFontBoldItem
            // 
            this.toggleFontBoldItem.Id = 8;
            this.toggleFontBoldItem.Name = "toggleFontBoldItem1";
            // 
            // toggleFontItalicItem
            // 
            this.toggleFontItalicItem.Id = 9;
            this.toggleFontItalicItem.Name = "toggleFontItalicItem1";
            // 
            // toggleFontUnderlineItem
            // 
            this.toggleFontUnderlineItem.Id = 10;
            this.toggleFontUnderlineItem.Name = "toggleFontUnderlineItem1";
            // 
            // toggleFontStrikeoutItem
            // 
            this.toggleFontStrikeoutItem.Id = 12;
            this.toggleFontStrikeoutItem.Name = "toggleFontStrikeoutItem1";
            // 
            // changeFontColorItem
            // 
            this.changeFontColorItem.Id = 16;
            this.changeFontColorItem.Name = "changeFontColorItem1";
            // 
            // showFontFormItem
            // 
            this.showFontFormItem.Id = 24;
            this.showFontFormItem.Name = "showFontFormItem1";
            // 
            // paragraphBar
            // 
            this.paragraphBar.Control = this.richEditControl;
            this.paragraphBar.DockCol = 0;
            this.paragraphBar.DockRow = 1;
            this.paragraphBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.paragraphBar.FloatLocation = new System.Drawing.Point(320, 163);
            this.paragraphBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleBulletedListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "98C1BFDA8451F8A9C0FFCD24D78293FA4F8E714D0BCCC836AFC23108F343E600", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleNumberingListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "5C721A7E185459CEE3F8FCC71BF253F601B2ABAFFEAE1714B7B8275F6CA0E315", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleMultiLevelListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "96D7282C78C1394A05E43357786D1F8E515C43F854D9D5FB79F3EAF9C8DE6434", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.decreaseIndentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "4383A60AFB6F5DD0C4C6A0921F9DDFE88B363DBDEA67876A69E726747A3AD539", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.increaseIndentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "CB18622E656D7E280EC1787544CE18F38DCC2B2B11E43F50D248F1962E82C124", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleAlignLeftItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "97E432927E86AA637DE159A4DB160F323BAFE04720836E914D2E79C8D51C1D2C", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleAlignCenterItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "E156DE75F00F63407254675C735CAF98908CFA938788F65F1A72979889B9C36A", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleAlignRightItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "8109D6C86300F952A33D5AA634107D38D23B2CDF56DCC6B89028A57120A796C9", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleAlignJustifyItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "F2646DB3A4FCEBB02E44FD1A8F26219D3DE86BC4B50D1D0F4C37406BB3067BF0", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleShowWhitespaceItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeLineSpacingItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "3C1F31837A79C35D54100C68F7EAC169026E39DB6FEC09BC469CFD878E1D6770", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeParagraphBackColorItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "1F15544B29763EC2C96213CC488C693A48BBA01E8F426F1D7F04CC47878F4576", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.showParagraphFormItem)});
            // 
            // toggleBulletedListItem
            // 
            this.toggleBulletedListItem.Id = 25;
            this.toggleBulletedListItem.Name = "toggleBulletedListItem1";
            // 
            // toggleNumberingListItem
            // 
            this.toggleNumberingListItem.Id = 26;
            this.toggleNumberingListItem.Name = "toggleNumberingListItem1";
            // 
            // toggleMultiLevelListItem
            // 
            this.toggleMultiLevelListItem.Id = 27;
            this.toggleMultiLevelListItem.Name = "toggleMultiLevelListItem1";
            // 
            // decreaseIndentItem
            // 
            this.decreaseIndentItem.Id = 28;
            this.decreaseIndentItem.Name = "decreaseIndentItem1";
            // 
            // increaseIndentItem
            // 
            this.increaseIndentItem.Id = 29;
            this.increaseIndentItem.Name = "increaseIndentItem1";
            // 
            // toggleAlignLeftItem
            // 
            this.toggleAlignLeftItem.Id = 30;
            this.toggleAlignLeftItem.Name = "toggleParagraphAlignmentLeftItem1";
            // 
            // toggleAlignCenterItem
            // 
            this.toggleAlignCenterItem.Id = 31;
            this.toggleAlignCenterItem.Name = "toggleParagraphAlignmentCenterItem1";
            // 
            // toggleAlignRightItem
            // 
            this.toggleAlignRightItem.Id = 32;
            this.toggleAlignRightItem.Name = "toggleParagraphAlignmentRightItem1";
            // 
            // toggleAlignJustifyItem
            // 
            this.toggleAlignJustifyItem.Id = 33;
            this.toggleAlignJustifyItem.Name = "toggleParagraphAlignmentJustifyItem1";
            // 
            // toggleShowWhitespaceItem
            // 
            this.toggleShowWhitespaceItem.Id = 34;
            this.toggleShowWhitespaceItem.Name = "toggleShowWhitespaceItem1";
            // 
            // changeLineSpacingItem
            // 
            this.changeLineSpacingItem.Id = 35;
            this.changeLineSpacingItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.setSingleSpacingItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.setSesquialteralSpacingItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.setDoubleSpacingItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showLineSpacingFormItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.addSpacingBeforeItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "8312CDE6B41A0B8A411DB057DBFAC25F384439F71183DA6726E489989A8B7B59", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeSpacingBeforeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSpacingAfterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeSpacingAfterItem)});
            this.changeLineSpacingItem.Name = "changeParagraphLineSpacingItem1";
            // 
            // setSingleSpacingItem
            // 
            this.setSingleSpacingItem.Id = 36;
            this.setSingleSpacingItem.Name = "setSingleParagraphSpacingItem1";
            // 
            // setSesquialteralSpacingItem
            // 
            this.setSesquialteralSpacingItem.Id = 37;
            this.setSesquialteralSpacingItem.Name = "setSesquialteralParagraphSpacingItem1";
            // 
            // setDoubleSpacingItem
            // 
            this.setDoubleSpacingItem.Id = 38;
            this.setDoubleSpacingItem.Name = "setDoubleParagraphSpacingItem1";
            // 
            // showLineSpacingFormItem
            // 
            this.showLineSpacingFormItem.Id = 39;
            this.showLineSpacingFormItem.Name = "showLineSpacingFormItem1";
            // 
            // addSpacingBeforeItem
            // 
            this.addSpacingBeforeItem.Id = 40;
            this.addSpacingBeforeItem.Name = "addSpacingBeforeParagraphItem1";
            // 
            // removeSpacingBeforeItem
            // 
            this.removeSpacingBeforeItem.Id = 41;
            this.removeSpacingBeforeItem.Name = "removeSpacingBeforeParagraphItem1";
            // 
            // addSpacingAfterItem
            // 
            this.addSpacingAfterItem.Id = 42;
            this.addSpacingAfterItem.Name = "addSpacingAfterParagraphItem1";
            // 
            // removeSpacingAfterItem
            // 
            this.removeSpacingAfterItem.Id = 43;
            this.removeSpacingAfterItem.Name = "removeSpacingAfterParagraphItem1";
            // 
            // changeParagraphBackColorItem
            // 
            this.changeParagraphBackColorItem.Id = 44;
            this.changeParagraphBackColorItem.Name = "changeParagraphBackColorItem1";
            // 
            // showParagraphFormItem
            // 
            this.showParagraphFormItem.Id = 45;
            this.showParagraphFormItem.Name = "showParagraphFormItem1";
            // 
            // tablesBar
            // 
            this.tablesBar.Control = this.richEditControl;
            this.tablesBar.DockCol = 2;
            this.tablesBar.DockRow = 1;
            this.tablesBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tablesBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.insertTableItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "F34B316502ABF83A3AC2137ABE606723CEA5A27C817E8C2640657EA318319BC5", "")});
            // 
            // insertTableItem
            // 
            this.insertTableItem.Id = 125;
            this.insertTableItem.Name = "insertTableItem1";
            // 
            // symbolsBar
            // 
            this.symbolsBar.Control = this.richEditControl;
            this.symbolsBar.DockCol = 1;
            this.symbolsBar.DockRow = 1;
            this.symbolsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.symbolsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.insertSymbolItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "F3EE299CAFF98C6192F53F1E3F57C82FD78CE4BC5DF025986F56D78AE88DF60F", "")});
            // 
            // insertSymbolItem
            // 
            this.insertSymbolItem.Id = 128;
            this.insertSymbolItem.Name = "insertSymbolItem1";
            // 
            // topDockControl
            // 
            this.topDockControl.CausesValidation = false;
            this.topDockControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDockControl.Location = new System.Drawing.Point(0, 0);
            this.topDockControl.Manager = this.barManager;
            this.topDockControl.Size = new System.Drawing.Size(504, 66);
            // 
            // bottomDockControl
            // 
            this.bottomDockControl.CausesValidation = false;
            this.bottomDockControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDockControl.Location = new System.Drawing.Point(0, 377);
            this.bottomDockControl.Manager = this.barManager;
            this.bottomDockControl.Size = new System.Drawing.Size(504, 0);
            // 
            // leftDockControl
            // 
            this.leftDockControl.CausesValidation = false;
            this.leftDockControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDockControl.Location = new System.Drawing.Point(0, 66);
            this.leftDockControl.Manager = this.barManager;
            this.leftDockControl.Size = new System.Drawing.Size(0, 311);
            // 
            // rightDockControl
            // 
            this.rightDockControl.CausesValidation = false;
            this.rightDockControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDockControl.Location = new System.Drawing.Point(504, 66);
            this.rightDockControl.Manager = this.barManager;
            this.rightDockControl.Size = new System.Drawing.Size(0, 311);
            // 
            // pasteItem
            // 
            this.pasteItem.Id = 0;
            this.pasteItem.Name = "pasteItem1";
            // 
            // cutItem
            // 
            this.cutItem.Id = 1;
            this.cutItem.Name = "cutItem1";
            // 
            // copyItem
            // 
            this.copyItem.Id = 2;
            this.copyItem.Name = "copyItem1";
            // 
            // pasteSpecialItem
            // 
            this.pasteSpecialItem.Id = 3;
            this.pasteSpecialItem.Name = "pasteSpecialItem1";
            // 
            // changeStyleItem
            // 
            this.changeStyleItem.Edit = this.styleEditRepository;
            this.changeStyleItem.Id = 46;
            this.changeStyleItem.Name = "changeStyleItem1";
            // 
            // styleEditRepository
            // 
            this.styleEditRepository.AutoHeight = false;
            this.styleEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.styleEditRepository.Control = this.richEditControl;
            this.styleEditRepository.Name = "repositoryItemRichEditStyleEdit1";
            // 
            // showEditStyleFormItem
            // 
            this.showEditStyleFormItem.Id = 47;
            this.showEditStyleFormItem.Name = "showEditStyleFormItem1";
            // 
            // findItem
            // 
            this.findItem.Id = 48;
            this.findItem.Name = "findItem1";
            // 
            // replaceItem
            // 
            this.replaceItem.Id = 49;
            this.replaceItem.Name = "replaceItem1";
            // 
            // switchToSimpleViewItem
            // 
            this.switchToSimpleViewItem.Id = 50;
            this.switchToSimpleViewItem.Name = "switchToSimpleViewItem1";
            // 
            // switchToDraftViewItem
            // 
            this.switchToDraftViewItem.Id = 51;
            this.switchToDraftViewItem.Name = "switchToDraftViewItem1";
            // 
            // switchToPrintLayoutViewItem
            // 
            this.switchToPrintLayoutViewItem.Id = 52;
            this.switchToPrintLayoutViewItem.Name = "switchToPrintLayoutViewItem1";
            // 
            // toggleHorizontalRulerItem
            // 
            this.toggleHorizontalRulerItem.Id = 53;
            this.toggleHorizontalRulerItem.Name = "toggleShowHorizontalRulerItem1";
            // 
            // toggleVerticalRulerItem
            // 
            this.toggleVerticalRulerItem.Id = 54;
            this.toggleVerticalRulerItem.Name = "toggleShowVerticalRulerItem1";
            // 
            // zoomOutItem
            // 
            this.zoomOutItem.Id = 55;
            this.zoomOutItem.Name = "zoomOutItem1";
            // 
            // zoomInItem
            // 
            this.zoomInItem.Id = 56;
            this.zoomInItem.Name = "zoomInItem1";
            // 
            // undoItem
            // 
            this.undoItem.Id = 57;
            this.undoItem.Name = "undoItem1";
            // 
            // redoItem
            // 
            this.redoItem.Id = 58;
            this.redoItem.Name = "redoItem1";
            // 
            // fileNewItem
            // 
            this.fileNewItem.Id = 59;
            this.fileNewItem.Name = "fileNewItem1";
            // 
            // fileOpenItem
            // 
            this.fileOpenItem.Id = 60;
            this.fileOpenItem.Name = "fileOpenItem1";
            // 
            // fileSaveItem
            // 
            this.fileSaveItem.Id = 61;
            this.fileSaveItem.Name = "fileSaveItem1";
            // 
            // fileSaveAsItem
            // 
            this.fileSaveAsItem.Id = 62;
            this.fileSaveAsItem.Name = "fileSaveAsItem1";
            // 
            // quickPrintItem
            // 
            this.quickPrintItem.Id = 63;
            this.quickPrintItem.Name = "quickPrintItem1";
            // 
            // printItem
            // 
            this.printItem.Id = 64;
            this.printItem.Name = "printItem1";
            // 
            // printPreviewItem
            // 
            this.printPreviewItem.Id = 65;
            this.printPreviewItem.Name = "printPreviewItem1";
            // 
            // showDocumentPropertiesFormItem
            // 
            this.showDocumentPropertiesFormItem.Id = 66;
            this.showDocumentPropertiesFormItem.Name = "showDocumentPropertiesFormItem1";
            // 
            // toggleFirstRowItem
            // 
            this.toggleFirstRowItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleFirstRowItem.Id = 67;
            this.toggleFirstRowItem.Name = "toggleFirstRowItem1";
            // 
            // toggleLastRowItem
            // 
            this.toggleLastRowItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleLastRowItem.Id = 68;
            this.toggleLastRowItem.Name = "toggleLastRowItem1";
            // 
            // toggleBandedRowsItem
            // 
            this.toggleBandedRowsItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleBandedRowsItem.Id = 69;
            this.toggleBandedRowsItem.Name = "toggleBandedRowsItem1";
            // 
            // toggleFirstColumnItem
            // 
            this.toggleFirstColumnItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleFirstColumnItem.Id = 70;
            this.toggleFirstColumnItem.Name = "toggleFirstColumnItem1";
            // 
            // toggleLastColumnItem
            // 
            this.toggleLastColumnItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleLastColumnItem.Id = 71;
            this.toggleLastColumnItem.Name = "toggleLastColumnItem1";
            // 
            // toggleBandedColumnsItem
            // 
            this.toggleBandedColumnsItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleBandedColumnsItem.Id = 72;
            this.toggleBandedColumnsItem.Name = "toggleBandedColumnsItem1";
            // 
            // galleryTableStyleItem
            // 
            this.galleryTableStyleItem.CurrentItem = null;
            this.galleryTableStyleItem.DeleteItemLink = null;
            this.galleryTableStyleItem.Gallery.ColumnCount = 3;
            this.galleryTableStyleItem.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.galleryTableStyleItem.Gallery.ImageSize = new System.Drawing.Size(65, 46);
            this.galleryTableStyleItem.Id = 73;
            this.galleryTableStyleItem.ModifyItemLink = null;
            this.galleryTableStyleItem.Name = "galleryChangeTableStyleItem1";
            this.galleryTableStyleItem.NewItemLink = null;
            this.galleryTableStyleItem.PopupGallery = null;
            // 
            // changeTableBorderLineStyleItem
            // 
            this.changeTableBorderLineStyleItem.Edit = this.borderLineStyleRepository;
            this.changeTableBorderLineStyleItem.EditWidth = 130;
            this.changeTableBorderLineStyleItem.Id = 74;
            this.changeTableBorderLineStyleItem.Name = "changeTableBorderLineStyleItem1";
            // 
            // borderLineStyleRepository
            // 
            this.borderLineStyleRepository.AutoHeight = false;
            this.borderLineStyleRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.borderLineStyleRepository.Control = this.richEditControl;
            this.borderLineStyleRepository.Name = "repositoryItemBorderLineStyle1";
            // 
            // changeTableBorderLineWeightItem
            // 
            this.changeTableBorderLineWeightItem.Edit = this.borderLineWeightRepository;
            this.changeTableBorderLineWeightItem.EditValue = 20;
            this.changeTableBorderLineWeightItem.EditWidth = 130;
            this.changeTableBorderLineWeightItem.Id = 75;
            this.changeTableBorderLineWeightItem.Name = "changeTableBorderLineWeightItem1";
            // 
            // borderLineWeightRepository
            // 
            this.borderLineWeightRepository.AutoHeight = false;
            this.borderLineWeightRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.borderLineWeightRepository.Control = this.richEditControl;
            this.borderLineWeightRepository.Name = "repositoryItemBorderLineWeight1";
            // 
            // changeTableBorderColorItem
            // 
            this.changeTableBorderColorItem.Id = 76;
            this.changeTableBorderColorItem.Name = "changeTableBorderColorItem1";
            // 
            // changeTableBordersItem
            // 
            this.changeTableBordersItem.Id = 77;
            this.changeTableBordersItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsBottomBorderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsTopBorderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsLeftBorderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsRightBorderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetCellsAllBordersItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsAllBordersItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsOutsideBorderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsInsideBorderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsInsideHorizontalBorderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleCellsInsideVerticalBorderItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleShowGridLinesItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "352A3DF81EEDA53F1CE6D445B5B900BCC711E08AF3016231FAB9E084B7137640", "")});
            this.changeTableBordersItem.Name = "changeTableBordersItem1";
            // 
            // toggleCellsBottomBorderItem
            // 
            this.toggleCellsBottomBorderItem.Id = 78;
            this.toggleCellsBottomBorderItem.Name = "toggleTableCellsBottomBorderItem1";
            // 
            // toggleCellsTopBorderItem
            // 
            this.toggleCellsTopBorderItem.Id = 79;
            this.toggleCellsTopBorderItem.Name = "toggleTableCellsTopBorderItem1";
            // 
            // toggleCellsLeftBorderItem
            // 
            this.toggleCellsLeftBorderItem.Id = 80;
            this.toggleCellsLeftBorderItem.Name = "toggleTableCellsLeftBorderItem1";
            // 
            // toggleCellsRightBorderItem
            // 
            this.toggleCellsRightBorderItem.Id = 81;
            this.toggleCellsRightBorderItem.Name = "toggleTableCellsRightBorderItem1";
            // 
            // resetCellsAllBordersItem
            // 
            this.resetCellsAllBordersItem.Id = 82;
            this.resetCellsAllBordersItem.Name = "resetTableCellsAllBordersItem1";
            // 
            // toggleCellsAllBordersItem
            // 
            this.toggleCellsAllBordersItem.Id = 83;
            this.toggleCellsAllBordersItem.Name = "toggleTableCellsAllBordersItem1";
            // 
            // toggleCellsOutsideBorderItem
            // 
            this.toggleCellsOutsideBorderItem.Id = 84;
            this.toggleCellsOutsideBorderItem.Name = "toggleTableCellsOutsideBorderItem1";
            // 
            // toggleCellsInsideBorderItem
            // 
            this.toggleCellsInsideBorderItem.Id = 85;
            this.toggleCellsInsideBorderItem.Name = "toggleTableCellsInsideBorderItem1";
            // 
            // toggleCellsInsideHorizontalBorderItem
            // 
            this.toggleCellsInsideHorizontalBorderItem.Id = 86;
            this.toggleCellsInsideHorizontalBorderItem.Name = "toggleTableCellsInsideHorizontalBorderItem1";
            // 
            // toggleCellsInsideVerticalBorderItem
            // 
            this.toggleCellsInsideVerticalBorderItem.Id = 87;
            this.toggleCellsInsideVerticalBorderItem.Name = "toggleTableCellsInsideVerticalBorderItem1";
            // 
            // toggleShowGridLinesItem
            // 
            this.toggleShowGridLinesItem.Id = 88;
            this.toggleShowGridLinesItem.Name = "toggleShowTableGridLinesItem1";
            // 
            // changeCellsShadingItem
            // 
            this.changeCellsShadingItem.Id = 89;
            this.changeCellsShadingItem.Name = "changeTableCellsShadingItem1";
            // 
            // showBorderShadingFormItem
            // 
            this.showBorderShadingFormItem.Id = 90;
            this.showBorderShadingFormItem.Name = "showBorderShadingFormItem1";
            // 
            // selectTableElementsItem
            // 
            this.selectTableElementsItem.Id = 91;
            this.selectTableElementsItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.selectTableCellItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectTableColumnItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectTableRowItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectTableItem)});
            this.selectTableElementsItem.Name = "selectTableElementsItem1";
            // 
            // selectTableCellItem
            // 
            this.selectTableCellItem.Id = 92;
            this.selectTableCellItem.Name = "selectTableCellItem1";
            // 
            // selectTableColumnItem
            // 
            this.selectTableColumnItem.Id = 93;
            this.selectTableColumnItem.Name = "selectTableColumnItem1";
            // 
            // selectTableRowItem
            // 
            this.selectTableRowItem.Id = 94;
            this.selectTableRowItem.Name = "selectTableRowItem1";
            // 
            // selectTableItem
            // 
            this.selectTableItem.Id = 95;
            this.selectTableItem.Name = "selectTableItem1";
            // 
            // showTablePropertiesFormItem
            // 
            this.showTablePropertiesFormItem.Id = 96;
            this.showTablePropertiesFormItem.Name = "showTablePropertiesFormItem1";
            // 
            // deleteTableElementsItem
            // 
            this.deleteTableElementsItem.Id = 97;
            this.deleteTableElementsItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.showDeleteTableCellsFormItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteTableColumnsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteTableRowsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteTableItem)});
            this.deleteTableElementsItem.Name = "deleteTableElementsItem1";
            // 
            // showDeleteTableCellsFormItem
            // 
            this.showDeleteTableCellsFormItem.Id = 98;
            this.showDeleteTableCellsFormItem.Name = "showDeleteTableCellsFormItem1";
            // 
            // deleteTableColumnsItem
            // 
            this.deleteTableColumnsItem.Id = 99;
            this.deleteTableColumnsItem.Name = "deleteTableColumnsItem1";
            // 
            // deleteTableRowsItem
            // 
            this.deleteTableRowsItem.Id = 100;
            this.deleteTableRowsItem.Name = "deleteTableRowsItem1";
            // 
            // deleteTableItem
            // 
            this.deleteTableItem.Id = 101;
            this.deleteTableItem.Name = "deleteTableItem1";
            // 
            // insertTableRowAboveItem
            // 
            this.insertTableRowAboveItem.Id = 102;
            this.insertTableRowAboveItem.Name = "insertTableRowAboveItem1";
            // 
            // insertTableRowBelowItem
            // 
            this.insertTableRowBelowItem.Id = 103;
            this.insertTableRowBelowItem.Name = "insertTableRowBelowItem1";
            // 
            // insertTableColumnToLeftItem
            // 
            this.insertTableColumnToLeftItem.Id = 104;
            this.insertTableColumnToLeftItem.Name = "insertTableColumnToLeftItem1";
            // 
            // insertTableColumnToRightItem
            // 
            this.insertTableColumnToRightItem.Id = 105;
            this.insertTableColumnToRightItem.Name = "insertTableColumnToRightItem1";
            // 
            // showInsertTableCellsFormItem
            // 
            this.showInsertTableCellsFormItem.Id = 106;
            this.showInsertTableCellsFormItem.Name = "showInsertTableCellsFormItem1";
            // 
            // mergeTableCellsItem
            // 
            this.mergeTableCellsItem.Id = 107;
            this.mergeTableCellsItem.Name = "mergeTableCellsItem1";
            // 
            // showSplitTableCellsForm
            // 
            this.showSplitTableCellsForm.Id = 108;
            this.showSplitTableCellsForm.Name = "showSplitTableCellsForm1";
            // 
            // splitTableItem
            // 
            this.splitTableItem.Id = 109;
            this.splitTableItem.Name = "splitTableItem1";
            // 
            // toggleTableAutoFitItem
            // 
            this.toggleTableAutoFitItem.Id = 110;
            this.toggleTableAutoFitItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableAutoFitContentsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableAutoFitWindowItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableFixedColumnWidthItem)});
            this.toggleTableAutoFitItem.Name = "toggleTableAutoFitItem1";
            // 
            // toggleTableAutoFitContentsItem
            // 
            this.toggleTableAutoFitContentsItem.Id = 111;
            this.toggleTableAutoFitContentsItem.Name = "toggleTableAutoFitContentsItem1";
            // 
            // toggleTableAutoFitWindowItem
            // 
            this.toggleTableAutoFitWindowItem.Id = 112;
            this.toggleTableAutoFitWindowItem.Name = "toggleTableAutoFitWindowItem1";
            // 
            // toggleTableFixedColumnWidthItem
            // 
            this.toggleTableFixedColumnWidthItem.Id = 113;
            this.toggleTableFixedColumnWidthItem.Name = "toggleTableFixedColumnWidthItem1";
            // 
            // toggleCellsTopLeftAlignmentItem
            // 
            this.toggleCellsTopLeftAlignmentItem.Id = 114;
            this.toggleCellsTopLeftAlignmentItem.Name = "toggleTableCellsTopLeftAlignmentItem1";
            // 
            // toggleCellsMiddleLeftAlignmentItem
            // 
            this.toggleCellsMiddleLeftAlignmentItem.Id = 115;
            this.toggleCellsMiddleLeftAlignmentItem.Name = "toggleTableCellsMiddleLeftAlignmentItem1";
            // 
            // toggleCellsBottomLeftAlignmentItem
            // 
            this.toggleCellsBottomLeftAlignmentItem.Id = 116;
            this.toggleCellsBottomLeftAlignmentItem.Name = "toggleTableCellsBottomLeftAlignmentItem1";
            // 
            // toggleCellsTopCenterAlignmentItem
            // 
            this.toggleCellsTopCenterAlignmentItem.Id = 117;
            this.toggleCellsTopCenterAlignmentItem.Name = "toggleTableCellsTopCenterAlignmentItem1";
            // 
            // toggleCellsMiddleCenterAlignmentItem
            // 
            this.toggleCellsMiddleCenterAlignmentItem.Id = 118;
            this.toggleCellsMiddleCenterAlignmentItem.Name = "toggleTableCellsMiddleCenterAlignmentItem1";
            // 
            // toggleCellsBottomCenterAlignmentItem
            // 
            this.toggleCellsBottomCenterAlignmentItem.Id = 119;
            this.toggleCellsBottomCenterAlignmentItem.Name = "toggleTableCellsBottomCenterAlignmentItem1";
            // 
            // toggleCellsTopRightAlignmentItem
            // 
            this.toggleCellsTopRightAlignmentItem.Id = 120;
            this.toggleCellsTopRightAlignmentItem.Name = "toggleTableCellsTopRightAlignmentItem1";
            // 
            // toggleCellsMiddleRightAlignmentItem
            // 
            this.toggleCellsMiddleRightAlignmentItem.Id = 121;
            this.toggleCellsMiddleRightAlignmentItem.Name = "toggleTableCellsMiddleRightAlignmentItem1";
            // 
            // toggleCellsBottomRightAlignmentItem
            // 
            this.toggleCellsBottomRightAlignmentItem.Id = 122;
            this.toggleCellsBottomRightAlignmentItem.Name = "toggleTableCellsBottomRightAlignmentItem1";
            // 
            // showTableOptionsFormItem
            // 
            this.showTableOptionsFormItem.Id = 123;
            this.showTableOptionsFormItem.Name = "showTableOptionsFormItem1";
            // 
            // insertPageBreakItem
            // 
            this.insertPageBreakItem.Id = 129;
            this.insertPageBreakItem.Name = "insertPageBreakItem1";
            // 
            // insertPictureItem
            // 
            this.insertPictureItem.Id = 126;
            this.insertPictureItem.Name = "insertPictureItem1";
            // 
            // insertBookmarkItem
            // 
            this.insertBookmarkItem.Id = 130;
            this.insertBookmarkItem.Name = "insertBookmarkItem1";
            // 
            // insertHyperlinkItem
            // 
            this.insertHyperlinkItem.Id = 131;
            this.insertHyperlinkItem.Name = "insertHyperlinkItem1";
            // 
            // editPageHeaderItem
            // 
            this.editPageHeaderItem.Id = 132;
            this.editPageHeaderItem.Name = "editPageHeaderItem1";
            // 
            // editPageFooterItem
            // 
            this.editPageFooterItem.Id = 133;
            this.editPageFooterItem.Name = "editPageFooterItem1";
            // 
            // insertPageNumberItem
            // 
            this.insertPageNumberItem.Id = 134;
            this.insertPageNumberItem.Name = "insertPageNumberItem1";
            // 
            // insertPageCountItem
            // 
            this.insertPageCountItem.Id = 135;
            this.insertPageCountItem.Name = "insertPageCountItem1";
            // 
            // barController
            // 
            this.barController.BarItems.Add(this.pasteItem);
            this.barController.BarItems.Add(this.cutItem);
            this.barController.BarItems.Add(this.copyItem);
            this.barController.BarItems.Add(this.pasteSpecialItem);
            this.barController.BarItems.Add(this.changeFontNameItem);
            this.barController.BarItems.Add(this.changeFontSizeItem);
            this.barController.BarItems.Add(this.fontSizeIncreaseItem);
            this.barController.BarItems.Add(this.fontSizeDecreaseItem);
            this.barController.BarItems.Add(this.toggleFontBoldItem);
            this.barController.BarItems.Add(this.toggleFontItalicItem);
            this.barController.BarItems.Add(this.toggleFontUnderlineItem);
            this.barController.BarItems.Add(this.toggleFontStrikeoutItem);
            this.barController.BarItems.Add(this.changeFontColorItem);
            this.barController.BarItems.Add(this.showFontFormItem);
            this.barController.BarItems.Add(this.toggleBulletedListItem);
            this.barController.BarItems.Add(this.toggleNumberingListItem);
            this.barController.BarItems.Add(this.toggleMultiLevelListItem);
            this.barController.BarItems.Add(this.decreaseIndentItem);
            this.barController.BarItems.Add(this.increaseIndentItem);
            this.barController.BarItems.Add(this.toggleAlignLeftItem);
            this.barController.BarItems.Add(this.toggleAlignCenterItem);
            this.barController.BarItems.Add(this.toggleAlignRightItem);
            this.barController.BarItems.Add(this.toggleAlignJustifyItem);
            this.barController.BarItems.Add(this.toggleShowWhitespaceItem);
            this.barController.BarItems.Add(this.changeLineSpacingItem);
            this.barController.BarItems.Add(this.setSingleSpacingItem);
            this.barController.BarItems.Add(this.setSesquialteralSpacingItem);
            this.barController.BarItems.Add(this.setDoubleSpacingItem);
            this.barController.BarItems.Add(this.showLineSpacingFormItem);
            this.barController.BarItems.Add(this.addSpacingBeforeItem);
            this.barController.BarItems.Add(this.removeSpacingBeforeItem);
            this.barController.BarItems.Add(this.addSpacingAfterItem);
            this.barController.BarItems.Add(this.removeSpacingAfterItem);
            this.barController.BarItems.Add(this.changeParagraphBackColorItem);
            this.barController.BarItems.Add(this.showParagraphFormItem);
            this.barController.BarItems.Add(this.changeStyleItem);
            this.barController.BarItems.Add(this.showEditStyleFormItem);
            this.barController.BarItems.Add(this.findItem);
            this.barController.BarItems.Add(this.replaceItem);
            this.barController.BarItems.Add(this.switchToSimpleViewItem);
            this.barController.BarItems.Add(this.switchToDraftViewItem);
            this.barController.BarItems.Add(this.switchToPrintLayoutViewItem);
            this.barController.BarItems.Add(this.toggleHorizontalRulerItem);
            this.barController.BarItems.Add(this.toggleVerticalRulerItem);
            this.barController.BarItems.Add(this.zoomOutItem);
            this.barController.BarItems.Add(this.zoomInItem);
            this.barController.BarItems.Add(this.undoItem);
            this.barController.BarItems.Add(this.redoItem);
            this.barController.BarItems.Add(this.fileNewItem);
            this.barController.BarItems.Add(this.fileOpenItem);
            this.barController.BarItems.Add(this.fileSaveItem);
            this.barController.BarItems.Add(this.fileSaveAsItem);
            this.barController.BarItems.Add(this.quickPrintItem);
            this.barController.BarItems.Add(this.printItem);
            this.barController.BarItems.Add(this.printPreviewItem);
            this.barController.BarItems.Add(this.showDocumentPropertiesFormItem);
            this.barController.BarItems.Add(this.toggleFirstRowItem);
            this.barController.BarItems.Add(this.toggleLastRowItem);
            this.barController.BarItems.Add(this.toggleBandedRowsItem);
            this.barController.BarItems.Add(this.toggleFirstColumnItem);
            this.barController.BarItems.Add(this.toggleLastColumnItem);
            this.barController.BarItems.Add(this.toggleBandedColumnsItem);
            this.barController.BarItems.Add(this.galleryTableStyleItem);
            this.barController.BarItems.Add(this.changeTableBorderLineStyleItem);
            this.barController.BarItems.Add(this.changeTableBorderLineWeightItem);
            this.barController.BarItems.Add(this.changeTableBorderColorItem);
            this.barController.BarItems.Add(this.changeTableBordersItem);
            this.barController.BarItems.Add(this.toggleCellsBottomBorderItem);
            this.barController.BarItems.Add(this.toggleCellsTopBorderItem);
            this.barController.BarItems.Add(this.toggleCellsLeftBorderItem);
            this.barController.BarItems.Add(this.toggleCellsRightBorderItem);
            this.barController.BarItems.Add(this.resetCellsAllBordersItem);
            this.barController.BarItems.Add(this.toggleCellsAllBordersItem);
            this.barController.BarItems.Add(this.toggleCellsOutsideBorderItem);
            this.barController.BarItems.Add(this.toggleCellsInsideBorderItem);
            this.barController.BarItems.Add(this.toggleCellsInsideHorizontalBorderItem);
            this.barController.BarItems.Add(this.toggleCellsInsideVerticalBorderItem);
            this.barController.BarItems.Add(this.toggleShowGridLinesItem);
            this.barController.BarItems.Add(this.changeCellsShadingItem);
            this.barController.BarItems.Add(this.showBorderShadingFormItem);
            this.barController.BarItems.Add(this.selectTableElementsItem);
            this.barController.BarItems.Add(this.selectTableCellItem);
            this.barController.BarItems.Add(this.selectTableColumnItem);
            this.barController.BarItems.Add(this.selectTableRowItem);
            this.barController.BarItems.Add(this.selectTableItem);
            this.barController.BarItems.Add(this.showTablePropertiesFormItem);
            this.barController.BarItems.Add(this.deleteTableElementsItem);
            this.barController.BarItems.Add(this.showDeleteTableCellsFormItem);
            this.barController.BarItems.Add(this.deleteTableColumnsItem);
            this.barController.BarItems.Add(this.deleteTableRowsItem);
            this.barController.BarItems.Add(this.deleteTableItem);
            this.barController.BarItems.Add(this.insertTableRowAboveItem);
            this.barController.BarItems.Add(this.insertTableRowBelowItem);
            this.barController.BarItems.Add(this.insertTableColumnToLeftItem);
            this.barController.BarItems.Add(this.insertTableColumnToRightItem);
            this.barController.BarItems.Add(this.showInsertTableCellsFormItem);
            this.barController.BarItems.Add(this.mergeTableCellsItem);
            this.barController.BarItems.Add(this.showSplitTableCellsForm);
            this.barController.BarItems.Add(this.splitTableItem);
            this.barController.BarItems.Add(this.toggleTableAutoFitItem);
            this.barController.BarItems.Add(this.toggleTableAutoFitContentsItem);
            this.barController.BarItems.Add(this.toggleTableAutoFitWindowItem);
            this.barController.BarItems.Add(this.toggleTableFixedColumnWidthItem);
            this.barController.BarItems.Add(this.toggleCellsTopLeftAlignmentItem);
            this.barController.BarItems.Add(this.toggleCellsMiddleLeftAlignmentItem);
            this.barController.BarItems.Add(this.toggleCellsBottomLeftAlignmentItem);
            this.barController.BarItems.Add(this.toggleCellsTopCenterAlignmentItem);
            this.barController.BarItems.Add(this.toggleCellsMiddleCenterAlignmentItem);
            this.barController.BarItems.Add(this.toggleCellsBottomCenterAlignmentItem);
            this.barController.BarItems.Add(this.toggleCellsTopRightAlignmentItem);
            this.barController.BarItems.Add(this.toggleCellsMiddleRightAlignmentItem);
            this.barController.BarItems.Add(this.toggleCellsBottomRightAlignmentItem);
            this.barController.BarItems.Add(this.showTableOptionsFormItem);
            this.barController.BarItems.Add(this.insertPageBreakItem);
            this.barController.BarItems.Add(this.insertTableItem);
            this.barController.BarItems.Add(this.insertPictureItem);
            this.barController.BarItems.Add(this.insertBookmarkItem);
            this.barController.BarItems.Add(this.insertHyperlinkItem);
            this.barController.BarItems.Add(this.editPageHeaderItem);
            this.barController.BarItems.Add(this.editPageFooterItem);
            this.barController.BarItems.Add(this.insertPageNumberItem);
            this.barController.BarItems.Add(this.insertPageCountItem);
            this.barController.BarItems.Add(this.insertSymbolItem);
            this.barController.Control = this.richEditControl;
            // 
            // tableCellSizeBar
            // 
            this.tableCellSizeBar.BarName = "Widths and Heights";
            this.tableCellSizeBar.Control = this.richEditControl;
            this.tableCellSizeBar.DockCol = 5;
            this.tableCellSizeBar.DockRow = 3;
            this.tableCellSizeBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tableCellSizeBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleTableAutoFitItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", "")});
            this.tableCellSizeBar.Text = "Widths and Heights";
            // 
            // tableAlignmentBar
            // 
            this.tableAlignmentBar.BarName = "Text Alignment";
            this.tableAlignmentBar.Control = this.richEditControl;
            this.tableAlignmentBar.DockCol = 6;
            this.tableAlignmentBar.DockRow = 3;
            this.tableAlignmentBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tableAlignmentBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsTopLeftAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsMiddleLeftAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsBottomLeftAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsTopCenterAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsMiddleCenterAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsBottomCenterAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsTopRightAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsMiddleRightAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleCellsBottomRightAlignmentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.showTableOptionsFormItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", "")});
            this.tableAlignmentBar.Text = "Text Alignment";
            // 
            // tableRowsAndColumnsBar
            // 
            this.tableRowsAndColumnsBar.BarName = "Rows and Columns";
            this.tableRowsAndColumnsBar.Control = this.richEditControl;
            this.tableRowsAndColumnsBar.DockCol = 3;
            this.tableRowsAndColumnsBar.DockRow = 3;
            this.tableRowsAndColumnsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tableRowsAndColumnsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.deleteTableElementsItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.insertTableRowAboveItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.insertTableRowBelowItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.insertTableColumnToLeftItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.insertTableColumnToRightItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.showInsertTableCellsFormItem)});
            this.tableRowsAndColumnsBar.Text = "Rows and Columns";
            // 
            // tableTableBar
            // 
            this.tableTableBar.BarName = "Table";
            this.tableTableBar.Control = this.richEditControl;
            this.tableTableBar.DockCol = 2;
            this.tableTableBar.DockRow = 3;
            this.tableTableBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tableTableBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.selectTableElementsItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleShowGridLinesItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.showTablePropertiesFormItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", "")});
            this.tableTableBar.Text = "Table";
            // 
            // tableStylesBar
            // 
            this.tableStylesBar.BarName = "Table Styles";
            this.tableStylesBar.Control = this.richEditControl;
            this.tableStylesBar.DockCol = 0;
            this.tableStylesBar.DockRow = 3;
            this.tableStylesBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tableStylesBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.galleryTableStyleItem)});
            this.tableStylesBar.Text = "Table Styles";
            // 
            // tableDrawBordersBar
            // 
            this.tableDrawBordersBar.BarName = "Borders";
            this.tableDrawBordersBar.Control = this.richEditControl;
            this.tableDrawBordersBar.DockCol = 1;
            this.tableDrawBordersBar.DockRow = 3;
            this.tableDrawBordersBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tableDrawBordersBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.changeTableBorderLineStyleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeTableBorderLineWeightItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeTableBorderColorItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "CB185072F6AAF9B54F2E30468753B8119E48B5271665EFF09107CFBE77182166", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeTableBordersItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "dev" + (char)29 + "2!Z!^!U!@! ", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeCellsShadingItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "98A0DE5E52E79C394A517A62FF87DAA0F599EE4F6182EFC8B9AE8E5902E08885", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.showBorderShadingFormItem)});
            this.tableDrawBordersBar.Text = "Borders";
            // 
            // tableStyleOptionsBar
            // 
            this.tableStyleOptionsBar.BarName = "Table Style Options";
            this.tableStyleOptionsBar.Control = this.richEditControl;
            this.tableStyleOptionsBar.DockCol = 0;
            this.tableStyleOptionsBar.DockRow = 2;
            this.tableStyleOptionsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tableStyleOptionsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFirstRowItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleLastRowItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleBandedRowsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFirstColumnItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleLastColumnItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleBandedColumnsItem)});
            this.tableStyleOptionsBar.Text = "Table Style Options";
            // 
            // spellChecker
            // 
            this.spellChecker.Culture = new CultureInfo("en-US");
            this.spellChecker.ParentContainer = null;
            // 
            // CommentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richEditControl);
            this.Controls.Add(this.leftDockControl);
            this.Controls.Add(this.rightDockControl);
            this.Controls.Add(this.bottomDockControl);
            this.Controls.Add(this.topDockControl);
            this.Name = "WorkOrderEdit";
            this.Size = new System.Drawing.Size(504, 377);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLineStyleRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLineWeightRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barController)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
