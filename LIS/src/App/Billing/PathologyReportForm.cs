/*
 * Declares the state of a ScannerForm subclass that pairs a DevExpress RichEditControl editor with
 * a ribbon of formatting, layout, table and reference commands, label and panel controls, and a
 * spell checker. This declaration holds only constants and fields, none with an initializer, so
 * each starts at its type's default: null for references and false for the two flags. Two of the
 * fields are readonly lists and can only be assigned during construction. RichEditor is the one
 * public field, so other classes can reach the editor control directly, while every other control
 * is private.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Design;
using DevExpress.XtraRichEdit.Forms.Design;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraSpellChecker;
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Billing
{
    internal partial class PathologyReportForm : ScannerForm
    {
        #region Constants
        /// <summary>
        /// Display captions for client, patient and order values and for test results. Being
        /// private const strings, they are visible only inside this class and are substituted at
        /// compile time wherever they are read.
        /// </summary>
        private const string ClientCodeCaption = "Client Code";
        private const string ClientNameCaption = "Client Name";
        private const string ClientAddressCaption = "Client Address";
        private const string PatientCodeCaption = "Patient Code";
        private const string PatientNameCaption = "Patient Name";
        private const string PatientBirthDateCaption = "Patient Birth Date";
        private const string OrderCodeCaption = "Order Code";
        private const string OrderCollectionDateCaption = "Order Collection Date";
        private const string OrderDateCaption = "Order Date";
        private const string TestResultsCaption = "Test Results";
        #endregion

        #region Members
        /// <summary>
        /// readonly fixes only the reference, not the contents: entries can still be added or
        /// removed, but the field cannot point at another list once construction ends. With no
        /// initializer it stays null unless a constructor assigns it.
        /// </summary>
        private readonly List<string> clientFieldNames;
        /// <summary>
        /// Same rule as the list above: the contents may change after construction, the reference
        /// may not, and it is null unless a constructor sets it.
        /// </summary>
        private readonly List<string> collectedNotes;
        /// <summary>
        /// Holds an OrderReport and is null until something assigns it, so any reader must allow
        /// for null.
        /// </summary>
        private OrderReport currentPatient;
        /// <summary>
        /// Like every bool field without an initializer, this flag starts false.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Starts false, so it reads as not set until code sets it to true.
        /// </summary>
        private bool closeApproved;
        /// <summary>
        /// A string field with no initializer is null, not an empty string, so a check for "no path
        /// yet" has to test for null.
        /// </summary>
        private string currentFilePath;
        #endregion

        #region Controls
        /// <summary>
        /// A System.ComponentModel container; disposing it disposes every component that was added
        /// to it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Three DevExpress panel controls, separate from the ribbon and the editor.
        /// </summary>
        private PanelControl clientPanel;
        private PanelControl patientPanel;
        private PanelControl orderPanel;
        /// <summary>
        /// The ribbon that hosts the pages, groups and items declared below.
        /// </summary>
        private RibbonControl ribbonControl;
        /// <summary>
        /// DevExpress rich-edit command items; each one runs its editing command against the
        /// RichEditControl it is bound to and enables or disables itself according to the editor's
        /// state.
        /// </summary>
        private PasteItem pasteItem;
        private CutItem cutItem;
        private CopyItem copyItem;
        private PasteSpecialItem pasteSpecialItem;
        /// <summary>
        /// A BarButtonGroup shows several bar items as one compact unit inside a ribbon page group.
        /// </summary>
        private BarButtonGroup clipboardGroup;
        /// <summary>
        /// The font name and size items are bar edit items. DevExpress bar edit items draw their
        /// in-place editor from a repository item, and each of these two is declared next to one.
        /// </summary>
        private ChangeFontNameItem changeFontNameItem;
        private RepositoryItemFontEdit fontNameEdit;
        private ChangeFontSizeItem changeFontSizeItem;
        private RepositoryItemRichEditFontSizeEdit fontSizeEdit;
        private FontSizeIncreaseItem fontSizeIncreaseItem;
        private FontSizeDecreaseItem fontSizeDecreaseItem;
        private BarButtonGroup fontGroup;
        /// <summary>
        /// Character-format toggles; a toggle item shows as pressed when the current selection
        /// already carries that format.
        /// </summary>
        private ToggleFontBoldItem toggleBoldItem;
        private ToggleFontItalicItem toggleItalicItem;
        private ToggleFontUnderlineItem toggleUnderlineItem;
        private ToggleFontDoubleUnderlineItem toggleDoubleUnderlineItem;
        private ToggleFontStrikeoutItem toggleStrikeoutItem;
        private ToggleFontDoubleStrikeoutItem toggleDoubleStrikeoutItem;
        private ToggleFontSuperscriptItem toggleSuperscriptItem;
        private ToggleFontSubscriptItem toggleSubscriptItem;
        private BarButtonGroup fontColorGroup;
        private ChangeFontColorItem changeFontColorItem;
        private ChangeFontHighlightColorItem changeHighlightColorItem;
        /// <summary>
        /// A drop-down case item followed by the case commands declared after it.
        /// </summary>
        private ChangeTextCaseItem changeTextCaseItem;
        private MakeTextUpperCaseItem makeUpperCaseItem;
        private MakeTextLowerCaseItem makeLowerCaseItem;
        private CapitalizeEachWordCaseItem capitalizeWordsItem;
        private ToggleTextCaseItem toggleTextCaseItem;
        private ClearFormattingItem clearFormattingItem;
        private BarButtonGroup listGroup;
        private ToggleBulletedListItem toggleBulletedListItem;
        private ToggleNumberingListItem toggleNumberingListItem;
        private ToggleMultiLevelListItem toggleMultiLevelListItem;
        /// <summary>
        /// Right-to-left counterparts of the list and indent commands, for paragraphs laid out
        /// right to left.
        /// </summary>
        private RtlToggleBulletedListItem rtlToggleBulletedListItem;
        private RtlToggleNumberingListItem rtlToggleNumberingListItem;
        private RtlToggleMultiLevelListItem rtlToggleMultiLevelListItem;
        private BarButtonGroup indentGroup;
        private DecreaseIndentItem decreaseIndentItem;
        private IncreaseIndentItem increaseIndentItem;
        private RtlDecreaseIndentItem rtlDecreaseIndentItem;
        private RtlIncreaseIndentItem rtlIncreaseIndentItem;
        private ToggleParagraphLeftToRightItem toggleLeftToRightItem;
        private ToggleParagraphRightToLeftItem toggleRightToLeftItem;
        private ToggleShowWhitespaceItem toggleShowWhitespaceItem;
        private BarButtonGroup alignmentGroup;
        private ToggleParagraphAlignmentLeftItem alignLeftItem;
        private ToggleParagraphAlignmentCenterItem alignCenterItem;
        private ToggleParagraphAlignmentRightItem alignRightItem;
        private ToggleParagraphAlignmentJustifyItem alignJustifyItem;
        /// <summary>
        /// A group item for Arabic justification followed by the individual justification and
        /// distribution alignments.
        /// </summary>
        private ToggleParagraphAlignmentArabicJustifyGroupItem arabicJustifyGroupItem;
        private ToggleParagraphAlignmentArabicJustifyItem arabicJustifyItem;
        private ToggleParagraphAlignmentJustifyLowItem alignJustifyLowItem;
        private ToggleParagraphAlignmentJustifyMediumItem alignJustifyMediumItem;
        private ToggleParagraphAlignmentJustifyHighItem alignJustifyHighItem;
        private ToggleParagraphAlignmentDistributeItem alignDistributeItem;
        private ToggleParagraphAlignmentThaiDistributeItem alignThaiDistributeItem;
        private BarButtonGroup spacingGroup;
        /// <summary>
        /// A drop-down line-spacing item, preset spacings, a dialog item, and items that add or
        /// remove space before and after a paragraph.
        /// </summary>
        private ChangeParagraphLineSpacingItem lineSpacingItem;
        private SetSingleParagraphSpacingItem singleSpacingItem;
        private SetSesquialteralParagraphSpacingItem sesquialteralSpacingItem;
        private SetDoubleParagraphSpacingItem doubleSpacingItem;
        private ShowLineSpacingFormItem showLineSpacingFormItem;
        private AddSpacingBeforeParagraphItem addSpacingBeforeItem;
        private RemoveSpacingBeforeParagraphItem removeSpacingBeforeItem;
        private AddSpacingAfterParagraphItem addSpacingAfterItem;
        private RemoveSpacingAfterParagraphItem removeSpacingAfterItem;
        private ChangeParagraphBackColorItem paragraphBackColorItem;
        private GalleryChangeStyleItem galleryChangeStyleItem;
        private FindItem findItem;
        private ReplaceItem replaceItem;
        /// <summary>
        /// InsertPageBreakItem2 and the InsertPageBreakItem further down are distinct types, each
        /// held in its own field.
        /// </summary>
        private InsertPageBreakItem2 insertPageBreakGalleryItem;
        private InsertTableItem insertTableItem;
        private InsertFloatingPictureItem insertPictureItem;
        private InsertBookmarkItem insertBookmarkItem;
        private InsertHyperlinkItem insertHyperlinkItem;
        private EditPageHeaderItem editPageHeaderItem;
        private EditPageFooterItem editPageFooterItem;
        private InsertPageNumberItem insertPageNumberItem;
        private InsertPageCountItem insertPageCountItem;
        private InsertTextBoxItem insertTextBoxItem;
        private InsertSymbolItem insertSymbolItem;
        private InsertTableOfContentsItem insertTocItem;
        private UpdateTableOfContentsItem updateTocItem;
        private AddParagraphsToTableOfContentItem addParagraphsToTocItem;
        /// <summary>
        /// Ten fields of the same type. Because the type is shared, only the way each instance is
        /// set up can tell one heading level from another.
        /// </summary>
        private SetParagraphHeadingLevelItem headingLevel1Item;
        private SetParagraphHeadingLevelItem headingLevel2Item;
        private SetParagraphHeadingLevelItem headingLevel3Item;
        private SetParagraphHeadingLevelItem headingLevel4Item;
        private SetParagraphHeadingLevelItem headingLevel5Item;
        private SetParagraphHeadingLevelItem headingLevel6Item;
        private SetParagraphHeadingLevelItem headingLevel7Item;
        private SetParagraphHeadingLevelItem headingLevel8Item;
        private SetParagraphHeadingLevelItem headingLevel9Item;
        private SetParagraphHeadingLevelItem headingLevel10Item;
        /// <summary>
        /// Caption insertion and table-of-figures items. Several of these types have plural names,
        /// yet each field still holds a single instance.
        /// </summary>
        private InsertCaptionPlaceholderItem insertCaptionItem;
        private InsertFiguresCaptionItems insertFiguresCaptionItems;
        private InsertTablesCaptionItems insertTablesCaptionItems;
        private InsertEquationsCaptionItems insertEquationsCaptionItems;
        private InsertTableOfFiguresPlaceholderItem insertFiguresPlaceholderItem;
        private InsertTableOfFiguresItems insertTableOfFiguresItems;
        private InsertTableOfTablesItems insertTableOfTablesItems;
        private InsertTableOfEquationsItems insertTableOfEquationsItems;
        private UpdateTableOfFiguresItem updateTableOfFiguresItem;
        /// <summary>
        /// Document view switches, ruler toggles and zoom commands, one field per command.
        /// </summary>
        private SwitchToSimpleViewItem simpleViewItem;
        private SwitchToDraftViewItem draftViewItem;
        private SwitchToPrintLayoutViewItem printLayoutViewItem;
        private ToggleShowHorizontalRulerItem horizontalRulerItem;
        private ToggleShowVerticalRulerItem verticalRulerItem;
        private ZoomOutItem zoomOutItem;
        private ZoomInItem zoomInItem;
        /// <summary>
        /// Page setup commands: margins, orientation, paper kind and columns. Most come as a
        /// drop-down item, its preset choices and a dialog item.
        /// </summary>
        private ChangeSectionPageMarginsItem pageMarginsItem;
        private SetNormalSectionPageMarginsItem normalMarginsItem;
        private SetNarrowSectionPageMarginsItem narrowMarginsItem;
        private SetModerateSectionPageMarginsItem moderateMarginsItem;
        private SetWideSectionPageMarginsItem wideMarginsItem;
        private ShowPageMarginsSetupFormItem showPageMarginsFormItem;
        private ChangeSectionPageOrientationItem pageOrientationItem;
        private SetPortraitPageOrientationItem portraitItem;
        private SetLandscapePageOrientationItem landscapeItem;
        private ChangeSectionPaperKindItem paperKindItem;
        private ChangeSectionColumnsItem columnsItem;
        private SetSectionOneColumnItem oneColumnItem;
        private SetSectionTwoColumnsItem twoColumnsItem;
        private SetSectionThreeColumnsItem threeColumnsItem;
        private ShowColumnsSetupFormItem showColumnsFormItem;
        /// <summary>
        /// Break commands, ranging from page and column breaks to the four kinds of section break.
        /// </summary>
        private InsertBreakItem insertBreakItem;
        private InsertPageBreakItem pageBreakItem;
        private InsertColumnBreakItem columnBreakItem;
        private InsertSectionBreakNextPageItem sectionBreakNextPageItem;
        private InsertSectionBreakContinuousItem sectionBreakContinuousItem;
        private InsertSectionBreakEvenPageItem sectionBreakEvenPageItem;
        private InsertSectionBreakOddPageItem sectionBreakOddPageItem;
        /// <summary>
        /// Line numbering and hyphenation follow the same pattern: a drop-down item, preset choices
        /// and a form item.
        /// </summary>
        private ChangeSectionLineNumberingItem lineNumberingItem;
        private SetSectionLineNumberingNoneItem lineNumberingNoneItem;
        private SetSectionLineNumberingContinuousItem lineNumberingContinuousItem;
        private SetSectionLineNumberingRestartNewPageItem lineNumberingRestartPageItem;
        private SetSectionLineNumberingRestartNewSectionItem lineNumberingRestartSectionItem;
        private ToggleParagraphSuppressLineNumbersItem suppressLineNumbersItem;
        private ShowLineNumberingFormItem showLineNumberingFormItem;
        private ChangeHyphenationOptionsItem hyphenationOptionsItem;
        private SetHyphenateDocumentNoneItem hyphenateNoneItem;
        private SetHyphenateDocumentAutomaticItem hyphenateAutomaticItem;
        private ShowHyphenationOptionsFormItem showHyphenationFormItem;
        private ChangePageColorItem pageColorItem;
        /// <summary>
        /// Table style option toggles followed by the table style gallery.
        /// </summary>
        private ToggleFirstRowItem firstRowItem;
        private ToggleLastRowItem lastRowItem;
        private ToggleBandedRowsItem bandedRowsItem;
        private ToggleFirstColumnItem firstColumnItem;
        private ToggleLastColumnItem lastColumnItem;
        private ToggleBandedColumnsItem bandedColumnsItem;
        private GalleryChangeTableStyleItem tableStyleGalleryItem;
        private ChangeTableBorderLineStyleItem borderLineStyleItem;
        /// <summary>
        /// Repository items that supply the in-place editors for the border line style and border
        /// weight edit items.
        /// </summary>
        private RepositoryItemBorderLineStyle borderLineStyleEdit;
        private ChangeTableBorderLineWeightItem borderLineWeightItem;
        private RepositoryItemBorderLineWeight borderLineWeightEdit;
        private ChangeTableBorderColorItem borderColorItem;
        /// <summary>
        /// Border toggles for selected table cells, plus items for grid lines, cell shading,
        /// selection and table properties.
        /// </summary>
        private ChangeTableBordersItem tableBordersItem;
        private ToggleTableCellsBottomBorderItem bottomBorderItem;
        private ToggleTableCellsTopBorderItem topBorderItem;
        private ToggleTableCellsLeftBorderItem leftBorderItem;
        private ToggleTableCellsRightBorderItem rightBorderItem;
        private ResetTableCellsAllBordersItem resetAllBordersItem;
        private ToggleTableCellsAllBordersItem allBordersItem;
        private ToggleTableCellsOutsideBorderItem outsideBorderItem;
        private ToggleTableCellsInsideBorderItem insideBorderItem;
        private ToggleTableCellsInsideHorizontalBorderItem insideHorizontalBorderItem;
        private ToggleTableCellsInsideVerticalBorderItem insideVerticalBorderItem;
        private ToggleShowTableGridLinesItem showGridLinesItem;
        private ChangeTableCellsShadingItem cellShadingItem;
        private SelectTableElementsItem selectTableElementsItem;
        private SelectTableCellItem selectCellItem;
        private SelectTableColumnItem selectColumnItem;
        private SelectTableRowItem selectRowItem;
        private SelectTableItem selectTableItem;
        private ShowTablePropertiesFormItem tablePropertiesItem;
        /// <summary>
        /// Table structure commands for deleting, inserting, merging and splitting.
        /// ShowSplitTableCellsForm is the one type here without an Item suffix.
        /// </summary>
        private DeleteTableElementsItem deleteTableElementsItem;
        private ShowDeleteTableCellsFormItem deleteCellsFormItem;
        private DeleteTableColumnsItem deleteColumnsItem;
        private DeleteTableRowsItem deleteRowsItem;
        private DeleteTableItem deleteTableItem;
        private InsertTableRowAboveItem insertRowAboveItem;
        private InsertTableRowBelowItem insertRowBelowItem;
        private InsertTableColumnToLeftItem insertColumnLeftItem;
        private InsertTableColumnToRightItem insertColumnRightItem;
        private MergeTableCellsItem mergeCellsItem;
        private ShowSplitTableCellsForm splitCellsForm;
        private SplitTableItem splitTableItem;
        /// <summary>
        /// Auto-fit modes and the nine cell alignment positions, in a top, middle and bottom by
        /// left, center and right grid.
        /// </summary>
        private ToggleTableAutoFitItem autoFitItem;
        private ToggleTableAutoFitContentsItem autoFitContentsItem;
        private ToggleTableAutoFitWindowItem autoFitWindowItem;
        private ToggleTableFixedColumnWidthItem fixedColumnWidthItem;
        private ToggleTableCellsTopLeftAlignmentItem topLeftAlignItem;
        private ToggleTableCellsMiddleLeftAlignmentItem middleLeftAlignItem;
        private ToggleTableCellsBottomLeftAlignmentItem bottomLeftAlignItem;
        private ToggleTableCellsTopCenterAlignmentItem topCenterAlignItem;
        private ToggleTableCellsMiddleCenterAlignmentItem middleCenterAlignItem;
        private ToggleTableCellsBottomCenterAlignmentItem bottomCenterAlignItem;
        private ToggleTableCellsTopRightAlignmentItem topRightAlignItem;
        private ToggleTableCellsMiddleRightAlignmentItem middleRightAlignItem;
        private ToggleTableCellsBottomRightAlignmentItem bottomRightAlignItem;
        private ShowTableOptionsFormItem tableOptionsItem;
        /// <summary>
        /// The contextual table tools category, holding the table design and layout pages and their
        /// groups.
        /// </summary>
        private TableToolsRibbonPageCategory tableToolsCategory;
        private TableDesignRibbonPage tableDesignPage;
        private TableStyleOptionsRibbonPageGroup tableStyleOptionsGroup;
        private TableStylesRibbonPageGroup tableStylesGroup;
        private TableDrawBordersRibbonPageGroup tableDrawBordersGroup;
        private TableLayoutRibbonPage tableLayoutPage;
        private TableTableRibbonPageGroup tableTableGroup;
        private TableRowsAndColumnsRibbonPageGroup tableRowsColumnsGroup;
        private TableMergeRibbonPageGroup tableMergeGroup;
        private TableCellSizeRibbonPageGroup tableCellSizeGroup;
        private TableAlignmentRibbonPageGroup tableAlignmentGroup;
        /// <summary>
        /// Predefined DevExpress rich-edit ribbon pages and page groups, each holding related
        /// command items.
        /// </summary>
        private HomeRibbonPage homePage;
        private ClipboardRibbonPageGroup clipboardPageGroup;
        private FontRibbonPageGroup fontPageGroup;
        private ParagraphRibbonPageGroup paragraphPageGroup;
        private StylesRibbonPageGroup stylesPageGroup;
        private EditingRibbonPageGroup editingPageGroup;
        private InsertRibbonPage insertPage;
        private PagesRibbonPageGroup pagesPageGroup;
        private TablesRibbonPageGroup tablesPageGroup;
        private IllustrationsRibbonPageGroup illustrationsPageGroup;
        private LinksRibbonPageGroup linksPageGroup;
        private TextRibbonPageGroup textPageGroup;
        private SymbolsRibbonPageGroup symbolsPageGroup;
        private ReferencesRibbonPage referencesPage;
        private TableOfContentsRibbonPageGroup tocPageGroup;
        private CaptionsRibbonPageGroup captionsPageGroup;
        private ViewRibbonPage viewPage;
        private DocumentViewsRibbonPageGroup documentViewsGroup;
        private ShowRibbonPageGroup showPageGroup;
        private ZoomRibbonPageGroup zoomPageGroup;
        private PageLayoutRibbonPage pageLayoutPage;
        private PageSetupRibbonPageGroup pageSetupGroup;
        private PageBackgroundRibbonPageGroup pageBackgroundGroup;
        /// <summary>
        /// Connects rich-edit bar items to a RichEditControl, so that each item both executes its
        /// command on that editor and reflects its state.
        /// </summary>
        private RichEditBarController richEditBarController;
        /// <summary>
        /// Generic bar items, as opposed to rich-edit command items: BarListItem and BarButtonItem
        /// carry no built-in editing command of their own.
        /// </summary>
        private BarListItem navigationListItem;
        private BarListItem exportListItem;
        private BarListItem printListItem;
        /// <summary>
        /// A bar edit item whose repository text editor is declared just after it.
        /// </summary>
        private BarEditItem searchEditItem;
        private RepositoryItemTextEdit textEdit;
        private BarButtonItem actionButtonItem;
        /// <summary>
        /// Plain RibbonPageGroup fields, which are not among the predefined rich-edit group types
        /// used above.
        /// </summary>
        private RibbonPageGroup documentPageGroup;
        private RibbonPageGroup reviewPageGroup;
        private RibbonPageGroup mailingPageGroup;
        private RibbonPageGroup headerFooterPageGroup;
        private BarButtonItem printButtonItem;
        private BarButtonItem saveButtonItem;
        /// <summary>
        /// A bar edit item with a combo box repository item as its editor.
        /// </summary>
        private BarEditItem styleEditItem;
        private RepositoryItemComboBox styleComboBox;
        private BarButtonItem exportButtonItem;
        private BarButtonItem importButtonItem;
        private BarButtonItem closeButtonItem;
        private RibbonPageGroup mergeFieldsPageGroup;
        /// <summary>
        /// The document editor. As the only public field, it can be read and replaced from outside
        /// the class.
        /// </summary>
        public RichEditControl RichEditor;
        private BarButtonItem printPreviewButtonItem;
        /// <summary>
        /// Label controls. Two share the clientName prefix, with the second marked by a trailing 2.
        /// </summary>
        private LabelControl clientCodeLabel;
        /// <summary>
        /// A lookup repository item, used to give a bar edit item or grid cell a drop-down list of
        /// values.
        /// </summary>
        private RepositoryItemLookUpEdit patientLookUpEdit;
        private LabelControl clientNameLabel2;
        private LabelControl clientAddressLabel;
        private LabelControl patientCodeLabel;
        private LabelControl caseIdLabel;
        private LabelControl birthDateLabel;
        private LabelControl orderCodeLabel;
        private LabelControl orderCollectionDateLabel;
        private LabelControl clientNameLabel;
        private LabelControl testResultsLabel;
        /// <summary>
        /// The DevExpress spell checker together with a ribbon group and a generic button. The
        /// checker examines text only in the controls it is attached to.
        /// </summary>
        private SpellChecker spellChecker;
        private RibbonPageGroup spellingPageGroup;
        private BarButtonItem spellingButtonItem;
        #endregion
    }
}
