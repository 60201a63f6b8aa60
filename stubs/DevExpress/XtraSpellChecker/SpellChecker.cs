// Stand-in for DevExpress.XtraSpellChecker (DevExpress not served): word-list dictionaries read from their files
// (custom lists one word a line; ISpell .dic files "word/flags", affixes not applied) and a checker that, asked to
// check a control, lists the words of its text that no dictionary holds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }

    public abstract class SpellCheckerDictionaryBase
    {
        private HashSet<string> words;
        protected SpellCheckerDictionaryBase(string dictionaryPath, CultureInfo culture) { DictionaryPath = dictionaryPath; Culture = culture; }
        private string DictionaryPath { get; }
        private CultureInfo Culture { get; }

        /// <summary>Whether the dictionary holds the word (case-insensitive); the file is read on first use.</summary>
        internal bool Contains(string word)
        {
            if (words == null)
                words = new HashSet<string>(File.Exists(DictionaryPath) ? File.ReadAllLines(DictionaryPath).Select(ReadWord).Where(w => w.Length > 0) : Enumerable.Empty<string>(),
                    StringComparer.Create(Culture ?? CultureInfo.InvariantCulture, true));
            return words.Contains(word);
        }

        protected virtual string ReadWord(string line) => line.Trim();
    }

    /// <summary>A plain word list.</summary>
    public class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerCustomDictionary(string dictionaryPath, CultureInfo culture) : base(dictionaryPath, culture) { }
    }

    /// <summary>An ISpell dictionary: each line a word with its affix flags after '/'.</summary>
    public class SpellCheckerISpellDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerISpellDictionary(string dictionaryPath, string grammarPath, CultureInfo culture) : base(dictionaryPath, culture) { }
        protected override string ReadWord(string line) { int slash = line.IndexOf('/'); return (slash < 0 ? line : line.Substring(0, slash)).Trim(); }
    }

    public class DictionaryCollection : List<SpellCheckerDictionaryBase> { }

    public class CheckAsYouTypeOptions
    {
        public bool CheckControlsInParentContainer { get; set; }
    }

    public class OptionsSpelling { }

    public class SpellChecker : Component
    {
        private readonly Dictionary<Control, bool> showMenu = new Dictionary<Control, bool>();
        private readonly Dictionary<Control, OptionsSpelling> options = new Dictionary<Control, OptionsSpelling>();

        public SpellChecker() { }
        public SpellChecker(IContainer container) : this() { container?.Add(this); }

        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
        public Control ParentContainer { get; set; }
        public CheckAsYouTypeOptions CheckAsYouTypeOptions { get; } = new CheckAsYouTypeOptions();
        public SpellCheckMode SpellCheckMode { get; set; }
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;

        public void SetShowSpellCheckMenu(Control control, bool show) { if (control != null) showMenu[control] = show; }
        public void SetSpellCheckerOptions(Control control, OptionsSpelling value) { if (control != null) options[control] = value; }

        /// <summary>The words of the text that no dictionary holds, in order, each once.</summary>
        private List<string> FindUnknownWords(string text) =>
            Regex.Matches(text ?? string.Empty, @"\p{L}+(?:'\p{L}+)?").Cast<Match>().Select(m => m.Value)
                .Where(w => !Dictionaries.Any(d => d.Contains(w))).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

        /// <summary>Checks the control's text and tells the user which words are unknown.</summary>
        public void Check(Control control)
        {
            if (control == null) return;
            var unknown = FindUnknownWords(control.Text);
            MessageBox.Show(control.FindForm(), unknown.Count == 0 ? "The spelling check is complete." : "Not in the dictionary: " + string.Join(", ", unknown),
                "Spelling", MessageBoxButtons.OK, unknown.Count == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }
    }
}
