/*
 * Sets up a grid editor for microbiology result rows. It binds the editor to the
 * microbiologyResults collection, adds eight columns taken from model properties, each shaped by
 * its own configure callback, and adds six toolbar items wired to click handlers. Every call
 * chains onto the result of the one before it, so all of this runs as one fluent expression on the
 * editor that is passed in.
 */
using LIS.Express.Core.BarItems;
using LIS.Properties;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        #region Grid definition
        /// <summary>
        /// Fills the given editor in place and returns nothing, so the caller must keep its own
        /// reference to the editor. Bar item captions, and the first two names, come from
        /// ResourceStrings.GetString2 by numeric key; the other four names come from fields.
        /// </summary>
        private void BuildBarItems(GridEditor2<MicrobiologyResultModel> editor)
        {
            // Of all the columns, only Status passes a value converter (StatusToText), in the
            // fourth argument; every other optional argument is null. The last three bar items set
            // no Image.
            editor.WithDataSource(microbiologyResults)
                .AddColumn(result => result.Id, ConfigureIdColumn, null, null, null, null)
                .AddColumn(result => result.TestCode, ConfigureCommentColumn, null, null, null, null)
                .AddColumn(result => result.TestName, ConfigureWideTextColumn, null, null, null, null)
                .AddColumn(result => result.MicroFlag, ConfigureDescriptionColumn, null, null, null, null)
                .AddColumn(result => result.Status, ConfigureTestStatusColumn, null, StatusToText, null, null)
                .AddColumn(result => result.OrderId, ConfigureCountColumn, null, null, null, null)
                .AddColumn(result => result.OrderCode, ConfigureReferenceColumn, null, null, null, null)
                .AddColumn(result => result.Sort, ConfigureSortedIntColumn, null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(212758),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = OnEditResultClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(213399),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = OnMinusOrderClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = duplicateSourceMessage,
                    Caption = ResourceStrings.GetString2(215970),
                    Image = Resources.EditMultiple,
                    ClickEvent = OnEditResultItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = finalLabelText,
                    Caption = ResourceStrings.GetString2(145293),
                    ClickEvent = OnMicroFlagItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = microFlagEditItemName,
                    Caption = ResourceStrings.GetString2(215237),
                    ClickEvent = OpenCases
                })
                .AddBarItem(new LISBarItem
                {
                    Name = closeItemName,
                    Caption = ResourceStrings.GetString2(16329),
                    ClickEvent = OpenDocuments
                });
        }
        #endregion
    }
}
