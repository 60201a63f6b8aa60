/*
 * A DevExpress TextEdit subclass that upper-cases input by default and, through its Format
 * property, swaps in one of several preset input masks (digits, letters, phone, SSN, email,
 * decimal). The static constructor calls RepositoryItemAdvancedTextEdit.RegisterAlphaBlendTextEdit
 * before the first instance exists. Properties exposes the base repository item as
 * RepositoryItemAdvancedTextEdit, so the CharacterCasing and SaveLiteral wrappers write straight
 * into it. Value reads Text back, stripping punctuation and letters for phone, fax and SSN so
 * callers get bare digits.
 */
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using System;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;



using System.Text.RegularExpressions;
using DevExpress.XtraEditors.Mask;
namespace LIS.Express.Controls.AdvancedTextEdit
{
    [ToolboxItem(true)]
    public class AdvancedTextEdit : DevExpress.XtraEditors.TextEdit
    {
        /// <summary>
        /// Runs once per type, before any instance is constructed or any static member is used.
        /// </summary>
        static AdvancedTextEdit()
        {
            RepositoryItemAdvancedTextEdit.RegisterAlphaBlendTextEdit();
        }

        /// <summary>
        /// TextFormat.Text matches no case in the Format setter, so it leaves the mask as it is,
        /// and Value returns Text unchanged for it.
        /// </summary>
        private TextFormat _presettedFormat = TextFormat.Text;

        public AdvancedTextEdit()
        {
            // Matches the DefaultValue(CharacterCasing.Upper) declared on the CharacterCasing
            // wrapper below.
            this.Properties.CharacterCasing = CharacterCasing.Upper;
        }

        public override string EditorTypeName
        {
            get
            {
                return "AdvancedTextEdit";
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemAdvancedTextEdit Properties
        {
            get
            {
                // The cast succeeds only when the base repository item is a
                // RepositoryItemAdvancedTextEdit; any other item type throws InvalidCastException
                // here.
                return (RepositoryItemAdvancedTextEdit)base.Properties;
            }
        }
       
        public void Clear()
        {
            // A disabled editor is enabled just for the text assignment and then disabled again;
            // an enabled editor keeps its state throughout.
            var enabled = this.Enabled;
            if(!enabled) this.Enabled = true;
            this.Text = string.Empty;
            if (!enabled) this.Enabled = false;
        }

        /// <summary>
        /// Gets or sets the conversion of alphabetical characters in the TextBox entry area to uppercase or lowercase.
        /// </summary>
        /// <returns>
        /// One of the <see cref="T:System.Windows.Forms.CharacterCasing"/> values. The default is <see cref="F:System.Windows.Forms.CharacterCasing.Upper"/>.
        /// </returns>
        [Browsable(true)]
        [DefaultValue(CharacterCasing.Upper)]
        public CharacterCasing CharacterCasing
        {
            get { return Properties.CharacterCasing; }
            set { Properties.CharacterCasing = value; }
        }
        [Browsable(true)]
        public bool SaveLiteral
        {
            get { return Properties.Mask.SaveLiteral; }
            set { Properties.Mask.SaveLiteral = value; }
        }
        [Browsable(true)]
        public TextFormat Format
        {
            get { return _presettedFormat; }
            set
            {
                // Each case writes only the mask fields it names; all other mask settings keep
                // their earlier values. For example, switching from Phone to Letter leaves
                // SaveLiteral and UseMaskAsDisplayFormat true.
                _presettedFormat = value;
                switch (_presettedFormat)
                {
                    case TextFormat.Number:
                        Properties.Mask.ShowPlaceHolders = true;
                        Properties.Mask.EditMask = "\\d+";
                        Properties.Mask.MaskType = MaskType.Regular;
                        break;
                    case TextFormat.Letter:
                        Properties.Mask.EditMask = "[A-Za-z]+";
                        Properties.Mask.MaskType = MaskType.Regular;
                        break;
                    case TextFormat.NumberOrLetter:
                        Properties.Mask.EditMask = "[A-Za-z0-9]+";
                        Properties.Mask.MaskType = MaskType.Regular;
                        break;
                    case TextFormat.Phone:
                    case TextFormat.Fax:
                        // In the Regular mask syntax each 0 is one required digit. Typing
                        // 5551234567 shows (555).123-4567, and SaveLiteral keeps that punctuation
                        // in Text.
                        Properties.Mask.EditMask = "\\(000\\)\\.000-0000";
                        Properties.Mask.MaskType = MaskType.Regular;
                        Properties.Mask.SaveLiteral = true;
                        Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    case TextFormat.SSN:
                        Properties.Mask.EditMask = "000\\-00\\-0000";
                        Properties.Mask.MaskType = MaskType.Regular;
                        Properties.Mask.SaveLiteral = true;
                        Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    case TextFormat.Email:
                        // This is the only preset besides Double that uses the full RegEx mask
                        // type instead of Regular.
                        Properties.Mask.EditMask = "([a-z0-9_\\.\\-])+\\@(([a-z0-9\\-])+\\.)+([a-z0-9]{2,4})+";
                        Properties.Mask.MaskType = MaskType.RegEx;
                        break;
                    case TextFormat.PhoneDashed:
                    case TextFormat.FaxDashed:
                        Properties.Mask.EditMask = "\\d{3}\\-\\d{3}\\-\\d{4}";
                        Properties.Mask.MaskType = MaskType.Regular;
                        Properties.Mask.SaveLiteral = true;
                        Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    case TextFormat.Double:
                        Properties.Mask.ShowPlaceHolders = true;
                        // Accepts whole numbers such as 12 or decimals such as 3.5 or .5.
                        // IgnoreMaskBlank lets an empty editor pass validation.
                        Properties.Mask.EditMask = @"\d+|\d*\.?\d+";
                        Properties.Mask.MaskType = MaskType.RegEx;
                        Properties.Mask.UseMaskAsDisplayFormat = true;
                        Properties.Mask.SaveLiteral = true;
                        Properties.Mask.IgnoreMaskBlank = true;
                        break;
                    default:
                        break;
                }
            }
        }
        public string Value
        {
            get
            {
                switch (_presettedFormat)
                {
                    case TextFormat.Number:
                        return Text;
                    case TextFormat.Phone:
                    case TextFormat.Fax:
                        // Removes parentheses, dots, hyphens and ASCII letters, so (555).123-4567
                        // becomes 5551234567.
                        return Regex.Replace(Text, @"\(|\)|\.|\-|[a-z]|[A-Z]", "");
                    case TextFormat.SSN:
                        // The same pattern turns 123-45-6789 into 123456789.
                        return Regex.Replace(Text, @"\(|\)|\.|\-|[a-z]|[A-Z]", "");
                    case TextFormat.Email:
                        return Text;
                    // The dashed phone and fax formats also land here, so their hyphens stay in
                    // the returned value.
                    default:
                        return Text;
                }
            }
        }
    }
}
