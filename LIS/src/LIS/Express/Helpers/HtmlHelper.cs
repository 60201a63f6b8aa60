using System.Linq;
using DevExpress.XtraRichEdit;
using HtmlAgilityPack;

namespace LIS.Express.Helpers
{
    public static class HtmlHelper
    {
        /// <summary>
        /// Извлекает простой (plain) текст из HTML-разметки.
        /// </summary>
        /// <param name="htmlFormattedText">Строка, содержащая HTML-разметку.</param>
        /// <returns>Строка простого текста без HTML-тегов.</returns>
        public static string ExtractPlainText(string htmlFormattedText)
        {
            if (string.IsNullOrEmpty(htmlFormattedText))
                return string.Empty;

            var doc = new HtmlDocument();
            doc.LoadHtml(htmlFormattedText);

            // When HtmlAgilityPack reports any parse error, the input is returned unchanged, tags
            // included, rather than being passed to the rich edit server.
            if (doc.ParseErrors.Any())
                return htmlFormattedText;

            // The server is disposable, so the using block releases it even if setting HtmlText
            // throws.
            using (RichEditDocumentServer rich = new RichEditDocumentServer())
            {
                rich.HtmlText = htmlFormattedText;
                return rich.Text;
            }
        }

        /// <summary>
        /// Проверяет, содержит ли HTML-разметка форматирование.
        /// </summary>
        /// <param name="html">Строка с HTML-разметкой.</param>
        /// <returns>True, если найдены теги форматирования; иначе – false.</returns>
        public static bool HasHtmlFormatting(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
                return false;

            // Lowercasing once lets every check below match tags and attributes regardless of
            // case.
            string lowerHtml = html.ToLowerInvariant();

            // Проверяем на наличие основных тегов, отличных от простых текстовых блоков.
            bool hasFormattingTags =
                lowerHtml.Contains("<b>") || lowerHtml.Contains("<i>") || lowerHtml.Contains("<span") ||
                lowerHtml.Contains("<font") || lowerHtml.Contains("<table") || lowerHtml.Contains("<div") ||
                lowerHtml.Contains("<p") || lowerHtml.Contains("<img") || lowerHtml.Contains("<a ");

            // Проверяем на наличие атрибутов стиля.
            bool hasStyleAttributes =
                lowerHtml.Contains("style=\"") || lowerHtml.Contains("style='") ||
                lowerHtml.Contains("width=") || lowerHtml.Contains("height=") ||
                lowerHtml.Contains("color=") || lowerHtml.Contains("background-color=");

            return hasFormattingTags || hasStyleAttributes;
        }
    }
}
