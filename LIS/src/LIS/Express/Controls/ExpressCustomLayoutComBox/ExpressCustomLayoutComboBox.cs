/*
 * A user control pairs a combo box of saved layouts with an info button whose tooltip names the
 * applied layout. After Build receives a form value and a default layout, the list is filled off
 * the UI thread with the active layouts of that form owned by the current user, plus a blank entry
 * at index 0. Choosing an entry loads its bytes and raises ApplyLayout. Choosing the blank entry,
 * or pressing the refresh button, raises ApplyLayout with the stored default instead. The Save As
 * and Edit buttons raise GetLayout to capture the host's current layout, then open a
 * LayoutEditForm with it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Billing;
using AutoMapper.QueryableExtensions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls.ExpressCustomLayoutComBox
{
    /// <summary>
    /// => Custom Layout Component
    /// </summary>
    public class ExpressCustomLayoutComboBox : XtraUserControl
    {
        /// <summary>
        /// form filters the service query and is passed to LayoutEditForm. defaultLayout is what
        /// RestoreDefaultLayout hands back through ApplyLayout. Only Build sets them.
        /// </summary>
        private FormEnum form;
        private byte[] defaultLayout;
        /// <summary>
        /// Backing field for AppliedLayout. It is set true when a layout is chosen or saved and
        /// false on restore, separately from the AppliedCustomLayout setter, which only toggles
        /// buttons.
        /// </summary>
        private bool appliedlayout;

        private IContainer components = null;
        private SimpleButton btnToolTipView;
        private ComboBoxEdit cboLayout;

        #region Constructors

        /// <summary>
        /// Control builder method.
        /// </summary>
        public ExpressCustomLayoutComboBox()
        {
            InitializeComponent();
            // This must follow InitializeComponent because the setter looks up buttons created
            // there. It starts with the edit and refresh buttons disabled.
            AppliedCustomLayout = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Apply Layout
        /// </summary>
        public event EventHandler<LayoutEventArgs> ApplyLayout;

        /// <summary>
        /// GetLayoutBy
        /// </summary>
        public event EventHandler<LayoutEventArgs> GetLayout;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets if component is active.
        /// </summary>
        public bool Active { get; private set; }

        /// <summary>
        /// Gets a bool indicating if a custom layout was selected and applied
        /// </summary>
        public bool AppliedLayout
        {
            get { return appliedlayout; }
        }

        #endregion

        private byte[] GetDefaultLayoutFromParentComponent()
        {
            // The host is expected to fill e.Layout in its GetLayout handler. With no subscriber,
            // or a handler that leaves it null, the method throws.
            LayoutEventArgs e = new LayoutEventArgs();
            GetLayout?.Invoke(this, e);

            if (e.Layout == null)
                throw new Exception("Invalid default layout a the form.");

            return e.Layout;
        }

        private bool AppliedCustomLayout
        {
            set
            {
                // Buttons are found by the resource string used as both tooltip and Tag in
                // InitializeComponent. Single throws unless exactly one button carries each tag,
                // so those tags must stay unique.
                EditorButton editButton = cboLayout.Properties.Buttons.Where(a => a.Tag != null).Single(a => a.Tag.Equals(ResourceStrings.GetString2(161678))),
                       refreshButton = cboLayout.Properties.Buttons.Where(a => a.Tag != null).Single(a => a.Tag.Equals(ResourceStrings.GetString2(316419)));

                // The Save As button is not touched here, so it stays enabled.
                editButton.Enabled = refreshButton.Enabled = value;
            }
        }

        /// <summary>
        /// Loads the user's layouts into the combo box.
        /// </summary>
        private async Task Buildr()
        {
            // Clearing first lets repeated calls replace the list. The query runs in Task.Run;
            // when called from the UI thread, the await resumes there before the items are added.
            cboLayout.Properties.Items.Clear();
            List<CustomLayoutListItem> source = await GetComboBoxSourceData();
            cboLayout.Properties.Items.AddRange(source);
            // The placeholder with Id 0 is what the selection handlers treat as "no custom
            // layout".
            cboLayout.Properties.Items.Insert(0, new CustomLayoutListItem { Id = 0, Name = "" });
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="form">The form.</param>
        public async Task Build(FormEnum form, byte[] defaultLayout)
        {
            this.form = form;
            this.defaultLayout = defaultLayout;
            this.Active = true;

            // The handler is attached here rather than in InitializeComponent, so selection
            // changes before Build do not load layouts.
            this.cboLayout.SelectedIndexChanged += CboLayout_SelectedIndexChanged;
            await Buildr();
        }

        /// <summary>
        /// Restores default layout
        /// </summary>
        public void RestoreDefaultLayout()
        {
            ApplyLayout?.Invoke(this, new LayoutEventArgs(defaultLayout));
            // If the index was not 0, this raises SelectedIndexChanged. GetInM then calls back
            // into this method once; that pass sets index 0 again without a change, so it stops
            // there.
            this.cboLayout.SelectedIndex = 0;
            this.AppliedCustomLayout = false;
            this.btnToolTipView.ToolTip = String.Empty;
            this.appliedlayout = false;
        }

        /// <summary>
        /// Clean resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions2 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions3 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject9 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject10 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject11 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject12 = new SerializableAppearanceObject();
            this.btnToolTipView = new SimpleButton();
            this.cboLayout = new ComboBoxEdit();
            ((ISupportInitialize)(this.cboLayout.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnToolTipView
            // 
            this.btnToolTipView.BackgroundImageLayout = ImageLayout.None;
            this.btnToolTipView.ButtonStyle = BorderStyles.NoBorder;
            this.btnToolTipView.Dock = DockStyle.Right;
            this.btnToolTipView.ImageOptions.Image = Resources.info_icon_16;
            this.btnToolTipView.ImageOptions.Location = ImageLocation.MiddleCenter;
            this.btnToolTipView.Location = new Point(235, 0);
            this.btnToolTipView.Name = ResourceStrings.GetString2(384685);
            this.btnToolTipView.Size = new Size(23, 22);
            this.btnToolTipView.TabIndex = 96;
            // 
            // cboLayout
            // 
            this.cboLayout.Dock = DockStyle.Fill;
            this.cboLayout.Location = new Point(0, 0);
            this.cboLayout.Name = ResourceStrings.GetString2(384718);
            editorButtonImageOptions1.Image = Resources.Add;
            editorButtonImageOptions2.Image = Resources.edit_oclimg16;
            editorButtonImageOptions3.Image = Resources.refresh_16;
            this.cboLayout.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, ResourceStrings.GetString2(24113), ResourceStrings.GetString2(24113), null, ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, ResourceStrings.GetString2(161678), ResourceStrings.GetString2(161678), null, ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new KeyShortcut(Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, ResourceStrings.GetString2(316419), ResourceStrings.GetString2(316419), null, ToolTipAnchor.Default)});
            this.cboLayout.Properties.CharacterCasing = CharacterCasing.Upper;
            this.cboLayout.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cboLayout.Properties.ButtonClick += new ButtonPressedEventHandler(this.CboLayout_ButtonClick);
            this.cboLayout.Size = new Size(235, 22);
            this.cboLayout.TabIndex = 95;
            // 
            // ExpressCustomLayoutComboBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cboLayout);
            this.Controls.Add(this.btnToolTipView);
            this.Name = ResourceStrings.GetString2(384757);
            this.Size = new Size(258, 22);
            ((ISupportInitialize)(this.cboLayout.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This runs synchronously. CurrentUserId.Value throws if there is no current user. ToList
        /// executes the query inside the using block, before the service is disposed.
        /// </summary>
        private List<CustomLayoutListItem> GetSource()
        {
            using (CustomLayoutServices service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CustomLayoutServices>())
            {
                return service.GetAll()
                              .Where(a => a.Active && a.Form == form && a.UserId == UserAuthenticator.CurrentUserId.Value)
                              .ProjectTo<CustomLayoutListItem>(LIS.Automapper.LISMapper.Instance.ConfigurationProvider)
                              .ToList();
            }
        }

        private Task<List<CustomLayoutListItem>> GetComboBoxSourceData()
        {
            return Task.Run(() => GetSource());
        }

        private void CboLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GetInM();
        }

        /// <summary>
        /// CboLayout_ButtonClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CboLayout_ButtonClick(object sender,
                                                 DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Indices follow the order buttons are added in InitializeComponent: 0 is the
            // dropdown, 1 Save As, 2 Edit, 3 refresh. Index 0 is ignored, so opening the list does
            // nothing here.
            if (e.Button.Index == 0) return;
            if (e.Button.Index == 3)
            {
                RestoreDefaultLayout();
                return;
            }

            // The parent form is locked while the host's current layout is captured.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            byte[] currentLayout = GetDefaultLayoutFromParentComponent();
            using (LayoutEditForm customLayout = new LayoutEditForm(form))
            {
                switch (e.Button.Index)
                {
                    case 2: //Edit
                        if (cboLayout.SelectedItem != null)
                        {
                            // Only a saved layout (index above 0) preselects its page and receives
                            // the captured layout. With the blank entry selected, the dialog opens
                            // with neither.
                            if (cboLayout.SelectedIndex > 0)
                            {
                                CustomLayoutListItem selectedLayout = (CustomLayoutListItem)cboLayout.EditValue;
                                customLayout.DialogHost.SelectPage(selectedLayout.Id);
                                customLayout.SetLayoutData(currentLayout);
                            }
                        }
                        SplashHelper.CloseSplash(true);

                        customLayout.ShowDialog(this);

                        if (customLayout.SelectedLayout != null)
                        {
                            // The handler is detached so that replacing the item and reselecting
                            // it does not run GetInM and reload the layout. Setting index 0 and
                            // then SelectedItem makes the combo redisplay the replaced entry.
                            cboLayout.SelectedIndexChanged -= new EventHandler(this.CboLayout_SelectedIndexChanged);
                            cboLayout.Properties.Items[cboLayout.SelectedIndex] = customLayout.SelectedLayout;
                            cboLayout.SelectedIndex = 0;
                            cboLayout.SelectedItem = customLayout.SelectedLayout;
                            cboLayout.SelectedIndexChanged += new EventHandler(this.CboLayout_SelectedIndexChanged);
                        }
                        else if (customLayout.Updated)
                        {
                            // With no returned layout but Updated set, the whole list is rebuilt.
                            // The handler stays detached so that clearing and refilling the items
                            // does not trigger loading or restoring.
                            cboLayout.SelectedIndexChanged -= new EventHandler(this.CboLayout_SelectedIndexChanged);
                            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                            await Buildr();
                            SplashHelper.CloseSplash(true);
                            cboLayout.SelectedIndexChanged += new EventHandler(this.CboLayout_SelectedIndexChanged);
                        }
                        break;
                    case 1: //Save As
                        SplashHelper.CloseSplash(true);
                        // Save As always starts from the host's current layout captured above.
                        customLayout.SetLayoutData(currentLayout);
                        customLayout.ShowDialog(this);
                        if (customLayout.SelectedLayout != null)
                        {
                            cboLayout.SelectedIndexChanged -= new EventHandler(this.CboLayout_SelectedIndexChanged);
                            cboLayout.Properties.Items.Add(customLayout.SelectedLayout);
                            cboLayout.SelectedItem = customLayout.SelectedLayout;
                            // The flags and tooltip are set here directly because GetInM does not
                            // run while the handler is detached. Example: Name "Daily" with an
                            // empty Description gives "Daily"; with Description "Night" it gives
                            // "Daily - Night".
                            this.btnToolTipView.ToolTip = String.IsNullOrEmpty(customLayout.SelectedLayout.Description) ? customLayout.SelectedLayout.Name : $"{customLayout.SelectedLayout.Name} - {customLayout.SelectedLayout.Description}";
                            cboLayout.SelectedIndexChanged += new EventHandler(this.CboLayout_SelectedIndexChanged);
                            this.appliedlayout = true;
                            this.AppliedCustomLayout = true;
                        }
                        break;
                }
            }
        }

        #region Private methods

        /// <summary>
        /// getin
        /// </summary>
        private async void GetInM()
        {
            CustomLayoutListItem selectedLayout = null;
            byte[] localPreference;

            // SelectedItem is null when nothing is selected, for instance while items are cleared,
            // and then nothing happens.
            if (cboLayout.SelectedItem != null)
            {
                if (cboLayout.SelectedIndex > 0)
                {
                    var item = cboLayout.EditValue;
                    selectedLayout = (CustomLayoutListItem)item;
                    SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                    // The flags are set before the await, so the edit and refresh buttons enable
                    // while the bytes are still loading.
                    this.appliedlayout = true;
                    this.AppliedCustomLayout = true;

                    localPreference = await GetLayoutById(selectedLayout.Id);

                    // This is raised after the await, so handlers receive the fetched bytes for
                    // selectedLayout.Id.
                    ApplyLayout?.Invoke(this, new LayoutEventArgs(localPreference));
                    this.btnToolTipView.ToolTip = String.IsNullOrEmpty(selectedLayout.Description) ? selectedLayout.Name : selectedLayout.Name + " - " + selectedLayout.Description;
                    SplashHelper.CloseSplash(true);
                    return;
                }
                // Selecting the blank entry at index 0 returns the host to its default layout.
                this.RestoreDefaultLayout();
            }
        }

        /// <summary>
        /// This loads one layout's stored bytes on a thread-pool thread. A new service is created
        /// and disposed for each call.
        /// </summary>
        private Task<byte[]> GetLayoutById(int id)
        {
            return Task.Run(() =>
            {
                using (CustomLayoutServices service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CustomLayoutServices>())
                {
                    return service.GetLayoutById(id);
                }
            });
        }

        #endregion Private methods
    }
}
