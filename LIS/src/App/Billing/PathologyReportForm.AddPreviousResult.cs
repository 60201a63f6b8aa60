/*
 * Fills placeholders in the rich-text report with generated content when the editor calculates a
 * document variable. Two pending lists, clientFieldNames and collectedNotes, drive the work. For
 * each entry, a backward, case-sensitive search finds a placeholder, removes it and inserts RTF at
 * its start; when no match remains, the text goes in at the current caret instead. Part results
 * are built into RTF once. Each note entry instead loads its own standard and toxicology history.
 * Both lists are emptied once handled.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class PathologyReportForm : ScannerForm
	{

		private async void AddPreviousResult(object sender, CalculateDocumentVariableEventArgs e)
		{
			// This is the fallback insertion point when a search finds nothing, and it is
			// refreshed from the document caret after each insert.
			var caretPosition = RichEditor.Document.CaretPosition;

			if (clientFieldNames.Any())
			{
				var results = await LoadPartsAsync();
				// The same RTF is inserted once for every entry in clientFieldNames.
				var partsRtf = BuildRtf(results);

				// The search runs backward over the whole document range, so each FindNext moves
				// to the next earlier match.
				var search = RichEditor.Document.StartSearch(ResourceStrings.GetString2(397661), SearchOptions.CaseSensitive, SearchDirection.Backward, RichEditor.Document.Range);
				foreach (var fieldName in clientFieldNames)
				{
					if (search.FindNext())
					{
						search.Replace(string.Empty);
						caretPosition = search.CurrentResult.Start;
					}

					RichEditor.Document.InsertRtfText(caretPosition, partsRtf);
					caretPosition = RichEditor.Document.CaretPosition;
				}

				// Clearing the pending list keeps a later call from inserting the same content
				// again.
				clientFieldNames.Clear();
			}

			if (collectedNotes.Any())
			{
				var current = RichEditor.Document.StartSearch(ResourceStrings.GetString2(397676), SearchOptions.CaseSensitive, SearchDirection.Backward, RichEditor.Document.Range);

				foreach (var specimenResult in collectedNotes)
				{
					if (current.FindNext())
					{
						// Remove the placeholder text and insert the results where it was found.
						caretPosition = current.CurrentResult.Start;
						current.Replace(string.Empty);
					}

					// Split the key into the test codes to look up.
					string[] keys = null;
					// When the entry equals this resource string, keys stays null and is passed as
					// null to both history loaders.
					if (specimenResult != ResourceStrings.GetString2(397711))
					{
						keys = specimenResult.Split(';');
					}

					var previousResults = await LoadStandardHistoryAsync(keys);
					string rtf = MailMergeRtf(previousResults, Resources.PreviousResultPathologyTemplate);
					RichEditor.Document.InsertRtfText(caretPosition, rtf);
					caretPosition = RichEditor.Document.CaretPosition;

					// Inserted at the caret after the previous standard results, so the toxicology history follows them.
					var documents = await LoadToxicologyHistoryAsync(keys);
					// The toxicology history is merged into the same template as the standard
					// results.
					rtf = MailMergeRtf(documents, Resources.PreviousResultPathologyTemplate);
					RichEditor.Document.InsertRtfText(caretPosition, rtf);
				}

				// Clearing the pending list keeps a later call from repeating these inserts.
				collectedNotes.Clear();
			}
		}
	}
}
