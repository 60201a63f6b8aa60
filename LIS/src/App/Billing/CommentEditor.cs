/*
 * A user control wraps a rich text editor with formatting, table and symbol toolbars and a spell
 * checker. The constructor builds the controls, hooks the editor's popup-menu and
 * unhandled-exception events, sets up spell checking from stored settings, and re-raises the
 * editor's content-changed and key-down events as the control's own, with the control as sender.
 * Callers read or replace the content as plain text through DocumentText or as HTML through
 * HtmlContent. Toolbars are shown or hidden all at once, and spell checking uses dictionaries from
 * the application folder plus a per-user dictionary under local application data.
 */
namespace App.Billing
{
	internal partial class CommentEditor : System.Windows.Forms.UserControl
	{
		private MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork = null;

		private MIVITIX.Core.Domain.Data.IRepository<MIVITIX.Core.Domain.Data.Entities.Common.Comments.Comment> commentRepository;

		/// <summary>
		/// Holds the handlers added through the ContentChanged event; the constructor's forwarding
		/// lambda invokes them.
		/// </summary>
		private CommentEditor.ContentChangedEventHandler contentChanged;

		/// <summary>
		/// Holds the handlers added through EditorKeyDown; invoked from the forwarding lambda on
		/// richEditControl.KeyDown.
		/// </summary>
		private CommentEditor.KeyDownEventHandler keyDown;

		private bool isInitialized = false;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Owns every toolbar; ToolbarsVisible and HideAllBars walk its Bars collection, so a bar
		/// added here is covered by both.
		/// </summary>
		private DevExpress.XtraBars.BarManager barManager;

		private DevExpress.XtraRichEdit.UI.PasteItem pasteItem;

		private DevExpress.XtraRichEdit.UI.CutItem cutItem;

		private DevExpress.XtraRichEdit.UI.CopyItem copyItem;

		private DevExpress.XtraRichEdit.UI.PasteSpecialItem pasteSpecialItem;

		private DevExpress.XtraRichEdit.UI.FontBar fontBar;

		private DevExpress.XtraRichEdit.UI.ChangeFontNameItem changeFontNameItem;

		private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit fontEditRepository;

		private DevExpress.XtraRichEdit.UI.ChangeFontSizeItem changeFontSizeItem;

		private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit fontSizeEditRepository;

		private DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem fontSizeIncreaseItem;

		private DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem fontSizeDecreaseItem;

		private DevExpress.XtraRichEdit.UI.ToggleFontBoldItem toggleFontBoldItem;

		private DevExpress.XtraRichEdit.UI.ToggleFontItalicItem toggleFontItalicItem;

		private DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem toggleFontUnderlineItem;

		private DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem toggleFontStrikeoutItem;

		private DevExpress.XtraRichEdit.UI.ChangeFontColorItem changeFontColorItem;

		private DevExpress.XtraRichEdit.UI.ShowFontFormItem showFontFormItem;

		private DevExpress.XtraRichEdit.UI.ParagraphBar paragraphBar;

		private DevExpress.XtraRichEdit.UI.ToggleBulletedListItem toggleBulletedListItem;

		private DevExpress.XtraRichEdit.UI.ToggleNumberingListItem toggleNumberingListItem;

		private DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem toggleMultiLevelListItem;

		private DevExpress.XtraRichEdit.UI.DecreaseIndentItem decreaseIndentItem;

		private DevExpress.XtraRichEdit.UI.IncreaseIndentItem increaseIndentItem;

		private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem toggleAlignLeftItem;

		private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem toggleAlignCenterItem;

		private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem toggleAlignRightItem;

		private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem toggleAlignJustifyItem;

		private DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem toggleShowWhitespaceItem;

		private DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem changeLineSpacingItem;

		private DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem setSingleSpacingItem;

		private DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem setSesquialteralSpacingItem;

		private DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem setDoubleSpacingItem;

		private DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem showLineSpacingFormItem;

		private DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem addSpacingBeforeItem;

		private DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem removeSpacingBeforeItem;

		private DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem addSpacingAfterItem;

		private DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem removeSpacingAfterItem;

		private DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem changeParagraphBackColorItem;

		private DevExpress.XtraRichEdit.UI.ShowParagraphFormItem showParagraphFormItem;

		private DevExpress.XtraRichEdit.UI.ChangeStyleItem changeStyleItem;

		private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit styleEditRepository;

		private DevExpress.XtraRichEdit.UI.ShowEditStyleFormItem showEditStyleFormItem;

		private DevExpress.XtraRichEdit.UI.FindItem findItem;

		private DevExpress.XtraRichEdit.UI.ReplaceItem replaceItem;

		private DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem switchToSimpleViewItem;

		private DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem switchToDraftViewItem;

		private DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem switchToPrintLayoutViewItem;

		private DevExpress.XtraRichEdit.UI.ToggleShowHorizontalRulerItem toggleHorizontalRulerItem;

		private DevExpress.XtraRichEdit.UI.ToggleShowVerticalRulerItem toggleVerticalRulerItem;

		private DevExpress.XtraRichEdit.UI.ZoomOutItem zoomOutItem;

		private DevExpress.XtraRichEdit.UI.ZoomInItem zoomInItem;

		private DevExpress.XtraRichEdit.UI.UndoItem undoItem;

		private DevExpress.XtraRichEdit.UI.RedoItem redoItem;

		private DevExpress.XtraRichEdit.UI.FileNewItem fileNewItem;

		private DevExpress.XtraRichEdit.UI.FileOpenItem fileOpenItem;

		private DevExpress.XtraRichEdit.UI.FileSaveItem fileSaveItem;

		private DevExpress.XtraRichEdit.UI.FileSaveAsItem fileSaveAsItem;

		private DevExpress.XtraRichEdit.UI.QuickPrintItem quickPrintItem;

		private DevExpress.XtraRichEdit.UI.PrintItem printItem;

		private DevExpress.XtraRichEdit.UI.PrintPreviewItem printPreviewItem;

		private DevExpress.XtraRichEdit.UI.ShowDocumentPropertiesFormItem showDocumentPropertiesFormItem;

		private DevExpress.XtraBars.BarDockControl topDockControl;

		private DevExpress.XtraBars.BarDockControl bottomDockControl;

		private DevExpress.XtraBars.BarDockControl leftDockControl;

		private DevExpress.XtraBars.BarDockControl rightDockControl;

		/// <summary>
		/// Links the toolbar items to the rich edit control so their commands act on its document.
		/// </summary>
		private DevExpress.XtraRichEdit.UI.RichEditBarController barController;

		private DevExpress.XtraRichEdit.UI.ToggleFirstRowItem toggleFirstRowItem;

		private DevExpress.XtraRichEdit.UI.ToggleLastRowItem toggleLastRowItem;

		private DevExpress.XtraRichEdit.UI.ToggleBandedRowsItem toggleBandedRowsItem;

		private DevExpress.XtraRichEdit.UI.ToggleFirstColumnItem toggleFirstColumnItem;

		private DevExpress.XtraRichEdit.UI.ToggleLastColumnItem toggleLastColumnItem;

		private DevExpress.XtraRichEdit.UI.ToggleBandedColumnsItem toggleBandedColumnsItem;

		private DevExpress.XtraRichEdit.UI.GalleryChangeTableStyleItem galleryTableStyleItem;

		private DevExpress.XtraRichEdit.UI.ChangeTableBorderLineStyleItem changeTableBorderLineStyleItem;

		private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineStyle borderLineStyleRepository;

		private DevExpress.XtraRichEdit.UI.ChangeTableBorderLineWeightItem changeTableBorderLineWeightItem;

		private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineWeight borderLineWeightRepository;

		private DevExpress.XtraRichEdit.UI.ChangeTableBorderColorItem changeTableBorderColorItem;

		private DevExpress.XtraRichEdit.UI.ChangeTableBordersItem changeTableBordersItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomBorderItem toggleCellsBottomBorderItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopBorderItem toggleCellsTopBorderItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsLeftBorderItem toggleCellsLeftBorderItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsRightBorderItem toggleCellsRightBorderItem;

		private DevExpress.XtraRichEdit.UI.ResetTableCellsAllBordersItem resetCellsAllBordersItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsAllBordersItem toggleCellsAllBordersItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsOutsideBorderItem toggleCellsOutsideBorderItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideBorderItem toggleCellsInsideBorderItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideHorizontalBorderItem toggleCellsInsideHorizontalBorderItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideVerticalBorderItem toggleCellsInsideVerticalBorderItem;

		private DevExpress.XtraRichEdit.UI.ToggleShowTableGridLinesItem toggleShowGridLinesItem;

		private DevExpress.XtraRichEdit.UI.ChangeTableCellsShadingItem changeCellsShadingItem;

		private DevExpress.XtraRichEdit.UI.ShowBorderShadingFormItem showBorderShadingFormItem;

		private DevExpress.XtraRichEdit.UI.SelectTableElementsItem selectTableElementsItem;

		private DevExpress.XtraRichEdit.UI.SelectTableCellItem selectTableCellItem;

		private DevExpress.XtraRichEdit.UI.SelectTableColumnItem selectTableColumnItem;

		private DevExpress.XtraRichEdit.UI.SelectTableRowItem selectTableRowItem;

		private DevExpress.XtraRichEdit.UI.SelectTableItem selectTableItem;

		private DevExpress.XtraRichEdit.UI.ShowTablePropertiesFormItem showTablePropertiesFormItem;

		private DevExpress.XtraRichEdit.UI.DeleteTableElementsItem deleteTableElementsItem;

		private DevExpress.XtraRichEdit.UI.ShowDeleteTableCellsFormItem showDeleteTableCellsFormItem;

		private DevExpress.XtraRichEdit.UI.DeleteTableColumnsItem deleteTableColumnsItem;

		private DevExpress.XtraRichEdit.UI.DeleteTableRowsItem deleteTableRowsItem;

		private DevExpress.XtraRichEdit.UI.DeleteTableItem deleteTableItem;

		private DevExpress.XtraRichEdit.UI.InsertTableRowAboveItem insertTableRowAboveItem;

		private DevExpress.XtraRichEdit.UI.InsertTableRowBelowItem insertTableRowBelowItem;

		private DevExpress.XtraRichEdit.UI.InsertTableColumnToLeftItem insertTableColumnToLeftItem;

		private DevExpress.XtraRichEdit.UI.InsertTableColumnToRightItem insertTableColumnToRightItem;

		private DevExpress.XtraRichEdit.UI.ShowInsertTableCellsFormItem showInsertTableCellsFormItem;

		private DevExpress.XtraRichEdit.UI.MergeTableCellsItem mergeTableCellsItem;

		private DevExpress.XtraRichEdit.UI.ShowSplitTableCellsForm showSplitTableCellsForm;

		private DevExpress.XtraRichEdit.UI.SplitTableItem splitTableItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitItem toggleTableAutoFitItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitContentsItem toggleTableAutoFitContentsItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitWindowItem toggleTableAutoFitWindowItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableFixedColumnWidthItem toggleTableFixedColumnWidthItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopLeftAlignmentItem toggleCellsTopLeftAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleLeftAlignmentItem toggleCellsMiddleLeftAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomLeftAlignmentItem toggleCellsBottomLeftAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopCenterAlignmentItem toggleCellsTopCenterAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleCenterAlignmentItem toggleCellsMiddleCenterAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomCenterAlignmentItem toggleCellsBottomCenterAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopRightAlignmentItem toggleCellsTopRightAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleRightAlignmentItem toggleCellsMiddleRightAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomRightAlignmentItem toggleCellsBottomRightAlignmentItem;

		private DevExpress.XtraRichEdit.UI.ShowTableOptionsFormItem showTableOptionsFormItem;

		/// <summary>
		/// Internal rather than private, so other code in the same assembly can reach the editor
		/// directly and bypass the wrapper's properties.
		/// </summary>
		internal DevExpress.XtraRichEdit.RichEditControl richEditControl;

		private DevExpress.XtraRichEdit.UI.TablesBar tablesBar;

		private DevExpress.XtraRichEdit.UI.InsertTableItem insertTableItem;

		private DevExpress.XtraRichEdit.UI.InsertPictureItem insertPictureItem;

		private DevExpress.XtraRichEdit.UI.SymbolsBar symbolsBar;

		private DevExpress.XtraRichEdit.UI.InsertSymbolItem insertSymbolItem;

		private DevExpress.XtraRichEdit.UI.InsertPageBreakItem2 insertPageBreakItem;

		private DevExpress.XtraRichEdit.UI.InsertBookmarkItem insertBookmarkItem;

		private DevExpress.XtraRichEdit.UI.InsertHyperlinkItem insertHyperlinkItem;

		private DevExpress.XtraRichEdit.UI.EditPageHeaderItem editPageHeaderItem;

		private DevExpress.XtraRichEdit.UI.EditPageFooterItem editPageFooterItem;

		private DevExpress.XtraRichEdit.UI.InsertPageNumberItem insertPageNumberItem;

		private DevExpress.XtraRichEdit.UI.InsertPageCountItem insertPageCountItem;

		private DevExpress.XtraRichEdit.UI.TableCellSizeBar tableCellSizeBar;

		private DevExpress.XtraRichEdit.UI.TableAlignmentBar tableAlignmentBar;

		private DevExpress.XtraRichEdit.UI.TableRowsAndColumnsBar tableRowsAndColumnsBar;

		private DevExpress.XtraRichEdit.UI.TableTableBar tableTableBar;

		private DevExpress.XtraRichEdit.UI.TableStylesBar tableStylesBar;

		private DevExpress.XtraRichEdit.UI.TableDrawBordersBar tableDrawBordersBar;

		private DevExpress.XtraRichEdit.UI.TableStyleOptionsBar tableStyleOptionsBar;

		/// <summary>
		/// Configured only in InitializeSpellChecker; its dictionaries and mode are fixed when the
		/// control is built.
		/// </summary>
		private DevExpress.XtraSpellChecker.SpellChecker spellChecker;

		/// <summary>
		/// Backing value for ToolbarsVisible; only the ToolbarsVisible setter writes it, and it
		/// starts true.
		/// </summary>
		private bool barsVisible = true;

		private HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();

		public CommentEditor()
		{
			// Every later step uses richEditControl and spellChecker, so this call must come
			// first.
			InitializeComponent();
			// Runs each time the editor is about to show its context menu, letting
			// HideCommentPopupItems change the items before display.
			richEditControl.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler(HideCommentPopupItems);
			// The handler delegate lives in a static field and is created only when that field is
			// null, so the first editor builds it from SharedEvents.Instance and every later
			// editor attaches the same delegate instance.
			richEditControl.UnhandledException += (CommentEditor.SharedEvents.UnhandledExceptionHandler ?? (CommentEditor.SharedEvents.UnhandledExceptionHandler = new DevExpress.XtraRichEdit.RichEditUnhandledExceptionEventHandler(CommentEditor.SharedEvents.Instance.HandleUnhandledException)));
			// Done in the constructor, so the spell-check setting is read once per editor; a
			// changed setting only applies to editors created afterwards.
			InitializeSpellChecker();
			// The editor's ContentChanged and EditorKeyDown pass on the rich edit control's own.
			richEditControl.ContentChanged += (sender, e) => contentChanged?.Invoke(this, e);
			// Same pattern as the line above: key presses reach EditorKeyDown subscribers with
			// this control as sender.
			richEditControl.KeyDown += (sender, e) => keyDown?.Invoke(this, e);
		}

		/// <summary>
		/// Custom accessors store subscribers in the private contentChanged field, which the
		/// constructor's lambda reads at the moment content changes, so handlers added later still
		/// receive events.
		/// </summary>
		public event CommentEditor.ContentChangedEventHandler ContentChanged
		{
			add => contentChanged += value;
			remove => contentChanged -= value;
		}

		/// <summary>
		/// Exposed under a different name than the inherited KeyDown, so subscribing here gets the
		/// inner editor's key presses rather than the user control's own.
		/// </summary>
		public event CommentEditor.KeyDownEventHandler EditorKeyDown
		{
			add => keyDown += value;
			remove => keyDown -= value;
		}

		/// <summary>
		/// Shows or hides every bar of the bar manager (formatting and table bars alike).
		/// </summary>
		public bool ToolbarsVisible
		{
			get => barsVisible;
			set
			{
				// The flag is only written here; HideAllBars hides the bars without touching it,
				// so the getter can report true while every bar is hidden.
				barsVisible = value;
				// Applies the same value to each bar, so individual bars can't be left in a mixed
				// state by this setter.
				foreach (DevExpress.XtraBars.Bar item in barManager.Bars)
				{
					item.Visible = value;
				}
			}
		}

		/// <summary>
		/// A pass-through with no local state: reading and writing go straight to the bar manager.
		/// </summary>
		public bool QuickCustomizationAllowed
		{
			get => barManager.AllowQuickCustomization;
			set => barManager.AllowQuickCustomization = value;
		}

		private static readonly System.Text.RegularExpressions.Regex htmlTagPattern = new System.Text.RegularExpressions.Regex(ResourceStrings.GetString2(387157), System.Text.RegularExpressions.RegexOptions.Compiled);

		private void InitializeSpellChecker()
		{
			// The same culture is given to all three dictionaries below so their words are matched
			// under one language.
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.GetCultureInfo(ResourceStrings.GetString2(222016));

			string baseDirectory = System.AppDomain.CurrentDomain.BaseDirectory;

			// Clearing first means only the three dictionaries added below take part in checking.
			spellChecker.Dictionaries.Clear();

			// The main word list is built from two files in the application's base directory.
			DevExpress.XtraSpellChecker.SpellCheckerISpellDictionary ispellDictionary = new DevExpress.XtraSpellChecker.SpellCheckerISpellDictionary(System.IO.Path.Combine(baseDirectory, ResourceStrings.GetString2(222027)), System.IO.Path.Combine(baseDirectory, ResourceStrings.GetString2(222110)), culture);

			spellChecker.Dictionaries.Add(ispellDictionary);

			// A second dictionary from the application folder, shared by everyone who runs the
			// program from that folder.
			DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary sharedCustomDictionary = new DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary(System.IO.Path.Combine(baseDirectory, ResourceStrings.GetString2(222191)), culture);

			spellChecker.Dictionaries.Add(sharedCustomDictionary);

			// The per-user dictionary goes last; GetCustomDictionaryPath makes sure its folder and
			// file exist before it is opened.
			DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary userCustomDictionary = new DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary(GetCustomDictionaryPath(), culture);

			spellChecker.Dictionaries.Add(userCustomDictionary);

			// With ParentContainer set to this control and the option on the next line,
			// check-as-you-type covers the controls inside this user control.
			spellChecker.ParentContainer = this;

			spellChecker.CheckAsYouTypeOptions.CheckControlsInParentContainer = true;

			// When no stored setting exists, a freshly constructed TextEditorSetting supplies the
			// defaults, so SpellCheck is never read from null.
			LIS.Services.Setting.TextEditorSetting textEditorSetting = SettingsStore.LoadSetting<LIS.Services.Setting.TextEditorSetting>() ?? new LIS.Services.Setting.TextEditorSetting();

			// When SpellCheck is on, words are checked while typing and the spelling entries
			// appear in the editor's context menu.
			if (textEditorSetting.SpellCheck)
			{
				spellChecker.SpellCheckMode = DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType;

				spellChecker.SetShowSpellCheckMenu(richEditControl, true);

				// Returning here keeps the on-demand settings below from overwriting the
				// as-you-type ones.
				return;
			}
			// When SpellCheck is off, checking runs only when requested and the spelling menu is
			// hidden.
			spellChecker.SpellCheckMode = DevExpress.XtraSpellChecker.SpellCheckMode.OnDemand;

			spellChecker.SetShowSpellCheckMenu(richEditControl, false);
		}

		private string GetDataFolderPath()
		{
			// Rooted in the per-user local application data folder, so each Windows user gets a
			// separate folder; the three sub-folder names come from resources.
			return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), ResourceStrings.GetString2(221921), ResourceStrings.GetString2(133863), ResourceStrings.GetString2(221944));
		}

		private string GetCustomDictionaryPath()
		{
			string dataFolderPath = GetDataFolderPath();

			// CreateDirectory builds any missing folders along the path and does nothing when they
			// already exist, so it is safe on every start.
			System.IO.DirectoryInfo directoryInfo = System.IO.Directory.CreateDirectory(dataFolderPath);

			string customDictionaryPath = System.IO.Path.Combine(dataFolderPath, ResourceStrings.GetString2(221981));

			// An existing file is returned untouched, keeping words the user has already added.
			if (System.IO.File.Exists(customDictionaryPath))
			{
				return customDictionaryPath;
			}
			// On first use an empty file is written so the custom dictionary is given a path to a
			// file that exists.
			System.IO.File.WriteAllText(customDictionaryPath, string.Empty);

			return customDictionaryPath;
		}

		public string DocumentText
		{
			get
			{
				// Returns only the plain text; formatting, tables and pictures are not part of
				// this value.
				return richEditControl.Text;
			}
			set
			{
				// Assigning plain text replaces the whole document, dropping any formatting that
				// was there.
				richEditControl.Text = value;
			}
		}

		/// <summary>
		/// HTML view of the document. The setter replaces the content by parsing the given HTML,
		/// and the getter returns the control's exported HtmlText, so reading back a value just set
		/// can give different markup.
		/// </summary>
		public string HtmlContent
		{
			get
			{
				return richEditControl.HtmlText;
			}
			set
			{
				richEditControl.HtmlText = value;
			}
		}

		/// <summary>
		/// Hides each bar the same way as setting ToolbarsVisible to false, but leaves barsVisible
		/// unchanged, so a later ToolbarsVisible read still returns its previous value.
		/// </summary>
		public void HideAllBars()
		{
			foreach (DevExpress.XtraBars.Bar item in barManager.Bars)
			{
				item.Visible = false;
			}
		}
	}
}
