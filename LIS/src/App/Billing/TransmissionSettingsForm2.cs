/*
 * A settings form that edits four notification destination lists (stat, time test, standing order
 * and contact portal) and a header text. The constructor builds the controls, then fills one text
 * box per list from SettingsStore. Each list has its own button handler. It loads the current
 * settings off the UI thread, opens a RelationSearchForm with the stored destination ids
 * preselected, and on OK saves the chosen ids through NotificationService at once and redraws that
 * text box. Accept saves only the header and closes. Cancel just closes, so list changes already
 * saved stay in place.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Settings;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(InstrumentMenuItem))]
    internal class TransmissionSettingsForm2 : ScannerForm
    {
        private IContainer components;
        private PanelControl panelControlButtons;
        private PanelControl panelControlContent;
        private AdvancedTextEdit textEditHeader;
        private LabelControl labelControlHeader;
        private SimpleButton simpleButtonContactPortal;
        /// <summary>
        /// Shows the contact portal list; it is written by SubInSelectDestinationButtonClick2.
        /// </summary>
        private AdvancedTextEdit textEditDestination3;
        private LabelControl labelControlContactPortal;
        private SimpleButton simpleButtonStandingOrder;
        /// <summary>
        /// Shows the standing order list; it is written by SubInSelectDestinationButtonClick1.
        /// </summary>
        private AdvancedTextEdit textEditDestination2;
        private LabelControl labelControlStandingOrder;
        private SimpleButton simpleButtonTimeTest;
        /// <summary>
        /// Shows the time test list; it is written by SubInSelectDestinationButtonClick.
        /// </summary>
        private AdvancedTextEdit textEditDestination1;
        private LabelControl labelControlTimeTest;
        private SimpleButton simpleButtonStat;
        /// <summary>
        /// Shows the stat list; it is written by SubInSelectDestinationButtonClick3.
        /// </summary>
        private AdvancedTextEdit textEditDestination4;
        private LabelControl labelControlStat;
        private SimpleButton simpleButtonAccept;
        private SimpleButton simpleButtonCancel;

        public TransmissionSettingsForm2()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the text boxes it fills are created
            // there.
            InitializeSettings();
        }

        void InitializeSettings()
        {
            // Unlike the button handlers, this read runs synchronously on the UI thread while the
            // form is being constructed.
            EmailDestinations setting = SettingsStore.GetNotificationSetting();

            // Each destination is shown as its lowercased email if its type is Email, otherwise as
            // its fax. Entries are joined with a resource-supplied separator, so an empty list
            // gives an empty box.
            textEditDestination4.Text = string.Join(ResourceStrings.GetString2(6230), setting.StatEmail.Select(p => p.Type == DestinationType.Email ? p.Email.ToLower() : p.Fax));
            textEditDestination1.Text = string.Join(ResourceStrings.GetString2(6230), setting.TimeTestEmail.Select(p => p.Type == DestinationType.Email ? p.Email.ToLower() : p.Fax));
            textEditDestination2.Text = string.Join(ResourceStrings.GetString2(6230), setting.StandingOrderEmail.Select(p => p.Type == DestinationType.Email ? p.Email.ToLower() : p.Fax));
            textEditDestination3.Text = string.Join(ResourceStrings.GetString2(6230), setting.ContactPortalEmail.Select(p => p.Type == DestinationType.Email ? p.Email.ToLower() : p.Fax));
            // The header is shown as stored; its editor is set to upper case in
            // InitializeComponent.
            textEditHeader.Text = setting.Header;
        }

        /// <summary>
        /// Time test list picker. The three handlers below follow the same steps for the other
        /// lists, changing only the settings collection, the service setter and the target text
        /// box.
        /// </summary>
        private async void SubInSelectDestinationButtonClick(object sender, EventArgs e)
        {
            // The locked splash keeps the form from taking input while settings load in the
            // background.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396000), false, false, ParentFormState.Locked);

            // Load the current notification settings.
            EmailDestinations setting = await Task.Run(() => SettingsStore.GetNotificationSetting());

            // The using block disposes the dialog on every exit, including the early return on
            // cancel.
            using (RelationSearchForm destinationListDialog = new RelationSearchForm())
            {
                // The splash is closed before the dialog opens, so the dialog is not hidden behind
                // it.
                SplashHelper.CloseSplash(true);

                // Initialize data source.
                IRelationDiagram diagram = destinationListDialog.ShowSearchDialog<DestinationDTO, DestinationGlassDTO, DestinationForm>(setting.TimeTestEmail.Select(p => p.Id).ToList(), ResourceStrings.GetString2(396069), SortDestinations, false);

                // Any result other than OK leaves both the stored setting and the text box
                // unchanged.
                if (WinFormsHelpers.ShowDialogTracked(destinationListDialog, this) != DialogResult.OK)
                {
                    return;
                }

                // The active items replace the whole list rather than adding to it. For example,
                // if ids 3 and 7 were stored and only 7 stays active, just 7 is saved.
                IEnumerable<DestinationGlassDTO> destinationDataTransfers = diagram.GetActiveItems<DestinationGlassDTO>();

                // A service instance is created for this one save and disposed right after it.
                using (NotificationService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<NotificationService>())
                {
                    // The save runs on a worker thread. Awaiting it from this WinForms handler
                    // resumes on the UI thread, so the text box update below is allowed.
                    await Task.Run(() => service.SetTimeTestDestinationSetting(destinationDataTransfers.Select(p => p.Id)));
                }

                // Here a non-email entry is shown by its ContactInfo, while InitializeSettings
                // uses Fax for the same case.
                textEditDestination1.Text = string.Join(ResourceStrings.GetString2(6230), destinationDataTransfers.Select(p => p.Type == DestinationType.Email ? p.Email.ToLower() : p.ContactInfo));
            }
        }

        /// <summary>
        /// Standing order list picker: it saves through SetStandingOrderDestinationSetting and
        /// refreshes textEditDestination2.
        /// </summary>
        private async void SubInSelectDestinationButtonClick1(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395772), false, false, ParentFormState.Locked);

            // Load the current notification settings.
            EmailDestinations setting = await Task.Run(() => SettingsStore.GetNotificationSetting());

            using (RelationSearchForm destinationListDialog = new RelationSearchForm())
            {
                SplashHelper.CloseSplash(true);

                // Initialize data source.
                IRelationDiagram diagram = destinationListDialog.ShowSearchDialog<DestinationDTO, DestinationGlassDTO, DestinationForm>(setting.StandingOrderEmail.Select(p => p.Id).ToList(), ResourceStrings.GetString2(395851), SortDestinations, false);

                if (WinFormsHelpers.ShowDialogTracked(destinationListDialog, this) != DialogResult.OK)
                {
                    return;
                }

                IEnumerable<DestinationGlassDTO> destinationDataTransfers = diagram.GetActiveItems<DestinationGlassDTO>();

                using (NotificationService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<NotificationService>())
                {
                    await Task.Run(() => service.SetStandingOrderDestinationSetting(destinationDataTransfers.Select(p => p.Id)));
                }

                textEditDestination2.Text = string.Join(ResourceStrings.GetString2(6230), destinationDataTransfers.Select(p => p.Type == DestinationType.Email ? p.Email.ToLower() : p.ContactInfo));
            }
        }
        /// <summary>
        /// Contact portal list picker: it saves through SetContactPortalDestinationSetting and
        /// refreshes textEditDestination3.
        /// </summary>
        private async void SubInSelectDestinationButtonClick2(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395638), false, false, ParentFormState.Locked);

            // Load the current notification settings.
            EmailDestinations setting = await Task.Run(() => SettingsStore.GetNotificationSetting());

            using (RelationSearchForm destinationListDialog = new RelationSearchForm())
            {
                SplashHelper.CloseSplash(true);

                // Initialize data source.
                IRelationDiagram diagram = destinationListDialog.ShowSearchDialog<DestinationDTO, DestinationGlassDTO, DestinationForm>(setting.ContactPortalEmail.Select(p => p.Id).ToList(), ResourceStrings.GetString2(395717), SortDestinations, false);

                if (WinFormsHelpers.ShowDialogTracked(destinationListDialog, this) != DialogResult.OK)
                {
                    return;
                }

                IEnumerable<DestinationGlassDTO> destinationDataTransfers = diagram.GetActiveItems<DestinationGlassDTO>();

                using (NotificationService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<NotificationService>())
                {
                    await Task.Run(() => service.SetContactPortalDestinationSetting(destinationDataTransfers.Select(p => p.Id)));
                }

                textEditDestination3.Text = string.Join(ResourceStrings.GetString2(6230), destinationDataTransfers.Select(p => p.Type == DestinationType.Email ? p.Email.ToLower() : p.ContactInfo));
            }
        }
        /// <summary>
        /// Stat list picker: it saves through SetStatNotificationSetting and refreshes
        /// textEditDestination4.
        /// </summary>
        private async void SubInSelectDestinationButtonClick3(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395906), false, false, ParentFormState.Locked);

            // Load the current notification settings.
            EmailDestinations setting = await Task.Run(() => SettingsStore.GetNotificationSetting());

            using (RelationSearchForm destinationListDialog = new RelationSearchForm())
            {
                SplashHelper.CloseSplash(true);

                // Initialize data source.
                IRelationDiagram diagram = destinationListDialog.ShowSearchDialog<DestinationDTO, DestinationGlassDTO, DestinationForm>(setting.StatEmail.Select(p => p.Id).ToList(), ResourceStrings.GetString2(395965), SortDestinations, false);

                if (WinFormsHelpers.ShowDialogTracked(destinationListDialog, this) != DialogResult.OK)
                {
                    return;
                }

                IEnumerable<DestinationGlassDTO> destinationDataTransfers = diagram.GetActiveItems<DestinationGlassDTO>();

                using (NotificationService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<NotificationService>())
                {
                    await Task.Run(() => service.SetStatNotificationSetting(destinationDataTransfers.Select(p => p.Id)));
                }

                textEditDestination4.Text = string.Join(ResourceStrings.GetString2(6230), destinationDataTransfers.Select(p => p.Type == DestinationType.Email ? p.Email.ToLower() : p.ContactInfo));
            }
        }

        /// <summary>
        /// Only the header is saved here, because each destination list was saved when its dialog
        /// was confirmed.
        /// </summary>
        private async void HeaderAcceptButtonClick(object sender, EventArgs e)
        {
            using (NotificationService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<NotificationService>())
            {
                await Task.Run(() => service.SaveHeader(textEditHeader.Text));
            }

            // Close runs only after the header save has finished; if the save throws, the form
            // stays open.
            Close();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            // Nothing is rolled back here, so destination lists saved earlier in this session keep
            // their new values.
            Close();
        }

        /// <summary>
        /// Passed to each search dialog as its sort setup. Both the primary and the secondary
        /// ordering are descending and take their columns from AddDestinationColumns.
        /// </summary>
        private static void SortDestinations(IDtoQuery<DestinationDTO, DestinationGlassDTO> query)
        {
            query.OrderBy(AddDestinationColumns, ColumnSortOrder.Descending).ThenOrderBy(AddDestinationColumns, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Selects the Code, Name and Email columns of the destination grid rows as the columns the
        /// sort above uses.
        /// </summary>
        private static void AddDestinationColumns(GridColumnConfigurator<DestinationGlassDTO> columns)
        {
            columns.AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.Email, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing explicitly and only if it
            // exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size layout (839 by 275) and wires the handlers. The stat button goes
        /// to Click3, time test to the unsuffixed handler, contact portal to Click2, and the hidden
        /// standing order button to Click1. The destination boxes force lower case and the header
        /// box forces upper case.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TransmissionSettingsForm2));
            panelControlButtons = new PanelControl();
            simpleButtonCancel = new SimpleButton();
            simpleButtonAccept = new SimpleButton();
            textEditDestination3 = new AdvancedTextEdit();
            labelControlContactPortal = new LabelControl();
            panelControlContent = new PanelControl();
            textEditHeader = new AdvancedTextEdit();
            labelControlHeader = new LabelControl();
            simpleButtonContactPortal = new SimpleButton();
            simpleButtonStandingOrder = new SimpleButton();
            textEditDestination2 = new AdvancedTextEdit();
            labelControlStandingOrder = new LabelControl();
            simpleButtonTimeTest = new SimpleButton();
            textEditDestination1 = new AdvancedTextEdit();
            labelControlTimeTest = new LabelControl();
            simpleButtonStat = new SimpleButton();
            textEditDestination4 = new AdvancedTextEdit();
            labelControlStat = new LabelControl();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)panelControlButtons).BeginInit();
            panelControlButtons.SuspendLayout();
            ((ISupportInitialize)textEditDestination3.Properties).BeginInit();
            ((ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((ISupportInitialize)textEditHeader.Properties).BeginInit();
            ((ISupportInitialize)textEditDestination2.Properties).BeginInit();
            ((ISupportInitialize)textEditDestination1.Properties).BeginInit();
            ((ISupportInitialize)textEditDestination4.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(805, 4);
            // 
            // panelControlButtons
            // 
            panelControlButtons.BorderStyle = BorderStyles.NoBorder;
            panelControlButtons.Controls.Add(simpleButtonCancel);
            panelControlButtons.Controls.Add(simpleButtonAccept);
            panelControlButtons.Dock = DockStyle.Bottom;
            panelControlButtons.Location = new Point(0, 180);
            panelControlButtons.Name = ResourceStrings.GetString2(148385);
            panelControlButtons.Size = new Size(805, 33);
            panelControlButtons.TabIndex = 0;
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new Point(718, 6);
            simpleButtonCancel.Name = ResourceStrings.GetString2(106276);
            simpleButtonCancel.Size = new Size(75, 23);
            simpleButtonCancel.TabIndex = 1;
            simpleButtonCancel.Text = ResourceStrings.GetString2(106295);
            simpleButtonCancel.Click += new EventHandler(CancelButtonClick);
            // 
            // simpleButtonAccept
            // 
            simpleButtonAccept.Location = new Point(619, 6);
            simpleButtonAccept.Name = ResourceStrings.GetString2(108161);
            simpleButtonAccept.Size = new Size(75, 23);
            simpleButtonAccept.TabIndex = 0;
            simpleButtonAccept.Text = ResourceStrings.GetString2(108172);
            simpleButtonAccept.Click += new EventHandler(HeaderAcceptButtonClick);
            // 
            // textEditDestination3
            // 
            textEditDestination3.CharacterCasing = CharacterCasing.Lower;
            textEditDestination3.Format = TextFormat.Text;
            textEditDestination3.Location = new Point(150, 83);
            textEditDestination3.Name = ResourceStrings.GetString2(197294);
            textEditDestination3.Properties.CharacterCasing = CharacterCasing.Lower;
            textEditDestination3.SaveLiteral = true;
            textEditDestination3.Size = new Size(610, 20);
            textEditDestination3.TabIndex = 4;
            // 
            // labelControlContactPortal
            // 
            labelControlContactPortal.Appearance.FontSizeDelta = 1;
            labelControlContactPortal.Appearance.Options.UseFont = true;
            labelControlContactPortal.Location = new Point(12, 86);
            labelControlContactPortal.Name = ResourceStrings.GetString2(188171);
            labelControlContactPortal.Size = new Size(125, 14);
            labelControlContactPortal.TabIndex = 12;
            labelControlContactPortal.Text = ResourceStrings.GetString2(197329);
            // 
            // panelControlContent
            // 
            panelControlContent.BorderStyle = BorderStyles.NoBorder;
            panelControlContent.Controls.Add(textEditHeader);
            panelControlContent.Controls.Add(labelControlHeader);
            panelControlContent.Controls.Add(simpleButtonContactPortal);
            panelControlContent.Controls.Add(textEditDestination3);
            panelControlContent.Controls.Add(labelControlContactPortal);
            panelControlContent.Controls.Add(simpleButtonStandingOrder);
            panelControlContent.Controls.Add(textEditDestination2);
            panelControlContent.Controls.Add(labelControlStandingOrder);
            panelControlContent.Controls.Add(simpleButtonTimeTest);
            panelControlContent.Controls.Add(textEditDestination1);
            panelControlContent.Controls.Add(labelControlTimeTest);
            panelControlContent.Controls.Add(simpleButtonStat);
            panelControlContent.Controls.Add(textEditDestination4);
            panelControlContent.Controls.Add(labelControlStat);
            panelControlContent.Dock = DockStyle.Fill;
            panelControlContent.Location = new Point(0, 4);
            panelControlContent.Name = ResourceStrings.GetString2(197372);
            panelControlContent.Size = new Size(805, 176);
            panelControlContent.TabIndex = 1;
            // 
            // textEditHeader
            // 
            textEditHeader.Format = TextFormat.Text;
            textEditHeader.Location = new Point(150, 113);
            textEditHeader.Name = ResourceStrings.GetString2(197395);
            textEditHeader.Properties.CharacterCasing = CharacterCasing.Upper;
            textEditHeader.SaveLiteral = true;
            textEditHeader.Size = new Size(610, 20);
            textEditHeader.TabIndex = 5;
            // 
            // labelControlHeader
            // 
            labelControlHeader.Appearance.FontSizeDelta = 1;
            labelControlHeader.Appearance.Options.UseFont = true;
            labelControlHeader.Location = new Point(12, 116);
            labelControlHeader.Name = ResourceStrings.GetString2(197432);
            labelControlHeader.Size = new Size(39, 14);
            labelControlHeader.TabIndex = 15;
            labelControlHeader.Text = ResourceStrings.GetString2(197461);
            // 
            // simpleButtonContactPortal
            // 
            simpleButtonContactPortal.ImageOptions.Image = Resources.Destinations_16;
            simpleButtonContactPortal.Location = new Point(768, 81);
            simpleButtonContactPortal.Name = ResourceStrings.GetString2(197474);
            simpleButtonContactPortal.Size = new Size(24, 24);
            simpleButtonContactPortal.TabIndex = 10;
            simpleButtonContactPortal.Click += new EventHandler(SubInSelectDestinationButtonClick2);
            // 
            // simpleButtonStandingOrder
            // 
            simpleButtonStandingOrder.ImageOptions.Image = Resources.Destinations_16;
            simpleButtonStandingOrder.Location = new Point(768, 80);
            simpleButtonStandingOrder.Name = ResourceStrings.GetString2(197507);
            simpleButtonStandingOrder.Size = new Size(24, 24);
            simpleButtonStandingOrder.TabIndex = 8;
            simpleButtonStandingOrder.Visible = false;
            simpleButtonStandingOrder.Click += new EventHandler(SubInSelectDestinationButtonClick1);
            // 
            // textEditDestination2
            // 
            textEditDestination2.CharacterCasing = CharacterCasing.Lower;
            textEditDestination2.Format = TextFormat.Text;
            textEditDestination2.Location = new Point(150, 82);
            textEditDestination2.Name = ResourceStrings.GetString2(197552);
            textEditDestination2.Properties.CharacterCasing = CharacterCasing.Lower;
            textEditDestination2.SaveLiteral = true;
            textEditDestination2.Size = new Size(610, 20);
            textEditDestination2.TabIndex = 2;
            textEditDestination2.Visible = false;
            // 
            // labelControlStandingOrder
            // 
            labelControlStandingOrder.Appearance.FontSizeDelta = 1;
            labelControlStandingOrder.Appearance.Options.UseFont = true;
            labelControlStandingOrder.Location = new Point(12, 85);
            labelControlStandingOrder.Name = ResourceStrings.GetString2(193091);
            labelControlStandingOrder.Size = new Size(127, 14);
            labelControlStandingOrder.TabIndex = 6;
            labelControlStandingOrder.Text = ResourceStrings.GetString2(197587);
            labelControlStandingOrder.Visible = false;
            // 
            // simpleButtonTimeTest
            // 
            simpleButtonTimeTest.ImageOptions.Image = Resources.Destinations_16;
            simpleButtonTimeTest.Location = new Point(768, 50);
            simpleButtonTimeTest.Name = ResourceStrings.GetString2(197630);
            simpleButtonTimeTest.Size = new Size(24, 24);
            simpleButtonTimeTest.TabIndex = 7;
            simpleButtonTimeTest.Click += new EventHandler(SubInSelectDestinationButtonClick);
            // 
            // textEditDestination1
            // 
            textEditDestination1.CharacterCasing = CharacterCasing.Lower;
            textEditDestination1.Format = TextFormat.Text;
            textEditDestination1.Location = new Point(150, 52);
            textEditDestination1.Name = ResourceStrings.GetString2(197675);
            textEditDestination1.Properties.CharacterCasing = CharacterCasing.Lower;
            textEditDestination1.SaveLiteral = true;
            textEditDestination1.Size = new Size(610, 20);
            textEditDestination1.TabIndex = 1;
            // 
            // labelControlTimeTest
            // 
            labelControlTimeTest.Appearance.FontSizeDelta = 1;
            labelControlTimeTest.Appearance.Options.UseFont = true;
            labelControlTimeTest.Location = new Point(12, 55);
            labelControlTimeTest.Name = ResourceStrings.GetString2(197724);
            labelControlTimeTest.Size = new Size(121, 14);
            labelControlTimeTest.TabIndex = 3;
            labelControlTimeTest.Text = ResourceStrings.GetString2(197753);
            // 
            // simpleButtonStat
            // 
            simpleButtonStat.ImageOptions.Image = Resources.Destinations_16;
            simpleButtonStat.Location = new Point(768, 19);
            simpleButtonStat.Name = ResourceStrings.GetString2(197798);
            simpleButtonStat.Size = new Size(24, 24);
            simpleButtonStat.TabIndex = 6;
            simpleButtonStat.Click += new EventHandler(SubInSelectDestinationButtonClick3);
            // 
            // textEditDestination4
            // 
            textEditDestination4.CharacterCasing = CharacterCasing.Lower;
            textEditDestination4.Format = TextFormat.Text;
            textEditDestination4.Location = new Point(150, 21);
            textEditDestination4.Name = ResourceStrings.GetString2(197835);
            textEditDestination4.Properties.CharacterCasing = CharacterCasing.Lower;
            textEditDestination4.SaveLiteral = true;
            textEditDestination4.Size = new Size(610, 20);
            textEditDestination4.TabIndex = 0;
            // 
            // labelControlStat
            // 
            labelControlStat.Appearance.FontSizeDelta = 1;
            labelControlStat.Appearance.Options.UseFont = true;
            labelControlStat.Location = new Point(12, 24);
            labelControlStat.Name = ResourceStrings.GetString2(197876);
            labelControlStat.Size = new Size(88, 14);
            labelControlStat.TabIndex = 0;
            labelControlStat.Text = ResourceStrings.GetString2(197905);
            // 
            // TransmissionSettingsForm2
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(805, 213);
            Controls.Add(panelControlContent);
            Controls.Add(panelControlButtons);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(197940));
            IconOptions.ShowIcon = false;
            MaximumSize = new Size(839, 275);
            MinimumSize = new Size(839, 275);
            Name = ResourceStrings.GetString2(198031);
            Resizable = false;
            Text = ResourceStrings.GetString2(130112);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(panelControlButtons, 0);
            Controls.SetChildIndex(panelControlContent, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)panelControlButtons).EndInit();
            panelControlButtons.ResumeLayout(false);
            ((ISupportInitialize)textEditDestination3.Properties).EndInit();
            ((ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            panelControlContent.PerformLayout();
            ((ISupportInitialize)textEditHeader.Properties).EndInit();
            ((ISupportInitialize)textEditDestination2.Properties).EndInit();
            ((ISupportInitialize)textEditDestination1.Properties).EndInit();
            ((ISupportInitialize)textEditDestination4.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
