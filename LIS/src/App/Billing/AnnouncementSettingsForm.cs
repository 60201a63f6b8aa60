/*
 * Edits web portal announcements (text, a date range and a logged-in-only flag) and lists them in
 * a grid. setupDetailsDialog hands a fluent set of callbacks to LoadEntities: AddSaved copies a
 * DTO into the controls, AddValueChanged copies the controls back into the DTO, AddValidating
 * clears all three inputs, and AddLoaded flags missing or inverted values as field errors. The
 * grid shows five text columns with multi-select.
 */
#pragma warning disable CS1587

namespace App.Billing
{
    using System;
    using System.Windows.Forms;

    using System.Linq.Expressions;

    using MIVITIX.Core.Shared;

    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Settings;
    using MIVITIX.Core.Domain.Data;

    [AreaAttribute(typeof(LocaleEntry17))]
    internal partial class AnnouncementSettingsForm : EntityEditForm
    {
        public AnnouncementSettingsForm()
        {
            // InitializeComponent must run first, because setupDetailsDialog passes
            // meAnnouncementText to BindControl as an object, and that field is null until the
            // designer code creates it.
            InitializeComponent();
            setupDetailsDialog();
        }

        private void setupDetailsDialog()
        {
            // The three type arguments are the DTO being edited, the model and the row type whose
            // properties feed the grid columns below.
            this.LoadEntities<WebPortalAnnouncementDTO, AnnouncementModel, AnnouncementDisplayModel>(
                editor => editor
                    .AddSaved(
                        dto =>
                        {
                            meAnnouncementText.Text = dto.AnnouncementText;
                            // ToLocalTime treats an Unspecified DateTime as UTC, so a stored 08:00
                            // with no kind shows as 09:00 at UTC+1.
                            this.dpPeriod.StartDate = dto.StartDate.ToLocalTime();
                            this.dpPeriod.EndDate = dto.EndDate.ToLocalTime();
                            ceOnlyAuthenticated.Checked = dto.ShowToLoggedUsersOnly;
                        }
                    )
                    .AddValueChanged(
                        (dto, _) =>
                        {
                            // Trimming here means text of only spaces reaches the DTO as empty.
                            dto.AnnouncementText = meAnnouncementText.Text.Trim();
                            dto.StartDate = this.dpPeriod.StartDate.Value;
                            dto.EndDate = this.dpPeriod.EndDate.Value;
                            dto.ShowToLoggedUsersOnly = ceOnlyAuthenticated.Checked;
                        }
                    )
                    .AddValidating((sender, e) =>
                    {
                        // The callback resets every input to blank, with the checkbox unticked.
                        meAnnouncementText.Clear();
                        this.dpPeriod.ResetDates();
                        ceOnlyAuthenticated.Checked = false;
                    }, true)
                    .AddLoaded(vp =>
                    {
                        // Each failed check sets a field error and HasErrors, and no check returns
                        // early, so all failures are marked in one pass.
                        if (string.IsNullOrWhiteSpace(meAnnouncementText.Text)) { SetFieldError(meAnnouncementText, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight); vp.HasErrors = true; }
                        if (this.dpPeriod.StartDate == null) { SetFieldError(this.dpPeriod, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight); vp.HasErrors = true; }
                        if (this.dpPeriod.EndDate == null) { SetFieldError(this.dpPeriod, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight); vp.HasErrors = true; }
                        // Runs only when both dates exist; a start of the 10th and an end of the
                        // 5th fails, while equal dates pass because the comparison is strict.
                        if (this.dpPeriod.StartDate != null && this.dpPeriod.EndDate != null && this.dpPeriod.StartDate > this.dpPeriod.EndDate) { SetFieldError(this.dpPeriod, ReviewStage.Submitted, global::LIS.Properties.Resources.DateRangeStartDateGreaterThanEndDate, ErrorIconAlignment.MiddleRight); vp.HasErrors = true; }
                    })
                    .BindControl(dto => dto.AnnouncementText, meAnnouncementText, tb => tb.Text, null)
                    .AddGridLoaded(gc => gc
                        .WithMultiSelect(true)
                        .AddColumn(row => row.AnnouncementText, col => col.WithCaption("AAAAA"), null, null, null, false, Priority2.None, null, false)
                        .AddColumn(row => row.StartDateText, col => col.WithCaption("BBBBB"), null, null, null, false, Priority2.None, null, false)
                        .AddColumn(row => row.EndDateText, col => col.WithCaption("CCCCC"), null, null, null, false, Priority2.None, null, false)
                        .AddColumn(row => row.VisibilityText, col => col.WithCaption("DDDDD"), null, null, null, false, Priority2.None, null, false)
                        .AddColumn(row => row.StatusFormatted, col => col.WithCaption("EEEEE"), null, null, null, false, Priority2.None, null, false)
                    ),
                null,
                false,
                true
            );
        }
    }
}
