/*
 * Base edit form whose save flow follows a template pattern. A save click calls SaveEntity, which
 * checks the overridable CanSave hook, builds an entity through CreateEntity, and stores it with
 * SettingsStore.SaveSetting. The form closes only when saving succeeds, while Cancel closes it
 * without saving. Derived forms override the virtual hooks, and the defaults allow saving a plain
 * object.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;

using LIS.Properties;

#nullable enable

namespace App.Billing
{
    [AreaAttribute(typeof(InstrumentMenuItem))]
    internal partial class EntityEditForm2 : ScannerForm
    {
        /// <summary>
        /// Each key is the same string passed as the zone id. FindSystemTimeZoneById throws if that
        /// zone is not installed, so a missing id fails construction of the form.
        /// </summary>
        private readonly Dictionary<string, TimeZoneInfo> timeZones = new Dictionary<string, TimeZoneInfo>()
        {
            {
                ResourceStrings.GetString2(199881),
                TimeZoneInfo.FindSystemTimeZoneById(ResourceStrings.GetString2(199881))
            },
            {
                ResourceStrings.GetString2(199924),
                TimeZoneInfo.FindSystemTimeZoneById(ResourceStrings.GetString2(199924))
            },
            {
                ResourceStrings.GetString2(199969),
                TimeZoneInfo.FindSystemTimeZoneById(ResourceStrings.GetString2(199969))
            },
            {
                ResourceStrings.GetString2(200012),
                TimeZoneInfo.FindSystemTimeZoneById(ResourceStrings.GetString2(200012))
            }
        };

        public EntityEditForm2()
            : base()
        {
            InitializeComponent();
        }

        protected virtual void InitializeData()
        {
        }

        protected virtual void ResetState()
        {
        }
        protected virtual object CreateEntity()
        {
            return new object();
        }

        protected virtual bool CanSave()
        {
            return true;
        }

        /// <summary>
        /// Returns silently when CanSave is false, leaving the form open with no message.
        /// </summary>
        protected virtual void SaveEntity()
        {
            if (!CanSave())
            {
                return;
            }

            object entity = CreateEntity();
            // Short-circuit evaluation keeps a null entity from reaching SaveSetting and counts it
            // as a failed save.
            bool saved = entity != default && SettingsStore.SaveSetting(entity);
            if (!saved)
            {
                DialogResult result = MessageDialogs.ShowMessage(
                    LIS.Properties.Resources.AddEntityFailed,
                    ReviewStage.Submitted,
                    MessageBoxButtons.OK,
                    string.Empty,
                    this
                );
                // After a failure the form stays open, so the entered data is kept for another
                // attempt.
                return;
            }

            Close();
        }

        protected virtual void OnSaveClick(object? sender, EventArgs e)
        {
            SaveEntity();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void OnCancelClick(object? sender, EventArgs e)
        {
            Close();
        }

    }
}
