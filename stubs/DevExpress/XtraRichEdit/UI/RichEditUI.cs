// Stand-in for DevExpress.XtraRichEdit.UI (DevExpress not served): the bars, ribbon pages and command items of a rich
// edit control. A bar controller hands the control to its items; clicking an item runs its command on the control's
// RichTextBox where Windows Forms has the same command (clipboard, undo, bold/italic/underline/strikeout, alignment,
// bullets, indent, font size, case, zoom); other commands (page layout, tables, references) have no RichTextBox
// counterpart and leave the document as it is.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>Gives the items it holds the control their commands act on.</summary>
    public class RichEditBarController : Component, ISupportInitialize
    {
        private RichEditControl control;
        public RichEditBarController() { BarItems = new RichEditBarItems(this); }
        public RichEditBarController(IContainer container) : this() { container?.Add(this); }
        public RichEditBarItems BarItems { get; }
        public RichEditControl Control { get => control; set { control = value; foreach (var item in BarItems) RichEditCommands.Attach(item, value); } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RichEditBarItems : List<BarItem>
    {
        private readonly RichEditBarController owner;
        internal RichEditBarItems(RichEditBarController owner) { this.owner = owner; }
        public new void Add(BarItem item) { base.Add(item); RichEditCommands.Attach(item, owner.Control); }
    }

    /// <summary>A bar of rich-edit commands; its items act on its control.</summary>
    public class RichEditBar : Bar
    {
        private RichEditControl control;
        public RichEditControl Control { get => control; set { control = value; foreach (var link in LinksPersistInfo) RichEditCommands.Attach(link.Item, value); } }
    }

    internal static class RichEditCommands
    {
        public static void Attach(BarItem item, RichEditControl control)
        {
            if (control == null) return;
            if (item is RichEditCommandBarButtonItem button) button.Control = control;
            else if (item is RichEditCommandBarCheckItem check) check.Control = control;
            else if (item is RichEditCommandBarSubItem sub) { sub.Control = control; foreach (var link in sub.LinksPersistInfo) Attach(link.Item, control); }
            else if (item is RichEditCommandBarEditItem edit) edit.Control = control;
        }
    }

    public class RichEditCommandBarButtonItem : BarButtonItem
    {
        public RichEditCommandBarButtonItem() { ItemClick += (s, e) => { if (Control != null) Execute(Control); }; }
        public RichEditControl Control { get; set; }
        internal virtual void Execute(RichEditControl c) { }

        internal static void ToggleStyle(RichEditControl c, FontStyle style)
        {
            var font = c.SelectionFont ?? c.Font;
            c.SelectionFont = new Font(font, font.Style ^ style);
        }

        internal static void ResizeFont(RichEditControl c, int delta)
        {
            var font = c.SelectionFont ?? c.Font;
            c.SelectionFont = new Font(font.FontFamily, Math.Max(1f, font.Size + delta), font.Style);
        }
    }

    public class RichEditCommandBarCheckItem : BarCheckItem
    {
        public RichEditCommandBarCheckItem() { ItemClick += (s, e) => { if (Control != null) Execute(Control); }; }
        public RichEditControl Control { get; set; }
        internal virtual void Execute(RichEditControl c) { }
        internal static void ToggleStyle(RichEditControl c, FontStyle style) => RichEditCommandBarButtonItem.ToggleStyle(c, style);
    }

    public class RichEditCommandBarSubItem : BarSubItem
    {
        public RichEditControl Control { get; set; }
    }

    public class RichEditCommandBarEditItem : BarEditItem
    {
        public RichEditControl Control { get; set; }
    }

    /// <summary>A gallery of styles: a drop-down of its items.</summary>
    public class RichEditGalleryBarItem : RibbonGalleryBarItem
    {
        public RichEditControl Control { get; set; }
        public GalleryItem CurrentItem { get; set; }
        public BarItemLink DeleteItemLink { get; set; }
        public BarItemLink ModifyItemLink { get; set; }
        public BarItemLink NewItemLink { get; set; }
        public GalleryDropDown PopupGallery { get; set; }
    }

    public class FontBar : RichEditBar { }
    public class ParagraphBar : RichEditBar { }
    public class SymbolsBar : RichEditBar { }
    public class TableAlignmentBar : RichEditBar { }
    public class TableCellSizeBar : RichEditBar { }
    public class TableDrawBordersBar : RichEditBar { }
    public class TableRowsAndColumnsBar : RichEditBar { }
    public class TableStyleOptionsBar : RichEditBar { }
    public class TableStylesBar : RichEditBar { }
    public class TableTableBar : RichEditBar { }
    public class TablesBar : RichEditBar { }
    public class HomeRibbonPage : RibbonPage { }
    public class InsertRibbonPage : RibbonPage { }
    public class PageLayoutRibbonPage : RibbonPage { }
    public class ReferencesRibbonPage : RibbonPage { }
    public class TableDesignRibbonPage : RibbonPage { }
    public class TableLayoutRibbonPage : RibbonPage { }
    public class ViewRibbonPage : RibbonPage { }
    public class CaptionsRibbonPageGroup : RibbonPageGroup { }
    public class ClipboardRibbonPageGroup : RibbonPageGroup { }
    public class DocumentViewsRibbonPageGroup : RibbonPageGroup { }
    public class EditingRibbonPageGroup : RibbonPageGroup { }
    public class FontRibbonPageGroup : RibbonPageGroup { }
    public class IllustrationsRibbonPageGroup : RibbonPageGroup { }
    public class LinksRibbonPageGroup : RibbonPageGroup { }
    public class PageBackgroundRibbonPageGroup : RibbonPageGroup { }
    public class PageSetupRibbonPageGroup : RibbonPageGroup { }
    public class PagesRibbonPageGroup : RibbonPageGroup { }
    public class ParagraphRibbonPageGroup : RibbonPageGroup { }
    public class ShowRibbonPageGroup : RibbonPageGroup { }
    public class StylesRibbonPageGroup : RibbonPageGroup { }
    public class SymbolsRibbonPageGroup : RibbonPageGroup { }
    public class TableAlignmentRibbonPageGroup : RibbonPageGroup { }
    public class TableCellSizeRibbonPageGroup : RibbonPageGroup { }
    public class TableDrawBordersRibbonPageGroup : RibbonPageGroup { }
    public class TableMergeRibbonPageGroup : RibbonPageGroup { }
    public class TableOfContentsRibbonPageGroup : RibbonPageGroup { }
    public class TableRowsAndColumnsRibbonPageGroup : RibbonPageGroup { }
    public class TableStyleOptionsRibbonPageGroup : RibbonPageGroup { }
    public class TableStylesRibbonPageGroup : RibbonPageGroup { }
    public class TableTableRibbonPageGroup : RibbonPageGroup { }
    public class TablesRibbonPageGroup : RibbonPageGroup { }
    public class TextRibbonPageGroup : RibbonPageGroup { }
    public class ZoomRibbonPageGroup : RibbonPageGroup { }
    public class TableToolsRibbonPageCategory : RibbonPageCategory { }
    public class AddParagraphsToTableOfContentItem : RichEditCommandBarSubItem { }
    public class AddSpacingAfterParagraphItem : RichEditCommandBarButtonItem { }
    public class AddSpacingBeforeParagraphItem : RichEditCommandBarButtonItem { }
    public class CapitalizeEachWordCaseItem : RichEditCommandBarButtonItem { }
    public class ChangeFontColorItem : RichEditCommandBarButtonItem { }
    public class ChangeFontHighlightColorItem : RichEditCommandBarButtonItem { }
    public class ChangeFontNameItem : RichEditCommandBarEditItem { }
    public class ChangeFontSizeItem : RichEditCommandBarEditItem { }
    public class ChangeHyphenationOptionsItem : RichEditCommandBarSubItem { }
    public class ChangePageColorItem : RichEditCommandBarButtonItem { }
    public class ChangeParagraphBackColorItem : RichEditCommandBarButtonItem { }
    public class ChangeParagraphLineSpacingItem : RichEditCommandBarSubItem { }
    public class ChangeSectionColumnsItem : RichEditCommandBarSubItem { }
    public class ChangeSectionLineNumberingItem : RichEditCommandBarSubItem { }
    public class ChangeSectionPageMarginsItem : RichEditCommandBarSubItem { }
    public class ChangeSectionPageOrientationItem : RichEditCommandBarSubItem { }
    public class ChangeSectionPaperKindItem : RichEditCommandBarSubItem { }
    public class ChangeStyleItem : RichEditCommandBarEditItem { }
    public class ChangeTableBorderColorItem : RichEditCommandBarButtonItem { }
    public class ChangeTableBorderLineStyleItem : RichEditCommandBarEditItem { }
    public class ChangeTableBorderLineWeightItem : RichEditCommandBarEditItem { }
    public class ChangeTableBordersItem : RichEditCommandBarSubItem { }
    public class ChangeTableCellsShadingItem : RichEditCommandBarButtonItem { }
    public class ChangeTextCaseItem : RichEditCommandBarSubItem { }
    public class ClearFormattingItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.SelectionFont = c.Font; }
    public class CopyItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.Copy(); }
    public class CutItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.Cut(); }
    public class DecreaseIndentItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.SelectionIndent = Math.Max(0, c.SelectionIndent - 20); }
    public class DeleteTableColumnsItem : RichEditCommandBarButtonItem { }
    public class DeleteTableElementsItem : RichEditCommandBarSubItem { }
    public class DeleteTableItem : RichEditCommandBarButtonItem { }
    public class DeleteTableRowsItem : RichEditCommandBarButtonItem { }
    public class EditPageFooterItem : RichEditCommandBarButtonItem { }
    public class EditPageHeaderItem : RichEditCommandBarButtonItem { }
    public class FileNewItem : RichEditCommandBarButtonItem { }
    public class FileOpenItem : RichEditCommandBarButtonItem { }
    public class FileSaveAsItem : RichEditCommandBarButtonItem { }
    public class FileSaveItem : RichEditCommandBarButtonItem { }
    public class FindItem : RichEditCommandBarButtonItem { }
    public class FontSizeDecreaseItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => ResizeFont(c, -1); }
    public class FontSizeIncreaseItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => ResizeFont(c, 1); }
    public class GalleryChangeStyleItem : RichEditGalleryBarItem { }
    public class GalleryChangeTableStyleItem : RichEditGalleryBarItem { }
    public class IncreaseIndentItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.SelectionIndent += 20; }
    public class InsertBookmarkItem : RichEditCommandBarButtonItem { }
    public class InsertBreakItem : RichEditCommandBarSubItem { }
    public class InsertCaptionPlaceholderItem : RichEditCommandBarSubItem { }
    public class InsertColumnBreakItem : RichEditCommandBarButtonItem { }
    public class InsertEquationsCaptionItems : RichEditCommandBarButtonItem { }
    public class InsertFiguresCaptionItems : RichEditCommandBarButtonItem { }
    public class InsertFloatingPictureItem : RichEditCommandBarButtonItem { }
    public class InsertHyperlinkItem : RichEditCommandBarButtonItem { }
    public class InsertPageBreakItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.SelectedText = "\f"; }
    public class InsertPageBreakItem2 : RichEditGalleryBarItem { }
    public class InsertPageCountItem : RichEditCommandBarButtonItem { }
    public class InsertPageNumberItem : RichEditCommandBarButtonItem { }
    public class InsertPictureItem : RichEditCommandBarButtonItem { }
    public class InsertSectionBreakContinuousItem : RichEditCommandBarButtonItem { }
    public class InsertSectionBreakEvenPageItem : RichEditCommandBarButtonItem { }
    public class InsertSectionBreakNextPageItem : RichEditCommandBarButtonItem { }
    public class InsertSectionBreakOddPageItem : RichEditCommandBarButtonItem { }
    public class InsertSymbolItem : RichEditCommandBarButtonItem { }
    public class InsertTableColumnToLeftItem : RichEditCommandBarButtonItem { }
    public class InsertTableColumnToRightItem : RichEditCommandBarButtonItem { }
    public class InsertTableItem : RichEditCommandBarButtonItem { }
    public class InsertTableOfContentsItem : RichEditCommandBarButtonItem { }
    public class InsertTableOfEquationsItems : RichEditCommandBarButtonItem { }
    public class InsertTableOfFiguresItems : RichEditCommandBarButtonItem { }
    public class InsertTableOfFiguresPlaceholderItem : RichEditCommandBarSubItem { }
    public class InsertTableOfTablesItems : RichEditCommandBarButtonItem { }
    public class InsertTableRowAboveItem : RichEditCommandBarButtonItem { }
    public class InsertTableRowBelowItem : RichEditCommandBarButtonItem { }
    public class InsertTablesCaptionItems : RichEditCommandBarButtonItem { }
    public class InsertTextBoxItem : RichEditCommandBarButtonItem { }
    public class MakeTextLowerCaseItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.SelectedText = c.SelectedText.ToLower(); }
    public class MakeTextUpperCaseItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.SelectedText = c.SelectedText.ToUpper(); }
    public class MergeTableCellsItem : RichEditCommandBarButtonItem { }
    public class PasteItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.Paste(); }
    public class PasteSpecialItem : RichEditCommandBarButtonItem { }
    public class PrintItem : RichEditCommandBarButtonItem { }
    public class PrintPreviewItem : RichEditCommandBarButtonItem { }
    public class QuickPrintItem : RichEditCommandBarButtonItem { }
    public class RedoItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.Redo(); }
    public class RemoveSpacingAfterParagraphItem : RichEditCommandBarButtonItem { }
    public class RemoveSpacingBeforeParagraphItem : RichEditCommandBarButtonItem { }
    public class ReplaceItem : RichEditCommandBarButtonItem { }
    public class ResetTableCellsAllBordersItem : RichEditCommandBarButtonItem { }
    public class RtlDecreaseIndentItem : RichEditCommandBarButtonItem { }
    public class RtlIncreaseIndentItem : RichEditCommandBarButtonItem { }
    public class RtlToggleBulletedListItem : RichEditCommandBarButtonItem { }
    public class RtlToggleMultiLevelListItem : RichEditCommandBarButtonItem { }
    public class RtlToggleNumberingListItem : RichEditCommandBarButtonItem { }
    public class SelectTableCellItem : RichEditCommandBarButtonItem { }
    public class SelectTableColumnItem : RichEditCommandBarButtonItem { }
    public class SelectTableElementsItem : RichEditCommandBarSubItem { }
    public class SelectTableItem : RichEditCommandBarButtonItem { }
    public class SelectTableRowItem : RichEditCommandBarButtonItem { }
    public class SetDoubleParagraphSpacingItem : RichEditCommandBarButtonItem { }
    public class SetHyphenateDocumentAutomaticItem : RichEditCommandBarButtonItem { }
    public class SetHyphenateDocumentNoneItem : RichEditCommandBarButtonItem { }
    public class SetLandscapePageOrientationItem : RichEditCommandBarButtonItem { }
    public class SetModerateSectionPageMarginsItem : RichEditCommandBarButtonItem { }
    public class SetNarrowSectionPageMarginsItem : RichEditCommandBarButtonItem { }
    public class SetNormalSectionPageMarginsItem : RichEditCommandBarButtonItem { }
    public class SetParagraphHeadingLevelItem : RichEditCommandBarButtonItem { }
    public class SetPortraitPageOrientationItem : RichEditCommandBarButtonItem { }
    public class SetSectionLineNumberingContinuousItem : RichEditCommandBarButtonItem { }
    public class SetSectionLineNumberingNoneItem : RichEditCommandBarButtonItem { }
    public class SetSectionLineNumberingRestartNewPageItem : RichEditCommandBarButtonItem { }
    public class SetSectionLineNumberingRestartNewSectionItem : RichEditCommandBarButtonItem { }
    public class SetSectionOneColumnItem : RichEditCommandBarButtonItem { }
    public class SetSectionThreeColumnsItem : RichEditCommandBarButtonItem { }
    public class SetSectionTwoColumnsItem : RichEditCommandBarButtonItem { }
    public class SetSesquialteralParagraphSpacingItem : RichEditCommandBarButtonItem { }
    public class SetSingleParagraphSpacingItem : RichEditCommandBarButtonItem { }
    public class SetWideSectionPageMarginsItem : RichEditCommandBarButtonItem { }
    public class ShowBorderShadingFormItem : RichEditCommandBarButtonItem { }
    public class ShowColumnsSetupFormItem : RichEditCommandBarButtonItem { }
    public class ShowDeleteTableCellsFormItem : RichEditCommandBarButtonItem { }
    public class ShowDocumentPropertiesFormItem : RichEditCommandBarButtonItem { }
    public class ShowEditStyleFormItem : RichEditCommandBarButtonItem { }
    public class ShowFontFormItem : RichEditCommandBarButtonItem { }
    public class ShowHyphenationOptionsFormItem : RichEditCommandBarButtonItem { }
    public class ShowInsertTableCellsFormItem : RichEditCommandBarButtonItem { }
    public class ShowLineNumberingFormItem : RichEditCommandBarButtonItem { }
    public class ShowLineSpacingFormItem : RichEditCommandBarButtonItem { }
    public class ShowPageMarginsSetupFormItem : RichEditCommandBarButtonItem { }
    public class ShowParagraphFormItem : RichEditCommandBarButtonItem { }
    public class ShowSplitTableCellsForm : RichEditCommandBarButtonItem { }
    public class ShowTableOptionsFormItem : RichEditCommandBarButtonItem { }
    public class ShowTablePropertiesFormItem : RichEditCommandBarButtonItem { }
    public class SplitTableItem : RichEditCommandBarButtonItem { }
    public class SwitchToDraftViewItem : RichEditCommandBarCheckItem { }
    public class SwitchToPrintLayoutViewItem : RichEditCommandBarCheckItem { }
    public class SwitchToSimpleViewItem : RichEditCommandBarCheckItem { }
    public class ToggleBandedColumnsItem : RichEditCommandBarCheckItem { }
    public class ToggleBandedRowsItem : RichEditCommandBarCheckItem { }
    public class ToggleBulletedListItem : RichEditCommandBarCheckItem { internal override void Execute(RichEditControl c) => c.SelectionBullet = !c.SelectionBullet; }
    public class ToggleFirstColumnItem : RichEditCommandBarCheckItem { }
    public class ToggleFirstRowItem : RichEditCommandBarCheckItem { }
    public class ToggleFontBoldItem : RichEditCommandBarCheckItem { internal override void Execute(RichEditControl c) => ToggleStyle(c, FontStyle.Bold); }
    public class ToggleFontDoubleStrikeoutItem : RichEditCommandBarCheckItem { }
    public class ToggleFontDoubleUnderlineItem : RichEditCommandBarCheckItem { }
    public class ToggleFontItalicItem : RichEditCommandBarCheckItem { internal override void Execute(RichEditControl c) => ToggleStyle(c, FontStyle.Italic); }
    public class ToggleFontStrikeoutItem : RichEditCommandBarCheckItem { internal override void Execute(RichEditControl c) => ToggleStyle(c, FontStyle.Strikeout); }
    public class ToggleFontSubscriptItem : RichEditCommandBarCheckItem { }
    public class ToggleFontSuperscriptItem : RichEditCommandBarCheckItem { }
    public class ToggleFontUnderlineItem : RichEditCommandBarCheckItem { internal override void Execute(RichEditControl c) => ToggleStyle(c, FontStyle.Underline); }
    public class ToggleLastColumnItem : RichEditCommandBarCheckItem { }
    public class ToggleLastRowItem : RichEditCommandBarCheckItem { }
    public class ToggleMultiLevelListItem : RichEditCommandBarCheckItem { }
    public class ToggleNumberingListItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphAlignmentArabicJustifyGroupItem : RichEditCommandBarSubItem { }
    public class ToggleParagraphAlignmentArabicJustifyItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphAlignmentCenterItem : RichEditCommandBarCheckItem { internal override void Execute(RichEditControl c) => c.SelectionAlignment = HorizontalAlignment.Center; }
    public class ToggleParagraphAlignmentDistributeItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphAlignmentJustifyHighItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphAlignmentJustifyItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphAlignmentJustifyLowItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphAlignmentJustifyMediumItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphAlignmentLeftItem : RichEditCommandBarCheckItem { internal override void Execute(RichEditControl c) => c.SelectionAlignment = HorizontalAlignment.Left; }
    public class ToggleParagraphAlignmentRightItem : RichEditCommandBarCheckItem { internal override void Execute(RichEditControl c) => c.SelectionAlignment = HorizontalAlignment.Right; }
    public class ToggleParagraphAlignmentThaiDistributeItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphLeftToRightItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphRightToLeftItem : RichEditCommandBarCheckItem { }
    public class ToggleParagraphSuppressLineNumbersItem : RichEditCommandBarCheckItem { }
    public class ToggleShowHorizontalRulerItem : RichEditCommandBarCheckItem { }
    public class ToggleShowTableGridLinesItem : RichEditCommandBarCheckItem { }
    public class ToggleShowVerticalRulerItem : RichEditCommandBarCheckItem { }
    public class ToggleShowWhitespaceItem : RichEditCommandBarCheckItem { }
    public class ToggleTableAutoFitContentsItem : RichEditCommandBarCheckItem { }
    public class ToggleTableAutoFitItem : RichEditCommandBarSubItem { }
    public class ToggleTableAutoFitWindowItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsAllBordersItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsBottomBorderItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsBottomCenterAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsBottomLeftAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsBottomRightAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsInsideBorderItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsInsideHorizontalBorderItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsInsideVerticalBorderItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsLeftBorderItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsMiddleCenterAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsMiddleLeftAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsMiddleRightAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsOutsideBorderItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsRightBorderItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsTopBorderItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsTopCenterAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsTopLeftAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableCellsTopRightAlignmentItem : RichEditCommandBarCheckItem { }
    public class ToggleTableFixedColumnWidthItem : RichEditCommandBarCheckItem { }
    public class ToggleTextCaseItem : RichEditCommandBarCheckItem { }
    public class UndoItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.Undo(); }
    public class UpdateTableOfContentsItem : RichEditCommandBarButtonItem { }
    public class UpdateTableOfFiguresItem : RichEditCommandBarButtonItem { }
    public class ZoomInItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.ZoomFactor = Math.Min(64f, c.ZoomFactor * 1.1f); }
    public class ZoomOutItem : RichEditCommandBarButtonItem { internal override void Execute(RichEditControl c) => c.ZoomFactor = Math.Max(0.1f, c.ZoomFactor / 1.1f); }
}
