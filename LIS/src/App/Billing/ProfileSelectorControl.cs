using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Profiles;

namespace App.Billing
{
    /// <summary>
    /// The login form's profile chooser: the account's profiles by name. Shared profiles are offered
    /// only while shared use is allowed (the Windows service is installed on this machine); the
    /// first profile is chosen when none is.
    /// </summary>
    internal class ProfileSelectorControl : XtraUserControl
    {
        private readonly ComboBox list = new ComboBox
        {
            Dock = DockStyle.Top,
            DropDownStyle = ComboBoxStyle.DropDownList,
            DisplayMember = nameof(ProfileMetadata.Name)
        };

        private List<ProfileMetadata> profiles = new List<ProfileMetadata>();
        private bool sharedTypeAllowed = true;

        public ProfileSelectorControl()
        {
            Controls.Add(list);
        }

        public ProfileMetadata SelectedProfile => list.SelectedItem as ProfileMetadata;

        public Guid? SelectedProfileId
        {
            get => SelectedProfile?.Identifier;
            set => list.SelectedItem = list.Items.Cast<ProfileMetadata>().FirstOrDefault(profile => profile.Identifier == value);
        }

        public void SetProfiles(IEnumerable<ProfileMetadata> accountProfiles)
        {
            profiles = accountProfiles.ToList();
            Fill();
        }

        public void SetSharedTypeAllowed(bool allowed)
        {
            sharedTypeAllowed = allowed;
            Fill();
        }

        private void Fill()
        {
            Guid? selectedId = SelectedProfileId;
            list.Items.Clear();
            foreach (ProfileMetadata profile in profiles.Where(profile => sharedTypeAllowed || profile.Type != ProfileType.Shared))
            {
                list.Items.Add(profile);
            }

            SelectedProfileId = selectedId;
            if (list.SelectedIndex < 0 && list.Items.Count > 0)
            {
                list.SelectedIndex = 0;
            }
        }
    }
}
