using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Design;
using DevExpress.XtraRichEdit.Forms.Design;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraSpellChecker;

namespace App.Billing
{
    internal partial class PathologyReportForm
    {
        /// <summary>
        /// Designer layout: the header panels with the client, patient and order labels, the
        /// rich-text ribbon whose command items act on RichEditor through the bar controller, and
        /// the editor filling the rest of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.clientPanel = new PanelControl();
            this.patientPanel = new PanelControl();
            this.orderPanel = new PanelControl();
            this.ribbonControl = new RibbonControl();
            this.pasteItem = new PasteItem();
            this.cutItem = new CutItem();
            this.copyItem = new CopyItem();
            this.pasteSpecialItem = new PasteSpecialItem();
            this.clipboardGroup = new BarButtonGroup();
            this.changeFontNameItem = new ChangeFontNameItem();
            this.fontNameEdit = new RepositoryItemFontEdit();
            this.changeFontSizeItem = new ChangeFontSizeItem();
            this.fontSizeEdit = new RepositoryItemRichEditFontSizeEdit();
            this.fontSizeIncreaseItem = new FontSizeIncreaseItem();
            this.fontSizeDecreaseItem = new FontSizeDecreaseItem();
            this.fontGroup = new BarButtonGroup();
            this.toggleBoldItem = new ToggleFontBoldItem();
            this.toggleItalicItem = new ToggleFontItalicItem();
            this.toggleUnderlineItem = new ToggleFontUnderlineItem();
            this.toggleDoubleUnderlineItem = new ToggleFontDoubleUnderlineItem();
            this.toggleStrikeoutItem = new ToggleFontStrikeoutItem();
            this.toggleDoubleStrikeoutItem = new ToggleFontDoubleStrikeoutItem();
            this.toggleSuperscriptItem = new ToggleFontSuperscriptItem();
            this.toggleSubscriptItem = new ToggleFontSubscriptItem();
            this.fontColorGroup = new BarButtonGroup();
            this.changeFontColorItem = new ChangeFontColorItem();
            this.changeHighlightColorItem = new ChangeFontHighlightColorItem();
            this.changeTextCaseItem = new ChangeTextCaseItem();
            this.makeUpperCaseItem = new MakeTextUpperCaseItem();
            this.makeLowerCaseItem = new MakeTextLowerCaseItem();
            this.capitalizeWordsItem = new CapitalizeEachWordCaseItem();
            this.toggleTextCaseItem = new ToggleTextCaseItem();
            this.clearFormattingItem = new ClearFormattingItem();
            this.listGroup = new BarButtonGroup();
            this.toggleBulletedListItem = new ToggleBulletedListItem();
            this.toggleNumberingListItem = new ToggleNumberingListItem();
            this.toggleMultiLevelListItem = new ToggleMultiLevelListItem();
            this.rtlToggleBulletedListItem = new RtlToggleBulletedListItem();
            this.rtlToggleNumberingListItem = new RtlToggleNumberingListItem();
            this.rtlToggleMultiLevelListItem = new RtlToggleMultiLevelListItem();
            this.indentGroup = new BarButtonGroup();
            this.decreaseIndentItem = new DecreaseIndentItem();
            this.increaseIndentItem = new IncreaseIndentItem();
            this.rtlDecreaseIndentItem = new RtlDecreaseIndentItem();
            this.rtlIncreaseIndentItem = new RtlIncreaseIndentItem();
            this.toggleLeftToRightItem = new ToggleParagraphLeftToRightItem();
            this.toggleRightToLeftItem = new ToggleParagraphRightToLeftItem();
            this.toggleShowWhitespaceItem = new ToggleShowWhitespaceItem();
            this.alignmentGroup = new BarButtonGroup();
            this.alignLeftItem = new ToggleParagraphAlignmentLeftItem();
            this.alignCenterItem = new ToggleParagraphAlignmentCenterItem();
            this.alignRightItem = new ToggleParagraphAlignmentRightItem();
            this.alignJustifyItem = new ToggleParagraphAlignmentJustifyItem();
            this.arabicJustifyGroupItem = new ToggleParagraphAlignmentArabicJustifyGroupItem();
            this.arabicJustifyItem = new ToggleParagraphAlignmentArabicJustifyItem();
            this.alignJustifyLowItem = new ToggleParagraphAlignmentJustifyLowItem();
            this.alignJustifyMediumItem = new ToggleParagraphAlignmentJustifyMediumItem();
            this.alignJustifyHighItem = new ToggleParagraphAlignmentJustifyHighItem();
            this.alignDistributeItem = new ToggleParagraphAlignmentDistributeItem();
            this.alignThaiDistributeItem = new ToggleParagraphAlignmentThaiDistributeItem();
            this.spacingGroup = new BarButtonGroup();
            this.lineSpacingItem = new ChangeParagraphLineSpacingItem();
            this.singleSpacingItem = new SetSingleParagraphSpacingItem();
            this.sesquialteralSpacingItem = new SetSesquialteralParagraphSpacingItem();
            this.doubleSpacingItem = new SetDoubleParagraphSpacingItem();
            this.showLineSpacingFormItem = new ShowLineSpacingFormItem();
            this.addSpacingBeforeItem = new AddSpacingBeforeParagraphItem();
            this.removeSpacingBeforeItem = new RemoveSpacingBeforeParagraphItem();
            this.addSpacingAfterItem = new AddSpacingAfterParagraphItem();
            this.removeSpacingAfterItem = new RemoveSpacingAfterParagraphItem();
            this.paragraphBackColorItem = new ChangeParagraphBackColorItem();
            this.galleryChangeStyleItem = new GalleryChangeStyleItem();
            this.findItem = new FindItem();
            this.replaceItem = new ReplaceItem();
            this.insertTableItem = new InsertTableItem();
            this.insertPictureItem = new InsertFloatingPictureItem();
            this.insertBookmarkItem = new InsertBookmarkItem();
            this.insertHyperlinkItem = new InsertHyperlinkItem();
            this.editPageHeaderItem = new EditPageHeaderItem();
            this.editPageFooterItem = new EditPageFooterItem();
            this.insertPageNumberItem = new InsertPageNumberItem();
            this.insertPageCountItem = new InsertPageCountItem();
            this.insertTextBoxItem = new InsertTextBoxItem();
            this.insertSymbolItem = new InsertSymbolItem();
            this.insertTocItem = new InsertTableOfContentsItem();
            this.updateTocItem = new UpdateTableOfContentsItem();
            this.addParagraphsToTocItem = new AddParagraphsToTableOfContentItem();
            this.headingLevel1Item = new SetParagraphHeadingLevelItem();
            this.headingLevel2Item = new SetParagraphHeadingLevelItem();
            this.headingLevel3Item = new SetParagraphHeadingLevelItem();
            this.headingLevel4Item = new SetParagraphHeadingLevelItem();
            this.headingLevel5Item = new SetParagraphHeadingLevelItem();
            this.headingLevel6Item = new SetParagraphHeadingLevelItem();
            this.headingLevel7Item = new SetParagraphHeadingLevelItem();
            this.headingLevel8Item = new SetParagraphHeadingLevelItem();
            this.headingLevel9Item = new SetParagraphHeadingLevelItem();
            this.headingLevel10Item = new SetParagraphHeadingLevelItem();
            this.insertCaptionItem = new InsertCaptionPlaceholderItem();
            this.insertFiguresCaptionItems = new InsertFiguresCaptionItems();
            this.insertTablesCaptionItems = new InsertTablesCaptionItems();
            this.insertEquationsCaptionItems = new InsertEquationsCaptionItems();
            this.insertFiguresPlaceholderItem = new InsertTableOfFiguresPlaceholderItem();
            this.insertTableOfFiguresItems = new InsertTableOfFiguresItems();
            this.insertTableOfTablesItems = new InsertTableOfTablesItems();
            this.insertTableOfEquationsItems = new InsertTableOfEquationsItems();
            this.updateTableOfFiguresItem = new UpdateTableOfFiguresItem();
            this.simpleViewItem = new SwitchToSimpleViewItem();
            this.draftViewItem = new SwitchToDraftViewItem();
            this.printLayoutViewItem = new SwitchToPrintLayoutViewItem();
            this.horizontalRulerItem = new ToggleShowHorizontalRulerItem();
            this.verticalRulerItem = new ToggleShowVerticalRulerItem();
            this.zoomOutItem = new ZoomOutItem();
            this.zoomInItem = new ZoomInItem();
            this.pageMarginsItem = new ChangeSectionPageMarginsItem();
            this.normalMarginsItem = new SetNormalSectionPageMarginsItem();
            this.narrowMarginsItem = new SetNarrowSectionPageMarginsItem();
            this.moderateMarginsItem = new SetModerateSectionPageMarginsItem();
            this.wideMarginsItem = new SetWideSectionPageMarginsItem();
            this.showPageMarginsFormItem = new ShowPageMarginsSetupFormItem();
            this.pageOrientationItem = new ChangeSectionPageOrientationItem();
            this.portraitItem = new SetPortraitPageOrientationItem();
            this.landscapeItem = new SetLandscapePageOrientationItem();
            this.paperKindItem = new ChangeSectionPaperKindItem();
            this.columnsItem = new ChangeSectionColumnsItem();
            this.oneColumnItem = new SetSectionOneColumnItem();
            this.twoColumnsItem = new SetSectionTwoColumnsItem();
            this.threeColumnsItem = new SetSectionThreeColumnsItem();
            this.showColumnsFormItem = new ShowColumnsSetupFormItem();
            this.insertBreakItem = new InsertBreakItem();
            this.pageBreakItem = new InsertPageBreakItem();
            this.columnBreakItem = new InsertColumnBreakItem();
            this.sectionBreakNextPageItem = new InsertSectionBreakNextPageItem();
            this.sectionBreakContinuousItem = new InsertSectionBreakContinuousItem();
            this.sectionBreakEvenPageItem = new InsertSectionBreakEvenPageItem();
            this.sectionBreakOddPageItem = new InsertSectionBreakOddPageItem();
            this.lineNumberingItem = new ChangeSectionLineNumberingItem();
            this.lineNumberingNoneItem = new SetSectionLineNumberingNoneItem();
            this.lineNumberingContinuousItem = new SetSectionLineNumberingContinuousItem();
            this.lineNumberingRestartPageItem = new SetSectionLineNumberingRestartNewPageItem();
            this.lineNumberingRestartSectionItem = new SetSectionLineNumberingRestartNewSectionItem();
            this.suppressLineNumbersItem = new ToggleParagraphSuppressLineNumbersItem();
            this.showLineNumberingFormItem = new ShowLineNumberingFormItem();
            this.hyphenationOptionsItem = new ChangeHyphenationOptionsItem();
            this.hyphenateNoneItem = new SetHyphenateDocumentNoneItem();
            this.hyphenateAutomaticItem = new SetHyphenateDocumentAutomaticItem();
            this.showHyphenationFormItem = new ShowHyphenationOptionsFormItem();
            this.pageColorItem = new ChangePageColorItem();
            this.firstRowItem = new ToggleFirstRowItem();
            this.lastRowItem = new ToggleLastRowItem();
            this.bandedRowsItem = new ToggleBandedRowsItem();
            this.firstColumnItem = new ToggleFirstColumnItem();
            this.lastColumnItem = new ToggleLastColumnItem();
            this.bandedColumnsItem = new ToggleBandedColumnsItem();
            this.tableStyleGalleryItem = new GalleryChangeTableStyleItem();
            this.borderLineStyleItem = new ChangeTableBorderLineStyleItem();
            this.borderLineStyleEdit = new RepositoryItemBorderLineStyle();
            this.borderLineWeightItem = new ChangeTableBorderLineWeightItem();
            this.borderLineWeightEdit = new RepositoryItemBorderLineWeight();
            this.borderColorItem = new ChangeTableBorderColorItem();
            this.tableBordersItem = new ChangeTableBordersItem();
            this.bottomBorderItem = new ToggleTableCellsBottomBorderItem();
            this.topBorderItem = new ToggleTableCellsTopBorderItem();
            this.leftBorderItem = new ToggleTableCellsLeftBorderItem();
            this.rightBorderItem = new ToggleTableCellsRightBorderItem();
            this.resetAllBordersItem = new ResetTableCellsAllBordersItem();
            this.allBordersItem = new ToggleTableCellsAllBordersItem();
            this.outsideBorderItem = new ToggleTableCellsOutsideBorderItem();
            this.insideBorderItem = new ToggleTableCellsInsideBorderItem();
            this.insideHorizontalBorderItem = new ToggleTableCellsInsideHorizontalBorderItem();
            this.insideVerticalBorderItem = new ToggleTableCellsInsideVerticalBorderItem();
            this.showGridLinesItem = new ToggleShowTableGridLinesItem();
            this.cellShadingItem = new ChangeTableCellsShadingItem();
            this.selectTableElementsItem = new SelectTableElementsItem();
            this.selectCellItem = new SelectTableCellItem();
            this.selectColumnItem = new SelectTableColumnItem();
            this.selectRowItem = new SelectTableRowItem();
            this.selectTableItem = new SelectTableItem();
            this.tablePropertiesItem = new ShowTablePropertiesFormItem();
            this.deleteTableElementsItem = new DeleteTableElementsItem();
            this.deleteCellsFormItem = new ShowDeleteTableCellsFormItem();
            this.deleteColumnsItem = new DeleteTableColumnsItem();
            this.deleteRowsItem = new DeleteTableRowsItem();
            this.deleteTableItem = new DeleteTableItem();
            this.insertRowAboveItem = new InsertTableRowAboveItem();
            this.insertRowBelowItem = new InsertTableRowBelowItem();
            this.insertColumnLeftItem = new InsertTableColumnToLeftItem();
            this.insertColumnRightItem = new InsertTableColumnToRightItem();
            this.mergeCellsItem = new MergeTableCellsItem();
            this.splitCellsForm = new ShowSplitTableCellsForm();
            this.splitTableItem = new SplitTableItem();
            this.autoFitItem = new ToggleTableAutoFitItem();
            this.autoFitContentsItem = new ToggleTableAutoFitContentsItem();
            this.autoFitWindowItem = new ToggleTableAutoFitWindowItem();
            this.fixedColumnWidthItem = new ToggleTableFixedColumnWidthItem();
            this.topLeftAlignItem = new ToggleTableCellsTopLeftAlignmentItem();
            this.middleLeftAlignItem = new ToggleTableCellsMiddleLeftAlignmentItem();
            this.bottomLeftAlignItem = new ToggleTableCellsBottomLeftAlignmentItem();
            this.topCenterAlignItem = new ToggleTableCellsTopCenterAlignmentItem();
            this.middleCenterAlignItem = new ToggleTableCellsMiddleCenterAlignmentItem();
            this.bottomCenterAlignItem = new ToggleTableCellsBottomCenterAlignmentItem();
            this.topRightAlignItem = new ToggleTableCellsTopRightAlignmentItem();
            this.middleRightAlignItem = new ToggleTableCellsMiddleRightAlignmentItem();
            this.bottomRightAlignItem = new ToggleTableCellsBottomRightAlignmentItem();
            this.tableOptionsItem = new ShowTableOptionsFormItem();
            this.tableToolsCategory = new TableToolsRibbonPageCategory();
            this.tableDesignPage = new TableDesignRibbonPage();
            this.tableStyleOptionsGroup = new TableStyleOptionsRibbonPageGroup();
            this.tableStylesGroup = new TableStylesRibbonPageGroup();
            this.tableDrawBordersGroup = new TableDrawBordersRibbonPageGroup();
            this.tableLayoutPage = new TableLayoutRibbonPage();
            this.tableTableGroup = new TableTableRibbonPageGroup();
            this.tableRowsColumnsGroup = new TableRowsAndColumnsRibbonPageGroup();
            this.tableMergeGroup = new TableMergeRibbonPageGroup();
            this.tableCellSizeGroup = new TableCellSizeRibbonPageGroup();
            this.tableAlignmentGroup = new TableAlignmentRibbonPageGroup();
            this.homePage = new HomeRibbonPage();
            this.clipboardPageGroup = new ClipboardRibbonPageGroup();
            this.fontPageGroup = new FontRibbonPageGroup();
            this.paragraphPageGroup = new ParagraphRibbonPageGroup();
            this.stylesPageGroup = new StylesRibbonPageGroup();
            this.editingPageGroup = new EditingRibbonPageGroup();
            this.insertPage = new InsertRibbonPage();
            this.pagesPageGroup = new PagesRibbonPageGroup();
            this.tablesPageGroup = new TablesRibbonPageGroup();
            this.illustrationsPageGroup = new IllustrationsRibbonPageGroup();
            this.linksPageGroup = new LinksRibbonPageGroup();
            this.textPageGroup = new TextRibbonPageGroup();
            this.symbolsPageGroup = new SymbolsRibbonPageGroup();
            this.referencesPage = new ReferencesRibbonPage();
            this.tocPageGroup = new TableOfContentsRibbonPageGroup();
            this.captionsPageGroup = new CaptionsRibbonPageGroup();
            this.viewPage = new ViewRibbonPage();
            this.documentViewsGroup = new DocumentViewsRibbonPageGroup();
            this.showPageGroup = new ShowRibbonPageGroup();
            this.zoomPageGroup = new ZoomRibbonPageGroup();
            this.pageLayoutPage = new PageLayoutRibbonPage();
            this.pageSetupGroup = new PageSetupRibbonPageGroup();
            this.pageBackgroundGroup = new PageBackgroundRibbonPageGroup();
            this.richEditBarController = new RichEditBarController();
            this.navigationListItem = new BarListItem();
            this.exportListItem = new BarListItem();
            this.printListItem = new BarListItem();
            this.searchEditItem = new BarEditItem();
            this.textEdit = new RepositoryItemTextEdit();
            this.actionButtonItem = new BarButtonItem();
            this.documentPageGroup = new RibbonPageGroup();
            this.reviewPageGroup = new RibbonPageGroup();
            this.mailingPageGroup = new RibbonPageGroup();
            this.headerFooterPageGroup = new RibbonPageGroup();
            this.printButtonItem = new BarButtonItem();
            this.saveButtonItem = new BarButtonItem();
            this.styleEditItem = new BarEditItem();
            this.styleComboBox = new RepositoryItemComboBox();
            this.exportButtonItem = new BarButtonItem();
            this.importButtonItem = new BarButtonItem();
            this.closeButtonItem = new BarButtonItem();
            this.mergeFieldsPageGroup = new RibbonPageGroup();
            this.RichEditor = new RichEditControl();
            this.printPreviewButtonItem = new BarButtonItem();
            this.clientCodeLabel = new LabelControl();
            this.patientLookUpEdit = new RepositoryItemLookUpEdit();
            this.clientNameLabel2 = new LabelControl();
            this.clientAddressLabel = new LabelControl();
            this.patientCodeLabel = new LabelControl();
            this.caseIdLabel = new LabelControl();
            this.birthDateLabel = new LabelControl();
            this.orderCodeLabel = new LabelControl();
            this.orderCollectionDateLabel = new LabelControl();
            this.clientNameLabel = new LabelControl();
            this.testResultsLabel = new LabelControl();
            this.spellChecker = new SpellChecker(this.components);
            this.spellingPageGroup = new RibbonPageGroup();
            this.spellingButtonItem = new BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.Items.AddRange(new BarItem[] {
            this.pasteItem,
            this.cutItem,
            this.copyItem,
            this.pasteSpecialItem,
            this.clipboardGroup,
            this.changeFontNameItem,
            this.changeFontSizeItem,
            this.fontSizeIncreaseItem,
            this.fontSizeDecreaseItem,
            this.fontGroup,
            this.toggleBoldItem,
            this.toggleItalicItem,
            this.toggleUnderlineItem,
            this.toggleDoubleUnderlineItem,
            this.toggleStrikeoutItem,
            this.toggleDoubleStrikeoutItem,
            this.toggleSuperscriptItem,
            this.toggleSubscriptItem,
            this.fontColorGroup,
            this.changeFontColorItem,
            this.changeHighlightColorItem,
            this.changeTextCaseItem,
            this.makeUpperCaseItem,
            this.makeLowerCaseItem,
            this.capitalizeWordsItem,
            this.toggleTextCaseItem,
            this.clearFormattingItem,
            this.listGroup,
            this.toggleBulletedListItem,
            this.toggleNumberingListItem,
            this.toggleMultiLevelListItem,
            this.rtlToggleBulletedListItem,
            this.rtlToggleNumberingListItem,
            this.rtlToggleMultiLevelListItem,
            this.indentGroup,
            this.decreaseIndentItem,
            this.increaseIndentItem,
            this.rtlDecreaseIndentItem,
            this.rtlIncreaseIndentItem,
            this.toggleLeftToRightItem,
            this.toggleRightToLeftItem,
            this.toggleShowWhitespaceItem,
            this.alignmentGroup,
            this.alignLeftItem,
            this.alignCenterItem,
            this.alignRightItem,
            this.alignJustifyItem,
            this.arabicJustifyGroupItem,
            this.arabicJustifyItem,
            this.alignJustifyLowItem,
            this.alignJustifyMediumItem,
            this.alignJustifyHighItem,
            this.alignDistributeItem,
            this.alignThaiDistributeItem,
            this.spacingGroup,
            this.lineSpacingItem,
            this.singleSpacingItem,
            this.sesquialteralSpacingItem,
            this.doubleSpacingItem,
            this.showLineSpacingFormItem,
            this.addSpacingBeforeItem,
            this.removeSpacingBeforeItem,
            this.addSpacingAfterItem,
            this.removeSpacingAfterItem,
            this.paragraphBackColorItem,
            this.galleryChangeStyleItem,
            this.findItem,
            this.replaceItem,
            this.insertTableItem,
            this.insertPictureItem,
            this.insertBookmarkItem,
            this.insertHyperlinkItem,
            this.editPageHeaderItem,
            this.editPageFooterItem,
            this.insertPageNumberItem,
            this.insertPageCountItem,
            this.insertTextBoxItem,
            this.insertSymbolItem,
            this.insertTocItem,
            this.updateTocItem,
            this.addParagraphsToTocItem,
            this.headingLevel1Item,
            this.headingLevel2Item,
            this.headingLevel3Item,
            this.headingLevel4Item,
            this.headingLevel5Item,
            this.headingLevel6Item,
            this.headingLevel7Item,
            this.headingLevel8Item,
            this.headingLevel9Item,
            this.headingLevel10Item,
            this.insertCaptionItem,
            this.insertFiguresCaptionItems,
            this.insertTablesCaptionItems,
            this.insertEquationsCaptionItems,
            this.insertFiguresPlaceholderItem,
            this.insertTableOfFiguresItems,
            this.insertTableOfTablesItems,
            this.insertTableOfEquationsItems,
            this.updateTableOfFiguresItem,
            this.simpleViewItem,
            this.draftViewItem,
            this.printLayoutViewItem,
            this.horizontalRulerItem,
            this.verticalRulerItem,
            this.zoomOutItem,
            this.zoomInItem,
            this.pageMarginsItem,
            this.normalMarginsItem,
            this.narrowMarginsItem,
            this.moderateMarginsItem,
            this.wideMarginsItem,
            this.showPageMarginsFormItem,
            this.pageOrientationItem,
            this.portraitItem,
            this.landscapeItem,
            this.paperKindItem,
            this.columnsItem,
            this.oneColumnItem,
            this.twoColumnsItem,
            this.threeColumnsItem,
            this.showColumnsFormItem,
            this.insertBreakItem,
            this.pageBreakItem,
            this.columnBreakItem,
            this.sectionBreakNextPageItem,
            this.sectionBreakContinuousItem,
            this.sectionBreakEvenPageItem,
            this.sectionBreakOddPageItem,
            this.lineNumberingItem,
            this.lineNumberingNoneItem,
            this.lineNumberingContinuousItem,
            this.lineNumberingRestartPageItem,
            this.lineNumberingRestartSectionItem,
            this.suppressLineNumbersItem,
            this.showLineNumberingFormItem,
            this.hyphenationOptionsItem,
            this.hyphenateNoneItem,
            this.hyphenateAutomaticItem,
            this.showHyphenationFormItem,
            this.pageColorItem,
            this.firstRowItem,
            this.lastRowItem,
            this.bandedRowsItem,
            this.firstColumnItem,
            this.lastColumnItem,
            this.bandedColumnsItem,
            this.tableStyleGalleryItem,
            this.borderLineStyleItem,
            this.borderLineWeightItem,
            this.borderColorItem,
            this.tableBordersItem,
            this.bottomBorderItem,
            this.topBorderItem,
            this.leftBorderItem,
            this.rightBorderItem,
            this.resetAllBordersItem,
            this.allBordersItem,
            this.outsideBorderItem,
            this.insideBorderItem,
            this.insideHorizontalBorderItem,
            this.insideVerticalBorderItem,
            this.showGridLinesItem,
            this.cellShadingItem,
            this.selectTableElementsItem,
            this.selectCellItem,
            this.selectColumnItem,
            this.selectRowItem,
            this.selectTableItem,
            this.tablePropertiesItem,
            this.deleteTableElementsItem,
            this.deleteCellsFormItem,
            this.deleteColumnsItem,
            this.deleteRowsItem,
            this.deleteTableItem,
            this.insertRowAboveItem,
            this.insertRowBelowItem,
            this.insertColumnLeftItem,
            this.insertColumnRightItem,
            this.mergeCellsItem,
            this.splitCellsForm,
            this.splitTableItem,
            this.autoFitItem,
            this.autoFitContentsItem,
            this.autoFitWindowItem,
            this.fixedColumnWidthItem,
            this.topLeftAlignItem,
            this.middleLeftAlignItem,
            this.bottomLeftAlignItem,
            this.topCenterAlignItem,
            this.middleCenterAlignItem,
            this.bottomCenterAlignItem,
            this.topRightAlignItem,
            this.middleRightAlignItem,
            this.bottomRightAlignItem,
            this.tableOptionsItem,
            this.navigationListItem,
            this.exportListItem,
            this.printListItem,
            this.searchEditItem,
            this.actionButtonItem,
            this.printButtonItem,
            this.saveButtonItem,
            this.styleEditItem,
            this.exportButtonItem,
            this.importButtonItem,
            this.closeButtonItem,
            this.printPreviewButtonItem,
            this.spellingButtonItem});
            this.ribbonControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.fontNameEdit,
            this.fontSizeEdit,
            this.borderLineStyleEdit,
            this.borderLineWeightEdit,
            this.textEdit,
            this.styleComboBox,
            this.patientLookUpEdit});
            this.ribbonControl.Pages.AddRange(new RibbonPage[] {
            this.homePage,
            this.insertPage,
            this.pageLayoutPage,
            this.referencesPage,
            this.viewPage});
            this.ribbonControl.PageCategories.Add(this.tableToolsCategory);
            this.ribbonControl.Dock = DockStyle.Top;
            this.tableToolsCategory.Pages.AddRange(new RibbonPage[] {
            this.tableDesignPage,
            this.tableLayoutPage});
            this.homePage.Groups.AddRange(new RibbonPageGroup[] {
            this.documentPageGroup,
            this.clipboardPageGroup,
            this.fontPageGroup,
            this.paragraphPageGroup,
            this.stylesPageGroup,
            this.editingPageGroup});
            this.insertPage.Groups.AddRange(new RibbonPageGroup[] {
            this.pagesPageGroup,
            this.tablesPageGroup,
            this.illustrationsPageGroup,
            this.linksPageGroup,
            this.headerFooterPageGroup,
            this.textPageGroup,
            this.symbolsPageGroup});
            this.pageLayoutPage.Groups.AddRange(new RibbonPageGroup[] {
            this.pageSetupGroup,
            this.pageBackgroundGroup});
            this.referencesPage.Groups.AddRange(new RibbonPageGroup[] {
            this.tocPageGroup,
            this.captionsPageGroup,
            this.mergeFieldsPageGroup,
            this.mailingPageGroup});
            this.viewPage.Groups.AddRange(new RibbonPageGroup[] {
            this.documentViewsGroup,
            this.showPageGroup,
            this.zoomPageGroup,
            this.reviewPageGroup,
            this.spellingPageGroup});
            this.tableDesignPage.Groups.AddRange(new RibbonPageGroup[] {
            this.tableStyleOptionsGroup,
            this.tableStylesGroup,
            this.tableDrawBordersGroup});
            this.tableLayoutPage.Groups.AddRange(new RibbonPageGroup[] {
            this.tableTableGroup,
            this.tableRowsColumnsGroup,
            this.tableMergeGroup,
            this.tableCellSizeGroup,
            this.tableAlignmentGroup});
            this.clipboardPageGroup.ItemLinks.Add(this.pasteItem);
            this.clipboardPageGroup.ItemLinks.Add(this.cutItem);
            this.clipboardPageGroup.ItemLinks.Add(this.copyItem);
            this.clipboardPageGroup.ItemLinks.Add(this.pasteSpecialItem);
            this.clipboardPageGroup.ItemLinks.Add(this.clipboardGroup);
            this.fontPageGroup.ItemLinks.Add(this.changeFontNameItem);
            this.fontPageGroup.ItemLinks.Add(this.changeFontSizeItem);
            this.fontPageGroup.ItemLinks.Add(this.fontSizeIncreaseItem);
            this.fontPageGroup.ItemLinks.Add(this.fontSizeDecreaseItem);
            this.fontPageGroup.ItemLinks.Add(this.fontGroup);
            this.fontPageGroup.ItemLinks.Add(this.toggleBoldItem);
            this.fontPageGroup.ItemLinks.Add(this.toggleItalicItem);
            this.fontPageGroup.ItemLinks.Add(this.toggleUnderlineItem);
            this.fontPageGroup.ItemLinks.Add(this.toggleDoubleUnderlineItem);
            this.fontPageGroup.ItemLinks.Add(this.toggleStrikeoutItem);
            this.fontPageGroup.ItemLinks.Add(this.toggleDoubleStrikeoutItem);
            this.fontPageGroup.ItemLinks.Add(this.toggleSuperscriptItem);
            this.fontPageGroup.ItemLinks.Add(this.toggleSubscriptItem);
            this.fontPageGroup.ItemLinks.Add(this.fontColorGroup);
            this.fontPageGroup.ItemLinks.Add(this.changeFontColorItem);
            this.fontPageGroup.ItemLinks.Add(this.changeHighlightColorItem);
            this.fontPageGroup.ItemLinks.Add(this.changeTextCaseItem);
            this.fontPageGroup.ItemLinks.Add(this.makeUpperCaseItem);
            this.fontPageGroup.ItemLinks.Add(this.makeLowerCaseItem);
            this.fontPageGroup.ItemLinks.Add(this.capitalizeWordsItem);
            this.fontPageGroup.ItemLinks.Add(this.toggleTextCaseItem);
            this.fontPageGroup.ItemLinks.Add(this.clearFormattingItem);
            this.paragraphPageGroup.ItemLinks.Add(this.listGroup);
            this.paragraphPageGroup.ItemLinks.Add(this.toggleBulletedListItem);
            this.paragraphPageGroup.ItemLinks.Add(this.toggleNumberingListItem);
            this.paragraphPageGroup.ItemLinks.Add(this.toggleMultiLevelListItem);
            this.paragraphPageGroup.ItemLinks.Add(this.rtlToggleBulletedListItem);
            this.paragraphPageGroup.ItemLinks.Add(this.rtlToggleNumberingListItem);
            this.paragraphPageGroup.ItemLinks.Add(this.rtlToggleMultiLevelListItem);
            this.paragraphPageGroup.ItemLinks.Add(this.indentGroup);
            this.paragraphPageGroup.ItemLinks.Add(this.decreaseIndentItem);
            this.paragraphPageGroup.ItemLinks.Add(this.increaseIndentItem);
            this.paragraphPageGroup.ItemLinks.Add(this.rtlDecreaseIndentItem);
            this.paragraphPageGroup.ItemLinks.Add(this.rtlIncreaseIndentItem);
            this.paragraphPageGroup.ItemLinks.Add(this.toggleLeftToRightItem);
            this.paragraphPageGroup.ItemLinks.Add(this.toggleRightToLeftItem);
            this.paragraphPageGroup.ItemLinks.Add(this.toggleShowWhitespaceItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignmentGroup);
            this.paragraphPageGroup.ItemLinks.Add(this.alignLeftItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignCenterItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignRightItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignJustifyItem);
            this.paragraphPageGroup.ItemLinks.Add(this.arabicJustifyGroupItem);
            this.paragraphPageGroup.ItemLinks.Add(this.arabicJustifyItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignJustifyLowItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignJustifyMediumItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignJustifyHighItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignDistributeItem);
            this.paragraphPageGroup.ItemLinks.Add(this.alignThaiDistributeItem);
            this.paragraphPageGroup.ItemLinks.Add(this.spacingGroup);
            this.paragraphPageGroup.ItemLinks.Add(this.lineSpacingItem);
            this.paragraphPageGroup.ItemLinks.Add(this.singleSpacingItem);
            this.paragraphPageGroup.ItemLinks.Add(this.sesquialteralSpacingItem);
            this.paragraphPageGroup.ItemLinks.Add(this.doubleSpacingItem);
            this.paragraphPageGroup.ItemLinks.Add(this.showLineSpacingFormItem);
            this.paragraphPageGroup.ItemLinks.Add(this.addSpacingBeforeItem);
            this.paragraphPageGroup.ItemLinks.Add(this.removeSpacingBeforeItem);
            this.paragraphPageGroup.ItemLinks.Add(this.addSpacingAfterItem);
            this.paragraphPageGroup.ItemLinks.Add(this.removeSpacingAfterItem);
            this.paragraphPageGroup.ItemLinks.Add(this.paragraphBackColorItem);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel1Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel2Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel3Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel4Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel5Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel6Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel7Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel8Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel9Item);
            this.paragraphPageGroup.ItemLinks.Add(this.headingLevel10Item);
            this.paragraphPageGroup.ItemLinks.Add(this.suppressLineNumbersItem);
            this.stylesPageGroup.ItemLinks.Add(this.galleryChangeStyleItem);
            this.stylesPageGroup.ItemLinks.Add(this.styleEditItem);
            this.editingPageGroup.ItemLinks.Add(this.findItem);
            this.editingPageGroup.ItemLinks.Add(this.replaceItem);
            this.tablesPageGroup.ItemLinks.Add(this.insertTableItem);
            this.illustrationsPageGroup.ItemLinks.Add(this.insertPictureItem);
            this.linksPageGroup.ItemLinks.Add(this.insertBookmarkItem);
            this.linksPageGroup.ItemLinks.Add(this.insertHyperlinkItem);
            this.headerFooterPageGroup.ItemLinks.Add(this.editPageHeaderItem);
            this.headerFooterPageGroup.ItemLinks.Add(this.editPageFooterItem);
            this.headerFooterPageGroup.ItemLinks.Add(this.insertPageNumberItem);
            this.headerFooterPageGroup.ItemLinks.Add(this.insertPageCountItem);
            this.textPageGroup.ItemLinks.Add(this.insertTextBoxItem);
            this.symbolsPageGroup.ItemLinks.Add(this.insertSymbolItem);
            this.tocPageGroup.ItemLinks.Add(this.insertTocItem);
            this.tocPageGroup.ItemLinks.Add(this.updateTocItem);
            this.tocPageGroup.ItemLinks.Add(this.addParagraphsToTocItem);
            this.captionsPageGroup.ItemLinks.Add(this.insertCaptionItem);
            this.captionsPageGroup.ItemLinks.Add(this.insertFiguresCaptionItems);
            this.captionsPageGroup.ItemLinks.Add(this.insertTablesCaptionItems);
            this.captionsPageGroup.ItemLinks.Add(this.insertEquationsCaptionItems);
            this.captionsPageGroup.ItemLinks.Add(this.insertFiguresPlaceholderItem);
            this.captionsPageGroup.ItemLinks.Add(this.insertTableOfFiguresItems);
            this.captionsPageGroup.ItemLinks.Add(this.insertTableOfTablesItems);
            this.captionsPageGroup.ItemLinks.Add(this.insertTableOfEquationsItems);
            this.captionsPageGroup.ItemLinks.Add(this.updateTableOfFiguresItem);
            this.documentViewsGroup.ItemLinks.Add(this.simpleViewItem);
            this.documentViewsGroup.ItemLinks.Add(this.draftViewItem);
            this.documentViewsGroup.ItemLinks.Add(this.printLayoutViewItem);
            this.showPageGroup.ItemLinks.Add(this.horizontalRulerItem);
            this.showPageGroup.ItemLinks.Add(this.verticalRulerItem);
            this.zoomPageGroup.ItemLinks.Add(this.zoomOutItem);
            this.zoomPageGroup.ItemLinks.Add(this.zoomInItem);
            this.pageSetupGroup.ItemLinks.Add(this.pageMarginsItem);
            this.pageSetupGroup.ItemLinks.Add(this.normalMarginsItem);
            this.pageSetupGroup.ItemLinks.Add(this.narrowMarginsItem);
            this.pageSetupGroup.ItemLinks.Add(this.moderateMarginsItem);
            this.pageSetupGroup.ItemLinks.Add(this.wideMarginsItem);
            this.pageSetupGroup.ItemLinks.Add(this.showPageMarginsFormItem);
            this.pageSetupGroup.ItemLinks.Add(this.pageOrientationItem);
            this.pageSetupGroup.ItemLinks.Add(this.portraitItem);
            this.pageSetupGroup.ItemLinks.Add(this.landscapeItem);
            this.pageSetupGroup.ItemLinks.Add(this.paperKindItem);
            this.pageSetupGroup.ItemLinks.Add(this.columnsItem);
            this.pageSetupGroup.ItemLinks.Add(this.oneColumnItem);
            this.pageSetupGroup.ItemLinks.Add(this.twoColumnsItem);
            this.pageSetupGroup.ItemLinks.Add(this.threeColumnsItem);
            this.pageSetupGroup.ItemLinks.Add(this.showColumnsFormItem);
            this.pageSetupGroup.ItemLinks.Add(this.lineNumberingItem);
            this.pageSetupGroup.ItemLinks.Add(this.lineNumberingNoneItem);
            this.pageSetupGroup.ItemLinks.Add(this.lineNumberingContinuousItem);
            this.pageSetupGroup.ItemLinks.Add(this.lineNumberingRestartPageItem);
            this.pageSetupGroup.ItemLinks.Add(this.lineNumberingRestartSectionItem);
            this.pageSetupGroup.ItemLinks.Add(this.showLineNumberingFormItem);
            this.pageSetupGroup.ItemLinks.Add(this.hyphenationOptionsItem);
            this.pageSetupGroup.ItemLinks.Add(this.hyphenateNoneItem);
            this.pageSetupGroup.ItemLinks.Add(this.hyphenateAutomaticItem);
            this.pageSetupGroup.ItemLinks.Add(this.showHyphenationFormItem);
            this.pagesPageGroup.ItemLinks.Add(this.insertBreakItem);
            this.pagesPageGroup.ItemLinks.Add(this.pageBreakItem);
            this.pagesPageGroup.ItemLinks.Add(this.columnBreakItem);
            this.pagesPageGroup.ItemLinks.Add(this.sectionBreakNextPageItem);
            this.pagesPageGroup.ItemLinks.Add(this.sectionBreakContinuousItem);
            this.pagesPageGroup.ItemLinks.Add(this.sectionBreakEvenPageItem);
            this.pagesPageGroup.ItemLinks.Add(this.sectionBreakOddPageItem);
            this.pageBackgroundGroup.ItemLinks.Add(this.pageColorItem);
            this.tableStyleOptionsGroup.ItemLinks.Add(this.firstRowItem);
            this.tableStyleOptionsGroup.ItemLinks.Add(this.lastRowItem);
            this.tableStyleOptionsGroup.ItemLinks.Add(this.bandedRowsItem);
            this.tableStyleOptionsGroup.ItemLinks.Add(this.firstColumnItem);
            this.tableStyleOptionsGroup.ItemLinks.Add(this.lastColumnItem);
            this.tableStyleOptionsGroup.ItemLinks.Add(this.bandedColumnsItem);
            this.tableStylesGroup.ItemLinks.Add(this.tableStyleGalleryItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.borderLineStyleItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.borderLineWeightItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.borderColorItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.tableBordersItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.bottomBorderItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.topBorderItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.leftBorderItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.rightBorderItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.resetAllBordersItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.allBordersItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.outsideBorderItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.insideBorderItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.insideHorizontalBorderItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.insideVerticalBorderItem);
            this.tableDrawBordersGroup.ItemLinks.Add(this.cellShadingItem);
            this.tableTableGroup.ItemLinks.Add(this.showGridLinesItem);
            this.tableTableGroup.ItemLinks.Add(this.selectTableElementsItem);
            this.tableTableGroup.ItemLinks.Add(this.selectCellItem);
            this.tableTableGroup.ItemLinks.Add(this.selectColumnItem);
            this.tableTableGroup.ItemLinks.Add(this.selectRowItem);
            this.tableTableGroup.ItemLinks.Add(this.selectTableItem);
            this.tableTableGroup.ItemLinks.Add(this.tablePropertiesItem);
            this.tableTableGroup.ItemLinks.Add(this.deleteTableElementsItem);
            this.tableTableGroup.ItemLinks.Add(this.deleteTableItem);
            this.tableRowsColumnsGroup.ItemLinks.Add(this.deleteCellsFormItem);
            this.tableRowsColumnsGroup.ItemLinks.Add(this.deleteColumnsItem);
            this.tableRowsColumnsGroup.ItemLinks.Add(this.deleteRowsItem);
            this.tableRowsColumnsGroup.ItemLinks.Add(this.insertRowAboveItem);
            this.tableRowsColumnsGroup.ItemLinks.Add(this.insertRowBelowItem);
            this.tableRowsColumnsGroup.ItemLinks.Add(this.insertColumnLeftItem);
            this.tableRowsColumnsGroup.ItemLinks.Add(this.insertColumnRightItem);
            this.tableMergeGroup.ItemLinks.Add(this.mergeCellsItem);
            this.tableMergeGroup.ItemLinks.Add(this.splitCellsForm);
            this.tableMergeGroup.ItemLinks.Add(this.splitTableItem);
            this.tableCellSizeGroup.ItemLinks.Add(this.autoFitItem);
            this.tableCellSizeGroup.ItemLinks.Add(this.autoFitContentsItem);
            this.tableCellSizeGroup.ItemLinks.Add(this.autoFitWindowItem);
            this.tableCellSizeGroup.ItemLinks.Add(this.fixedColumnWidthItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.topLeftAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.middleLeftAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.bottomLeftAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.topCenterAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.middleCenterAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.bottomCenterAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.topRightAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.middleRightAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.bottomRightAlignItem);
            this.tableAlignmentGroup.ItemLinks.Add(this.tableOptionsItem);
            this.documentPageGroup.ItemLinks.Add(this.navigationListItem);
            this.documentPageGroup.ItemLinks.Add(this.exportListItem);
            this.documentPageGroup.ItemLinks.Add(this.printListItem);
            this.documentPageGroup.ItemLinks.Add(this.searchEditItem);
            this.documentPageGroup.ItemLinks.Add(this.actionButtonItem);
            this.documentPageGroup.ItemLinks.Add(this.printButtonItem);
            this.documentPageGroup.ItemLinks.Add(this.saveButtonItem);
            this.documentPageGroup.ItemLinks.Add(this.exportButtonItem);
            this.documentPageGroup.ItemLinks.Add(this.importButtonItem);
            this.documentPageGroup.ItemLinks.Add(this.closeButtonItem);
            this.documentPageGroup.ItemLinks.Add(this.printPreviewButtonItem);
            this.spellingPageGroup.ItemLinks.Add(this.spellingButtonItem);
            this.fontSizeEdit.Control = this.RichEditor;
            this.borderLineStyleEdit.Control = this.RichEditor;
            this.borderLineWeightEdit.Control = this.RichEditor;
            this.changeFontNameItem.Edit = this.fontNameEdit;
            this.changeFontSizeItem.Edit = this.fontSizeEdit;
            this.borderLineStyleItem.Edit = this.borderLineStyleEdit;
            this.borderLineWeightItem.Edit = this.borderLineWeightEdit;
            this.searchEditItem.Edit = this.textEdit;
            this.styleEditItem.Edit = this.styleComboBox;
            this.richEditBarController.BarItems.AddRange(new BarItem[] {
            this.pasteItem,
            this.cutItem,
            this.copyItem,
            this.pasteSpecialItem,
            this.clipboardGroup,
            this.changeFontNameItem,
            this.changeFontSizeItem,
            this.fontSizeIncreaseItem,
            this.fontSizeDecreaseItem,
            this.fontGroup,
            this.toggleBoldItem,
            this.toggleItalicItem,
            this.toggleUnderlineItem,
            this.toggleDoubleUnderlineItem,
            this.toggleStrikeoutItem,
            this.toggleDoubleStrikeoutItem,
            this.toggleSuperscriptItem,
            this.toggleSubscriptItem,
            this.fontColorGroup,
            this.changeFontColorItem,
            this.changeHighlightColorItem,
            this.changeTextCaseItem,
            this.makeUpperCaseItem,
            this.makeLowerCaseItem,
            this.capitalizeWordsItem,
            this.toggleTextCaseItem,
            this.clearFormattingItem,
            this.listGroup,
            this.toggleBulletedListItem,
            this.toggleNumberingListItem,
            this.toggleMultiLevelListItem,
            this.rtlToggleBulletedListItem,
            this.rtlToggleNumberingListItem,
            this.rtlToggleMultiLevelListItem,
            this.indentGroup,
            this.decreaseIndentItem,
            this.increaseIndentItem,
            this.rtlDecreaseIndentItem,
            this.rtlIncreaseIndentItem,
            this.toggleLeftToRightItem,
            this.toggleRightToLeftItem,
            this.toggleShowWhitespaceItem,
            this.alignmentGroup,
            this.alignLeftItem,
            this.alignCenterItem,
            this.alignRightItem,
            this.alignJustifyItem,
            this.arabicJustifyGroupItem,
            this.arabicJustifyItem,
            this.alignJustifyLowItem,
            this.alignJustifyMediumItem,
            this.alignJustifyHighItem,
            this.alignDistributeItem,
            this.alignThaiDistributeItem,
            this.spacingGroup,
            this.lineSpacingItem,
            this.singleSpacingItem,
            this.sesquialteralSpacingItem,
            this.doubleSpacingItem,
            this.showLineSpacingFormItem,
            this.addSpacingBeforeItem,
            this.removeSpacingBeforeItem,
            this.addSpacingAfterItem,
            this.removeSpacingAfterItem,
            this.paragraphBackColorItem,
            this.galleryChangeStyleItem,
            this.findItem,
            this.replaceItem,
            this.insertTableItem,
            this.insertPictureItem,
            this.insertBookmarkItem,
            this.insertHyperlinkItem,
            this.editPageHeaderItem,
            this.editPageFooterItem,
            this.insertPageNumberItem,
            this.insertPageCountItem,
            this.insertTextBoxItem,
            this.insertSymbolItem,
            this.insertTocItem,
            this.updateTocItem,
            this.addParagraphsToTocItem,
            this.headingLevel1Item,
            this.headingLevel2Item,
            this.headingLevel3Item,
            this.headingLevel4Item,
            this.headingLevel5Item,
            this.headingLevel6Item,
            this.headingLevel7Item,
            this.headingLevel8Item,
            this.headingLevel9Item,
            this.headingLevel10Item,
            this.insertCaptionItem,
            this.insertFiguresCaptionItems,
            this.insertTablesCaptionItems,
            this.insertEquationsCaptionItems,
            this.insertFiguresPlaceholderItem,
            this.insertTableOfFiguresItems,
            this.insertTableOfTablesItems,
            this.insertTableOfEquationsItems,
            this.updateTableOfFiguresItem,
            this.simpleViewItem,
            this.draftViewItem,
            this.printLayoutViewItem,
            this.horizontalRulerItem,
            this.verticalRulerItem,
            this.zoomOutItem,
            this.zoomInItem,
            this.pageMarginsItem,
            this.normalMarginsItem,
            this.narrowMarginsItem,
            this.moderateMarginsItem,
            this.wideMarginsItem,
            this.showPageMarginsFormItem,
            this.pageOrientationItem,
            this.portraitItem,
            this.landscapeItem,
            this.paperKindItem,
            this.columnsItem,
            this.oneColumnItem,
            this.twoColumnsItem,
            this.threeColumnsItem,
            this.showColumnsFormItem,
            this.insertBreakItem,
            this.pageBreakItem,
            this.columnBreakItem,
            this.sectionBreakNextPageItem,
            this.sectionBreakContinuousItem,
            this.sectionBreakEvenPageItem,
            this.sectionBreakOddPageItem,
            this.lineNumberingItem,
            this.lineNumberingNoneItem,
            this.lineNumberingContinuousItem,
            this.lineNumberingRestartPageItem,
            this.lineNumberingRestartSectionItem,
            this.suppressLineNumbersItem,
            this.showLineNumberingFormItem,
            this.hyphenationOptionsItem,
            this.hyphenateNoneItem,
            this.hyphenateAutomaticItem,
            this.showHyphenationFormItem,
            this.pageColorItem,
            this.firstRowItem,
            this.lastRowItem,
            this.bandedRowsItem,
            this.firstColumnItem,
            this.lastColumnItem,
            this.bandedColumnsItem,
            this.tableStyleGalleryItem,
            this.borderLineStyleItem,
            this.borderLineWeightItem,
            this.borderColorItem,
            this.tableBordersItem,
            this.bottomBorderItem,
            this.topBorderItem,
            this.leftBorderItem,
            this.rightBorderItem,
            this.resetAllBordersItem,
            this.allBordersItem,
            this.outsideBorderItem,
            this.insideBorderItem,
            this.insideHorizontalBorderItem,
            this.insideVerticalBorderItem,
            this.showGridLinesItem,
            this.cellShadingItem,
            this.selectTableElementsItem,
            this.selectCellItem,
            this.selectColumnItem,
            this.selectRowItem,
            this.selectTableItem,
            this.tablePropertiesItem,
            this.deleteTableElementsItem,
            this.deleteCellsFormItem,
            this.deleteColumnsItem,
            this.deleteRowsItem,
            this.deleteTableItem,
            this.insertRowAboveItem,
            this.insertRowBelowItem,
            this.insertColumnLeftItem,
            this.insertColumnRightItem,
            this.mergeCellsItem,
            this.splitCellsForm,
            this.splitTableItem,
            this.autoFitItem,
            this.autoFitContentsItem,
            this.autoFitWindowItem,
            this.fixedColumnWidthItem,
            this.topLeftAlignItem,
            this.middleLeftAlignItem,
            this.bottomLeftAlignItem,
            this.topCenterAlignItem,
            this.middleCenterAlignItem,
            this.bottomCenterAlignItem,
            this.topRightAlignItem,
            this.middleRightAlignItem,
            this.bottomRightAlignItem,
            this.tableOptionsItem});
            this.richEditBarController.Control = this.RichEditor;
            // 
            // clientPanel
            // 
            this.clientPanel.Dock = DockStyle.Top;
            this.clientPanel.Height = 96;
            this.clientCodeLabel.Location = new System.Drawing.Point(8, 6);
            this.clientPanel.Controls.Add(this.clientCodeLabel);
            this.clientNameLabel.Location = new System.Drawing.Point(8, 28);
            this.clientPanel.Controls.Add(this.clientNameLabel);
            this.clientNameLabel2.Location = new System.Drawing.Point(8, 50);
            this.clientPanel.Controls.Add(this.clientNameLabel2);
            this.clientAddressLabel.Location = new System.Drawing.Point(8, 72);
            this.clientPanel.Controls.Add(this.clientAddressLabel);
            // 
            // patientPanel
            // 
            this.patientPanel.Dock = DockStyle.Top;
            this.patientPanel.Height = 74;
            this.patientCodeLabel.Location = new System.Drawing.Point(8, 6);
            this.patientPanel.Controls.Add(this.patientCodeLabel);
            this.birthDateLabel.Location = new System.Drawing.Point(8, 28);
            this.patientPanel.Controls.Add(this.birthDateLabel);
            this.caseIdLabel.Location = new System.Drawing.Point(8, 50);
            this.patientPanel.Controls.Add(this.caseIdLabel);
            // 
            // orderPanel
            // 
            this.orderPanel.Dock = DockStyle.Top;
            this.orderPanel.Height = 74;
            this.orderCodeLabel.Location = new System.Drawing.Point(8, 6);
            this.orderPanel.Controls.Add(this.orderCodeLabel);
            this.orderCollectionDateLabel.Location = new System.Drawing.Point(8, 28);
            this.orderPanel.Controls.Add(this.orderCollectionDateLabel);
            this.testResultsLabel.Location = new System.Drawing.Point(8, 50);
            this.orderPanel.Controls.Add(this.testResultsLabel);
            // 
            // RichEditor
            // 
            this.RichEditor.Dock = DockStyle.Fill;
            this.spellChecker.ParentContainer = this.RichEditor;
            // 
            // PathologyReportForm
            // 
            this.ClientSize = new System.Drawing.Size(1100, 760);
            this.Controls.Add(this.RichEditor);
            this.Controls.Add(this.orderPanel);
            this.Controls.Add(this.patientPanel);
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.ribbonControl);
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
