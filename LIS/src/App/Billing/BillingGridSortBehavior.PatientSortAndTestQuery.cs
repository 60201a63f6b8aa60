/*
 * Static helpers that set up columns for patient grids and for a test lookup editor, with captions
 * read from the resource table. Each helper returns nothing and only configures the binder or
 * editor it is given.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {
        private static void ApplyPatientSort(GridBinder<PatientDTO, PatientModel2> binder)
        {
            // Columns are added in order, Code then Name, and each column's caption is set by the
            // callback passed beside it.
            binder
                .AddColumn<string>(p => p.Code, AppendSortByCode, null, null, null)
                .AddColumn<string>(p => p.Name, AppendSortByName, null, null, null);
        }

        /// <summary>
        /// Sets only the caption of the Code column.
        /// </summary>
        private static void AppendSortByCode(GridColumnBuilder2<PatientModel2, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(160893));
        }

        private static void AppendSortByName(GridColumnBuilder2<PatientModel2, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(160931));
        }

        /// <summary>
        /// Caption callback for the ActiveDisplay column added in BuildTestBasicQuery.
        /// </summary>
        private static void SortByActiveDisplay(GridColumnBuilder2<TestBasicDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        private static int SelectId(TestItem item)
        {
            return item.Id;
        }

        private static void BuildTestBasicQuery(LookupEditor<TestBasicDTO> editor, IQueryable<TestBasicDTO> items)
        {
            // The same resource string is passed both as the third SetSource argument and as the
            // value member.
            editor.SetSource(items, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(354728))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn<string>(t => t.Code, null, null, null, null)
                .AddColumn<string>(t => t.Name, null, null, null, null)
                .AddColumn<string>(t => t.ActiveDisplay, SortByActiveDisplay, null, null, null);
        }
    }
}
