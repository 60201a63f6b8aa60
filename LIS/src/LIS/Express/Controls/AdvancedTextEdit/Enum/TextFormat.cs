namespace LIS.Express.Controls.AdvancedTextEdit.Enum
{
    /// <summary>
    /// Format accepted by the text edit
    /// </summary>
    public enum TextFormat
    {
        /// <summary>
        /// Number is 0, so a text edit with no format set behaves as Number, not Text.
        /// </summary>
        Number = 0,
        Phone = 1,
        Email = 2,
        SSN = 3,
        Text = 4,
        Fax = 5,
        Letter = 6,
        NumberOrLetter = 7,
        /// <summary>
        /// Dashed variants come after the plain ones; the numbers are fixed, so new formats go at
        /// the end to keep stored values valid.
        /// </summary>
        PhoneDashed = 8,
        FaxDashed = 9,
        Double = 10
    }
}
