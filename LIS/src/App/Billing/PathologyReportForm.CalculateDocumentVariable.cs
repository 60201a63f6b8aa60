/*
 * Supplies values for the DevExpress rich-edit control's document variables while a pathology
 * report template is being calculated. The variable name is parsed into a
 * PathologyTemplateDocVariables value, and names that don't parse are left to the control. List
 * variables load their rows, convert each row through a DelegateCache converter, and merge the
 * rows into a list template from Resources. Client-name and notes variables record data into the
 * form's clientFieldNames and collectedNotes fields. Both return the variable name in braces as
 * their value. Date variables are formatted by FormatDocumentDate.
 */
#region

using System.Linq;
using LIS.Properties;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums.Pathology;

#endregion

namespace App.Billing
{
    internal partial class PathologyReportForm : ScannerForm
    {
        private async void RichEditControlOnCalculateDocumentVariable(object sender,
            CalculateDocumentVariableEventArgs e)
        {
            var pathologyTemplateDocVariable = default(PathologyTemplateDocVariables);
            // When the name doesn't parse, e.Handled stays false, so this handler supplies no
            // value.
            if (!EnumHelper.TryStringToValue(e.VariableName, out pathologyTemplateDocVariable))
            {
                return;
            }

            switch (pathologyTemplateDocVariable)
            {
                case PathologyTemplateDocVariables.ReportComments:
                    // A separate document server holds the comments converted from HTML with their
                    // source formatting. The whole server is handed back as the variable's value
                    // rather than plain text.
                    var galleryContent = new RichEditDocumentServer();
                    DocumentRange range = galleryContent.Document.InsertHtmlText(galleryContent.Document.CaretPosition,
                        currentPatient.ReportComments,
                        InsertOptions.KeepSourceFormatting);
                    e.Value = galleryContent;
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.Diagnoses:
                    // The loaded diagnoses are materialized once before each one is mapped to a
                    // key/value item for the merge.
                    var diagnosesContents = LoadDiagnoses()
                        .ToList()
                        .Select(DelegateCache.Instance.ToKeyValue)
                        .ToList();
                    // Diagnoses and medications are merged with MailMergeToText, while the lists
                    // below use MailMergeDocument. Every list case passes a template resource
                    // together with the mapped rows.
                    e.Value = MailMergeToText(Resources.DxTemplate, diagnosesContents);
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.Medications:
                    var medicationsContents = LoadMedications()
                        .Select(DelegateCache.Instance.ToTextItem)
                        .ToList();
                    e.Value = MailMergeToText(Resources.ListTemplate,
                        medicationsContents);
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.AdditionalFees:
                    var additionalFeesContents = LoadAdditionalFees()
                        .Select(DelegateCache.Instance.ToDescriptionItem)
                        .ToList();
                    e.Value = MailMergeDocument(Resources.ListTemplate,
                        additionalFeesContents);
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.Specimens:
                    var specimensContents = LoadSpecimens()
                        .Select(DelegateCache.Instance.ToCodeItem)
                        .ToList();
                    e.Value = MailMergeDocument(Resources.ListTemplate,
                        specimensContents);
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.CollectionSites:
                    var collectionSitesContents = LoadCollectionSites()
                        .Select(DelegateCache.Instance.ToNameItem)
                        .ToList();
                    e.Value = MailMergeDocument(Resources.ListTemplate,
                        collectionSitesContents);
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.LifeStages:
                    var lifeStagesContents = LoadLifeStages()
                        .Select(DelegateCache.Instance.ToValueItem)
                        .ToList();
                    e.Value = MailMergeDocument(Resources.ListTemplate,
                        lifeStagesContents);
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.ClientName:
                    // Each time this variable is calculated, a field name is recorded. The value
                    // is the variable name in braces, for example "{ClientName}".
                    clientFieldNames.Add(ResourceStrings.GetString2(397716));
                    e.Value = "{" + e.VariableName + "}";
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.Notes:
                    // All arguments given to the variable are read. For example, arguments a and b
                    // become one entry in collectedNotes, joined by the resource separator string.
                    var notes = e.Arguments
                        .Select(DelegateCache.Instance.GetArgumentValue)
                        .ToArray();
                    collectedNotes.Add(string.Join(ResourceStrings.GetString2(6235), notes));
                    e.Value = "{" + e.VariableName + "}";
                    e.Handled = true;
                    break;
                // The variable is marked handled but no value is assigned here.
                case PathologyTemplateDocVariables.Summary:
                    e.Handled = true;
                    break;
                case PathologyTemplateDocVariables.Date:
                case PathologyTemplateDocVariables.OrderDate:
                case PathologyTemplateDocVariables.CollectionDate:
                case PathologyTemplateDocVariables.ReceivedDate:
                case PathologyTemplateDocVariables.ReportDate:

                    // The first argument, when present, is passed as the date parameter. With no
                    // arguments, a resource string is used instead.
                    var param = e.Arguments.Any() ? e.Arguments[0].Value : ResourceStrings.GetString2(13978);

                    e.Value = FormatDocumentDate(pathologyTemplateDocVariable, param);
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Explicit values pin the members to 0, 1 and 2, so reordering them does not change their
        /// numbers.
        /// </summary>
        private enum ContentFormat
        {
            Primary = 0,
            Secondary = 1,
            Tertiary = 2,
        }
    }
}
