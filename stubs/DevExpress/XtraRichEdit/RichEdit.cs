// Stand-in for DevExpress.XtraRichEdit (DevExpress not served): RichEditControl is a Windows Forms RichTextBox and
// RichEditDocumentServer keeps its document in one that is never shown. The document API inserts text, RTF and HTML
// (HTML read as its text) at character positions; mail merge fills MERGEFIELD fields from the first record of the data
// source, and DOCVARIABLE fields from CalculateDocumentVariable; documents load and save as RTF, plain text or HTML.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Doc, Mht, OpenDocument, WordML, ePub }
    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }
    public enum DocumentLayoutUnit { Document, Twip, Pixel }
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }
    public enum PrintPreviewFormKind { Default, Bars, Ribbon }

    public class DocumentCapabilitiesOptions
    {
        public DocumentCapability InlinePictures { get; set; }
        public DocumentCapability Tables { get; set; }
        public DocumentCapability Hyperlinks { get; set; }
    }

    public class DocumentSaveOptions
    {
        public DocumentFormat CurrentFormat { get; set; } = DocumentFormat.Rtf;
        public string CurrentFileName { get; set; }
    }

    public class ScrollbarOptions
    {
        internal event EventHandler Changed;
        private RichEditScrollbarVisibility visibility;
        public RichEditScrollbarVisibility Visibility { get => visibility; set { visibility = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class RichEditMailMergeOptions
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public bool ViewMergedData { get; set; }
    }

    public class PrintingOptions
    {
        public PrintPreviewFormKind PrintPreviewFormKind { get; set; }
    }

    public class RichEditControlOptions
    {
        public DocumentCapabilitiesOptions DocumentCapabilities { get; } = new DocumentCapabilitiesOptions();
        public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
        public ScrollbarOptions HorizontalScrollbar { get; } = new ScrollbarOptions();
        public ScrollbarOptions VerticalScrollbar { get; } = new ScrollbarOptions();
        public RichEditMailMergeOptions MailMerge { get; } = new RichEditMailMergeOptions();
        public PrintingOptions Printing { get; } = new PrintingOptions();
    }

    public class CalculateDocumentVariableEventArgs : EventArgs
    {
        public CalculateDocumentVariableEventArgs(string variableName, ArgumentCollection arguments) { VariableName = variableName; Arguments = arguments; }
        public string VariableName { get; }
        public ArgumentCollection Arguments { get; }
        public object Value { get; set; }
        public bool Handled { get; set; }
        public bool KeepLastParagraph { get; set; }
    }
    public delegate void CalculateDocumentVariableEventHandler(object sender, CalculateDocumentVariableEventArgs e);

    public class Argument
    {
        public Argument(string value) { Value = value; }
        public string Value { get; }
    }

    public class ArgumentCollection : System.Collections.ObjectModel.ReadOnlyCollection<Argument>
    {
        public ArgumentCollection(System.Collections.Generic.IList<Argument> list) : base(list) { }
    }

    public class RichEditUnhandledExceptionEventArgs : EventArgs
    {
        public RichEditUnhandledExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }
    public delegate void RichEditUnhandledExceptionEventHandler(object sender, RichEditUnhandledExceptionEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public ContextMenuStrip Menu { get; set; }
        public bool Cancel { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RichEditAppearance
    {
        public AppearanceObject Text { get; } = new AppearanceObject();
    }

    public interface IRichEditDocumentServer : IDisposable
    {
        Document Document { get; }
        string RtfText { get; set; }
        string HtmlText { get; set; }
        string Text { get; set; }
    }

    /// <summary>Reading and writing a RichTextBox's document in the formats the code asks for.</summary>
    internal static class DocumentIO
    {
        public static void Load(RichTextBox box, string content, DocumentFormat format)
        {
            if (format == DocumentFormat.Rtf || (format == DocumentFormat.Undefined && content.TrimStart().StartsWith(@"{\rtf"))) box.Rtf = content;
            else if (format == DocumentFormat.Html || format == DocumentFormat.Mht) box.Text = HtmlToText(content);
            else box.Text = content;
        }

        public static string Save(RichTextBox box, DocumentFormat format) =>
            format == DocumentFormat.Rtf ? box.Rtf : format == DocumentFormat.Html || format == DocumentFormat.Mht ? TextToHtml(box.Text) : box.Text;

        public static string Read(Stream stream) => new StreamReader(stream, Encoding.UTF8, true).ReadToEnd();

        public static DocumentFormat Detect(string content)
        {
            var start = content.TrimStart();
            if (start.StartsWith(@"{\rtf")) return DocumentFormat.Rtf;
            if (start.StartsWith("<")) return DocumentFormat.Html;
            return DocumentFormat.PlainText;
        }

        /// <summary>The text of an HTML fragment: block ends and line breaks become new lines, tags go, entities decode.</summary>
        public static string HtmlToText(string html)
        {
            if (string.IsNullOrEmpty(html)) return string.Empty;
            var text = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"\r?\n", " ");
            text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</tr>|</li>|</h[1-6]>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</td>|</th>", "\t", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]+>", string.Empty);
            return WebUtility.HtmlDecode(text).TrimEnd('\n');
        }

        public static string TextToHtml(string text) =>
            "<html><body>" + string.Join("", (text ?? string.Empty).Replace("\r\n", "\n").Split('\n').Select(l => "<p>" + WebUtility.HtmlEncode(l) + "</p>")) + "</body></html>";

        /// <summary>Fills the MERGEFIELD fields of an RTF text with the record's property values.</summary>
        public static string MergeFields(string rtf, object record)
        {
            if (record == null) return rtf;
            var properties = TypeDescriptor.GetProperties(record);
            return FieldRegex.Replace(rtf, m =>
            {
                var instruction = Regex.Replace(m.Groups["inst"].Value, @"\\[a-z]+-?\d* ?|[{}]", string.Empty).Trim();
                var parts = instruction.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2 || !parts[0].Equals("MERGEFIELD", StringComparison.OrdinalIgnoreCase)) return m.Value;
                var name = parts[1].Split(' ')[0].Trim('"');
                var value = properties.Find(name, true)?.GetValue(record);
                return EscapeRtf(Convert.ToString(value));
            });
        }

        /// <summary>Replaces the DOCVARIABLE fields of an RTF text with what the handler gives for each.</summary>
        public static string ResolveVariables(string rtf, Func<string, ArgumentCollection, object> calculate)
        {
            return FieldRegex.Replace(rtf, m =>
            {
                var instruction = Regex.Replace(m.Groups["inst"].Value, @"\\[a-z]+-?\d* ?|[{}]", string.Empty).Trim();
                var parts = Regex.Matches(instruction, "\"[^\"]*\"|\\S+").Cast<Match>().Select(p => p.Value.Trim('"')).ToList();
                if (parts.Count < 2 || !parts[0].Equals("DOCVARIABLE", StringComparison.OrdinalIgnoreCase)) return m.Value;
                var value = calculate(parts[1], new ArgumentCollection(parts.Skip(2).Select(a => new Argument(a)).ToList()));
                if (value == null) return m.Value;
                if (value is IRichEditDocumentServer server) return StripRtfHeader(server.RtfText);
                if (value is string s && s.TrimStart().StartsWith(@"{\rtf")) return StripRtfHeader(s);
                return EscapeRtf(Convert.ToString(value));
            });
        }

        private static readonly Regex FieldRegex = new Regex(@"\{\\field[^{}]*\{\\\*\\fldinst(?<inst>(?:[^{}]|\{[^{}]*\})*)\}(?:\s*\{\\fldrslt(?:[^{}]|\{(?:[^{}]|\{[^{}]*\})*\})*\})?\s*\}", RegexOptions.Singleline);

        private static string StripRtfHeader(string rtf)
        {
            if (string.IsNullOrEmpty(rtf)) return string.Empty;
            var body = Regex.Replace(rtf, @"^\s*\{\\rtf1|\}\s*$", string.Empty);
            body = Regex.Replace(body, @"\{\\(fonttbl|colortbl|stylesheet|\*\\generator)(?:[^{}]|\{[^{}]*\})*\}", string.Empty);
            return "{" + body + "}";
        }

        public static string EscapeRtf(string text)
        {
            var builder = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}') builder.Append('\\').Append(c);
                else if (c == '\n') builder.Append(@"\par ");
                else if (c == '\r') continue;
                else if (c > 127) builder.Append(@"\u").Append((int)(short)c).Append('?');
                else builder.Append(c);
            }
            return builder.ToString();
        }
    }

    public class RichEditControl : RichTextBox, IRichEditDocumentServer
    {
        private bool modified;

        public RichEditControl()
        {
            Document = new Document(this);
            Options.HorizontalScrollbar.Changed += (s, e) => ApplyScrollbars();
            Options.VerticalScrollbar.Changed += (s, e) => ApplyScrollbars();
            Appearance.Text.Changed += (s, e) => Appearance.Text.ApplyTo(this);
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
        }

        public Document Document { get; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public RichEditAppearance Appearance { get; } = new RichEditAppearance();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; }
        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public object MenuManager { get; set; }
        public DevExpress.XtraSpellChecker.SpellChecker SpellChecker { get; set; }
        public bool AcceptsTab2 { get => AcceptsTab; set => AcceptsTab = value; }
        public System.Globalization.CultureInfo Culture { get; set; }

        public string RtfText { get => Rtf; set { Rtf = string.IsNullOrEmpty(value) ? @"{\rtf1 }" : value; } }
        public string HtmlText { get => DocumentIO.TextToHtml(Text); set => Text = DocumentIO.HtmlToText(value); }
        public new bool Modified { get => modified || base.Modified; set { modified = value; base.Modified = value; } }

        public event RichEditUnhandledExceptionEventHandler UnhandledException;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event EventHandler ContentChanged;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ContentChanged?.Invoke(this, EventArgs.Empty); }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (mevent.Button != MouseButtons.Right || PopupMenuShowing == null) return;
            var args = new PopupMenuShowingEventArgs { Menu = new ContextMenuStrip() };
            PopupMenuShowing(this, args);
            if (!args.Cancel && args.Menu.Items.Count > 0) args.Menu.Show(this, mevent.Location);
        }

        public T GetService<T>() where T : class => typeof(T) == typeof(IFormatDetectorService) ? (T)(object)new FormatDetectorService() : null;

        /// <summary>Loads the document; true once it is loaded, false when loading failed and an UnhandledException handler took the error.</summary>
        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            try { DocumentIO.Load(this, DocumentIO.Read(stream), format); return true; }
            catch (Exception ex) when (UnhandledException != null) { var args = new RichEditUnhandledExceptionEventArgs(ex); UnhandledException(this, args); if (!args.Handled) throw; return false; }
        }
        public bool LoadDocument(string fileName, DocumentFormat format) { using (var stream = File.OpenRead(fileName)) return LoadDocument(stream, format); }
        public bool LoadDocument(string fileName) => LoadDocument(fileName, DocumentFormat.Undefined);
        /// <summary>Loads a document as a template: its content comes in unmodified, with no file name to save back to.</summary>
        public bool LoadDocumentTemplate(Stream stream, DocumentFormat format)
        {
            LoadDocument(stream, format);
            Options.DocumentSaveOptions.CurrentFileName = null;
            Modified = false;
            return true;
        }
        public void SaveDocument(Stream stream, DocumentFormat format) { var w = new StreamWriter(stream, new UTF8Encoding(false)); w.Write(DocumentIO.Save(this, format)); w.Flush(); }
        public void SaveDocument(string fileName, DocumentFormat format) { using (var stream = File.Create(fileName)) SaveDocument(stream, format); }
        public void CreateNewDocument() => Clear();
        public void ShowPrintPreview() { }

        internal void ShowFieldCodes() { }

        private void ApplyScrollbars()
        {
            bool h = Options.HorizontalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            bool v = Options.VerticalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            ScrollBars = h && v ? RichTextBoxScrollBars.Both : h ? RichTextBoxScrollBars.Horizontal : v ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.None;
        }
    }

    /// <summary>A document with no window: mail merge, format conversion, variable fields. The RTF it was given is
    /// kept as given until the document is edited, since a RichTextBox drops fields when it writes RTF back.</summary>
    public class RichEditDocumentServer : IRichEditDocumentServer
    {
        private readonly RichTextBox box = new RichTextBox();
        private string sourceRtf;
        private bool loading;

        public RichEditDocumentServer()
        {
            Document = new Document(box);
            box.TextChanged += (s, e) => { if (!loading) sourceRtf = null; };
        }

        public Document Document { get; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public string RtfText { get => sourceRtf ?? box.Rtf; set => SetRtf(string.IsNullOrEmpty(value) ? @"{\rtf1 }" : value); }
        public string HtmlText { get => DocumentIO.TextToHtml(box.Text); set => box.Text = DocumentIO.HtmlToText(value); }
        public string Text { get => box.Text; set => box.Text = value ?? string.Empty; }
        public bool Modified { get => box.Modified; set => box.Modified = value; }

        /// <summary>Raised for each DOCVARIABLE field when the document's fields are calculated (mail merge, export).</summary>
        public event CalculateDocumentVariableEventHandler CalculateDocumentVariable;

        private void SetRtf(string rtf)
        {
            loading = true;
            try { box.Rtf = rtf; sourceRtf = rtf; }
            finally { loading = false; }
        }

        public void CreateNewDocument() => box.Clear();
        /// <summary>Loads the document; true once it is loaded.</summary>
        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            var content = DocumentIO.Read(stream);
            if (format == DocumentFormat.Rtf || (format == DocumentFormat.Undefined && DocumentIO.Detect(content) == DocumentFormat.Rtf)) SetRtf(content);
            else DocumentIO.Load(box, content, format);
            return true;
        }
        public bool LoadDocument(string fileName, DocumentFormat format) { using (var stream = File.OpenRead(fileName)) return LoadDocument(stream, format); }
        public bool LoadDocument(byte[] buffer, DocumentFormat format) { using (var stream = new MemoryStream(buffer)) return LoadDocument(stream, format); }

        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            var rtf = ResolvedRtf();
            string content;
            if (format == DocumentFormat.Rtf) content = rtf;
            else using (var resolved = new RichTextBox()) { resolved.Rtf = rtf; content = DocumentIO.Save(resolved, format); }
            var writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.Write(content);
            writer.Flush();
        }
        public void SaveDocument(string fileName, DocumentFormat format) { using (var stream = File.Create(fileName)) SaveDocument(stream, format); }

        /// <summary>Merges the first record of Options.MailMerge.DataSource into a copy of this document put into target.</summary>
        public void MailMerge(Document target)
        {
            var record = FirstRecord(Options.MailMerge.DataSource);
            target.Box.Rtf = DocumentIO.MergeFields(ResolvedRtf(), record);
        }
        public void MailMerge(IRichEditDocumentServer target) => MailMerge(target.Document);

        /// <summary>The document's RTF with its DOCVARIABLE fields replaced by what CalculateDocumentVariable gives.</summary>
        private string ResolvedRtf()
        {
            if (CalculateDocumentVariable == null) return RtfText;
            return DocumentIO.ResolveVariables(RtfText, (name, args) =>
            {
                var e = new CalculateDocumentVariableEventArgs(name, args);
                CalculateDocumentVariable(this, e);
                return e.Value;
            });
        }

        private static object FirstRecord(object source)
        {
            if (source is IListSource listSource) source = listSource.GetList();
            return source is IEnumerable list && !(source is string) ? list.Cast<object>().FirstOrDefault() : source;
        }

        public void Dispose() => box.Dispose();
    }

    internal class FormatDetectorService : IFormatDetectorService
    {
        public DocumentFormat DetectFormat(Stream stream)
        {
            long start = stream.CanSeek ? stream.Position : 0;
            var buffer = new byte[Math.Min(64, stream.CanSeek ? Math.Max(0, stream.Length - start) : 64)];
            int read = stream.Read(buffer, 0, buffer.Length);
            if (stream.CanSeek) stream.Position = start;
            return DocumentIO.Detect(Encoding.UTF8.GetString(buffer, 0, read));
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    public interface IFormatDetectorService
    {
        DocumentFormat DetectFormat(Stream stream);
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    /// <summary>Shows field codes; a RichTextBox shows fields by their results only, so this leaves the view as it is.</summary>
    public class ShowAllFieldCodesCommand
    {
        private readonly RichEditControl control;
        public ShowAllFieldCodesCommand(RichEditControl control) { this.control = control; }
        public void Execute() => control?.ShowFieldCodes();
    }
}

// Namespaces that files name in using directives without using a type from them.
namespace DevExpress.XtraRichEdit.Utils
{
    /// <summary>Placeholder of the namespace (named by a using directive only).</summary>
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>Placeholder of the namespace (named by a using directive only).</summary>
    internal static class NamespaceMarker { }
}
