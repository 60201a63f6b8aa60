/*
 * A nested serializable class, DelegateCache, declares static delegate fields for reference lab
 * query shaping, editor text reading, and grid column, sort and source setup. Beside them sits one
 * shared Instance whose methods have the same signatures as those fields. The reference lab
 * methods project or pass through IQueryable sources. The contact methods add four grid columns in
 * a fixed order and set a descending sort over them. The physician methods forward a grid
 * configurator unchanged to the name and code sort methods.
 */
using DevExpress.Data;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CustomerDetailsForm : GridForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Both query fields take and return an IQueryable, so whatever they hold keeps the
            /// query composable; nothing runs against the source until the result is enumerated.
            /// </summary>
            public static Func<IQueryable<ReferenceLaboratory>, IQueryable<ReferenceLabDTO>> ReferenceLabDtoProjection;
            public static Func<IQueryable<ReferenceLaboratory>, IQueryable<ReferenceLaboratory>> ReferenceLabIdentityFilter;
            /// <summary>
            /// The fourteen selector fields share one signature with the fourteen Read methods
            /// below: ten plus two that read Text and two that read Value.
            /// </summary>
            public static Func<AdvancedTextEdit, string> EditorTextSelector01;
            public static Func<AdvancedTextEdit, string> EditorTextSelector02;
            public static Func<AdvancedTextEdit, string> EditorTextSelector03;
            public static Func<AdvancedTextEdit, string> EditorTextSelector04;
            public static Func<AdvancedTextEdit, string> EditorTextSelector05;
            public static Func<AdvancedTextEdit, string> EditorTextSelector06;
            public static Func<AdvancedTextEdit, string> EditorTextSelector07;
            public static Func<AdvancedTextEdit, string> EditorTextSelector08;
            public static Func<AdvancedTextEdit, string> EditorTextSelector09;
            public static Func<AdvancedTextEdit, string> EditorTextSelector10;
            public static Func<AdvancedTextEdit, string> EditorTextSelector11;
            public static Func<AdvancedTextEdit, string> EditorTextSelector12;
            public static Func<AdvancedTextEdit, string> EditorTextSelector13;
            public static Func<AdvancedTextEdit, string> EditorTextSelector14;
            /// <summary>
            /// Column setups receive a builder for one string column; sort setups receive the
            /// configurator for the whole grid; source setups receive the DTO query itself.
            /// </summary>
            public static Action<GridColumnBuilder2<ReferenceLabDTO, string>> ReferenceLabColumnSetup01;
            public static Action<GridColumnBuilder2<ReferenceLabDTO, string>> ReferenceLabColumnSetup02;
            public static Action<GridColumnBuilder2<ReferenceLabDTO, string>> ReferenceLabColumnSetup03;
            public static Action<GridColumnBuilder2<ContactDTO, string>> ContactColumnSetup01;
            public static Action<GridColumnConfigurator<ContactDTO>> ContactSortSetup01;
            public static Action<GridColumnBuilder2<ContactDTO, string>> ContactColumnSetup02;
            public static Action<GridColumnConfigurator<ContactDTO>> ContactSortSetup02;
            public static Action<IDtoQuery2<ContactDTO>> ContactSourceSetup;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianColumnSetup01;
            public static Action<GridColumnConfigurator<PhysicianDTO>> PhysicianPrimarySort;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianColumnSetup02;
            public static Action<GridColumnConfigurator<PhysicianDTO>> PhysicianSortSetup02;
            public static Action<IDtoQuery2<PhysicianDTO>> PhysicianSourceSetup01;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianColumnSetup03;
            public static Action<GridColumnConfigurator<PhysicianDTO>> PhysicianSecondarySort;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianColumnSetup04;
            public static Action<GridColumnConfigurator<PhysicianDTO>> PhysicianSortSetup04;
            public static Action<IDtoQuery2<PhysicianDTO>> PhysicianSourceSetup02;

            /// <summary>
            /// Created once at type initialization; the methods below are instance members, so they
            /// need an object to run on, and every field declared here is static.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// The lambda is passed to Queryable.Select, so the provider translates it and
            /// StatusFormatted is computed per row inside the query. For example, a lab with Active
            /// false yields StatusFormatted "Disabled", and one with Active true yields "Active".
            /// </summary>
            internal IQueryable<ReferenceLabDTO> MapToReferenceLabDtos(IQueryable<ReferenceLaboratory> query) =>
                query.Select(p => new ReferenceLabDTO
                {
                    Id = p.Id,
                    Code = p.Code,
                    Name = p.Name,
                    Active = p.Active,
                    StatusFormatted = p.Active ? "Active" : "Disabled"
                });

            /// <summary>
            /// Returns the same query object with no filter added, for callers that expect a
            /// query-to-query function.
            /// </summary>
            internal IQueryable<ReferenceLaboratory> PassThroughLabs(IQueryable<ReferenceLaboratory> q) => q;

            /// <summary>
            /// Each Text reader returns the editor's Text property directly; no trimming or null
            /// handling is applied.
            /// </summary>
            internal string ReadEditorText01(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText02(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText03(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText04(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText05(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText06(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText07(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText08(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText09(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText10(AdvancedTextEdit editor) => editor.Text;

            /// <summary>
            /// These two read Value instead of Text, so a caller that needs the stored value rather
            /// than the displayed text must use one of them.
            /// </summary>
            internal string ReadEditorValue01(AdvancedTextEdit editor) => editor.Value;

            internal string ReadEditorValue02(AdvancedTextEdit editor) => editor.Value;

            internal string ReadEditorText11(AdvancedTextEdit editor) => editor.Text;

            internal string ReadEditorText12(AdvancedTextEdit editor) => editor.Text;

            /// <summary>
            /// DisplayedCells fits the width to the header and to the cells in rows currently on
            /// screen, so the width can change as the user scrolls.
            /// </summary>
            internal void SetAutoSizeDisplayedCells(GridColumnBuilder2<ReferenceLabDTO, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<ReferenceLabDTO, string> column)
            {
                // Only the header caption is set; width, editing and other settings stay as the
                // builder defaults them.
                column.WithCaption("Name");
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<ReferenceLabDTO, string> column)
            {
                column.WithCaption("Active");
            }

            internal void ApplyContactSort(IDtoQuery2<ContactDTO> query)
            {
                // The columns built by BuildContactSortChain form the primary key in descending
                // order; the ThenSortBy call follows with ColumnSortOrder.None, which carries no
                // direction.
                query.SortBy(BuildContactSortChain, ColumnSortOrder.Descending)
                    .ThenSortBy(ApplyContactSort, ColumnSortOrder.None);
            }

            internal void BuildContactSortChain(GridColumnConfigurator<ContactDTO> configurator)
            {
                // Columns appear in the order they are added: LastName, FirstName, Phone, then
                // ActiveDisplay. Only the last one gets a setup callback.
                configurator
                    .AddEditableColumn(c => c.LastName)
                    .AddEditableColumn(c => c.FirstName)
                    .AddEditableColumn(c => c.Phone)
                    .AddEditableColumn(c => c.ActiveDisplay, ConfigureActiveColumn);
            }

            internal void ConfigureActiveColumn(GridColumnBuilder2<ContactDTO, string> column)
            {
                column.WithCaption("Active");
            }

            // Both sort keys of ApplyPhysicianSecondarySort take the physician columns that
            // ApplyPhysicianPrimarySort's keys build.
            internal void OrderPhysiciansForDisplay(GridColumnConfigurator<PhysicianDTO> configurator) => ApplyPhysicianCodeSort(configurator);

            /// <summary>
            /// Passes the same configurator straight to ApplyPhysicianNameSort and adds nothing
            /// itself.
            /// </summary>
            internal void OrderPhysiciansByName(GridColumnConfigurator<PhysicianDTO> configurator) => ApplyPhysicianNameSort(configurator);
        }
    }
}
