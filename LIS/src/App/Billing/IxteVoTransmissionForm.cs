/*
 * Shows the publisher transmission records of one order in a grid and lets the user export the
 * stored messages of the selected rows to a CSV file. The constructor captures the order id in a
 * query filter, then builds the grid from the transmission service's entities, its column layout
 * and an "Export Messages" bar item. One helper reads the selected rows back from the grid view.
 * That selection is used twice: when the grid raises PrintRequested, to enable or disable the
 * export item, and on click, where each row's GZip-compressed message is decompressed, decoded as
 * UTF-8 and written as one line per message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LIS;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Interfaces;
using MIVITIX.LIS.Network.Tcp.Core.Compresion;
using MIVITIX.LIS.Network.Tcp.Core.Compresion.Impl;

namespace App.Billing
{
    internal class IxteVoTransmissionForm : GridForm
    {
        private const string DateFormat = "MM/dd/yyyy hh:mm tt";

        private readonly IProviderService _providerService = null;
        /// <summary>
        /// Held as an expression tree rather than a delegate so that Where composes it into the
        /// service's queryable, and the filter becomes part of the query the grid runs.
        /// </summary>
        private readonly Expression<Func<LfPublisherTransmission, bool>> _entitiesFilter;
        /// <summary>
        /// This name ties the export bar item to SetButtonEnable, which toggles availability by
        /// name, so both must keep the same value.
        /// </summary>
        private readonly string _securityPropertyName;

        public IxteVoTransmissionForm(int orderId)
        {
            _securityPropertyName = "mpExportMessage";

            InitializeComponent();
            // In the designer, the method returns before services are resolved or the grid is
            // bound, so the filter stays unset there.
            if (DesignMode) return;

            _providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            _entitiesFilter = trn => trn.OrderId == orderId;
            InitializeGrids();
        }

        public override string Text
            => "IxteVo Publisher Console";

        #region grids

        private void InitializeGrids()
        {
            InitializeTransmissionsShippingStatusGridInformation();
        }


        private void InitializeTransmissionsShippingStatusGridInformation()
        {
            var svc = _providerService.Create<LpPublisherTransmissionService>();
            // This only builds the query; nothing runs until the grid binds the rows.
            var entities = svc.GetAllEntities().Where(_entitiesFilter);

            LoadGrid<LfPublisherTransmission, LpPublisherTransmissionDTO>(query => query, editor => editor
                .SetShowStatus(false)
                .OnQueryBuilt(grid => grid
                    .BindRows(entities, LpPublisherTransmissionService.Projection(), GridDataSourceType.FeedBack)
                    .ConfigureColumn(dto => dto.GroupId, column => column.WithCaption("Group Id").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(90), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(dto => dto.CurrentDelivery, column => column.WithCaption("Current Delivery").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(dto => dto.MaxDeliveries, column => column.WithCaption("Max Deliveries").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(dto => dto.LastSentToIxteVoInLocalTime, column => column.WithCaption("Last Sent").WithWidth(120).WithDisplayFormat("g"), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(dto => dto.Status, column => column.WithCaption("Status").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(120), null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem
                    {
                        Caption = "Export Messages",
                        Image = LIS.Properties.Resources.ArrowDown_img16,
                        Name = _securityPropertyName,
                        ClickEvent = recreateSendTransmissionBarButtonItem_ItemClick
                    })), null, true, true);

            // Overrides the true value set in InitializeComponent, so the bound rows are not
            // refreshed automatically.
            reportGrid.AutoRefresh = false;
            // Each time the grid raises this event, the export item's availability is recomputed
            // from the current selection.
            reportGrid.PrintRequested += reportGrid_PrintRequested;
        }

        private void reportGrid_PrintRequested(object sender, SelectedRowsEventArgs e)
        {
            SetButtonEnable();
        }

        private void recreateSendTransmissionBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var transmissions = GetSelectedTransmissions().Where(item => item.Message != null).ToList();
            // Rows without a stored message are dropped; if none remain, no dialog opens and
            // nothing is written.
            if (!transmissions.Any()) return;

            // Only the first row's group names the file, so selecting rows of group "G7" suggests
            // "G7.csv" even if other groups are selected too.
            string groupId = transmissions.First().GroupId;
            string fileName = groupId + ".csv";

            saveFileDialog1.FileName = fileName;
            // Cancelling the dialog, or clearing the name, leaves the disk untouched.
            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(saveFileDialog1.FileName))
                return;

            var decompressor = new GZipCompressor();

            List<string> decompressedMessages = new List<string>();

            foreach (var item in transmissions)
            {
                byte[] messageInByteArray = decompressor.Decompress(item.Message);
                // Each message is held as compressed bytes; after decompression the bytes are read
                // as UTF-8 text.
                decompressedMessages.Add(System.Text.Encoding.UTF8.GetString(messageInByteArray));
            }

            // For example, messages "a,b" and "c,d" become "a,b", a newline, then "c,d", with no
            // trailing newline.
            string output = string.Join(Environment.NewLine, decompressedMessages);

            // Any existing file at the chosen path is replaced.
            File.WriteAllText(saveFileDialog1.FileName, output);
        }

        public IEnumerable<LpPublisherTransmissionDTO> GetSelectedTransmissions()
        {
            var gridView = reportGrid.MainGridView;
            // Rows that the asynchronous source has not yet loaded come back as NotLoadedObject
            // and are skipped.
            IEnumerable<object> fetchedRows = gridView
                                                .GetSelectedRows()
                                                .Select(i => gridView.GetRow(i))
                                                .Where(fetchedRow => !(fetchedRow is DevExpress.Data.NotLoadedObject));
            // Loaded rows arrive wrapped in a proxy; OriginalRow holds the DTO, and `as` yields
            // null for anything else. ToList takes a snapshot of the selection at call time.
            return fetchedRows.Select(item => (((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)item)?.OriginalRow) as LpPublisherTransmissionDTO).ToList();
        }

        private void SetButtonEnable()
        {
            // The item is enabled under the same rule the export uses: at least one selected row
            // has a message.
            bool isEnabled = GetSelectedTransmissions().Any(item => item.Message != null);
            Grid.ApplyItemAvailability(isEnabled, new[] { _securityPropertyName });
        }

        #endregion grids

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip controller, so disposing it releases that controller
            // along with it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private BarButtonItem recreateSendTransmissionBarButtonItem;
        private BarButtonItem recreateDateSendTransmissionBarButtonItem;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private FolderBrowserDialog folderBrowserDialog4Reports;
        /// <summary>
        /// The same dialog is reused for every export, so its FileName is reset to the group's name
        /// before each showing.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            recreateSendTransmissionBarButtonItem = new BarButtonItem();
            recreateDateSendTransmissionBarButtonItem = new BarButtonItem();
            toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            folderBrowserDialog4Reports = new FolderBrowserDialog();
            saveFileDialog1 = new SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ContentPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FooterPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Location = new Point(0, 2);
            topPanel.Size = new Size(625, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 2);
            gridPanel.Size = new Size(625, 310);
            // 
            // rightPanel
            // 
            rightPanel.Location = new Point(536, 0);
            rightPanel.Size = new Size(89, 0);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = new Size(89, 171);
            // 
            // statusPanel
            // 
            statusPanel.Location = new Point(0, 171);
            statusPanel.Size = new Size(89, 0);
            // 
            // statusSwitcher
            // 
            statusSwitcher.Size = new Size(73, 0);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.ShowRowIndicator = true;
            reportGrid.AllowEditing = true;
            reportGrid.Size = new Size(625, 306);
            reportGrid.AutoRefresh = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(625, 2);
            // 
            // recreateSendTransmissionBarButtonItem
            // 
            recreateSendTransmissionBarButtonItem.Caption = "Export Vendor Message";
            recreateSendTransmissionBarButtonItem.Id = 49;
            recreateSendTransmissionBarButtonItem.ImageOptions.Image = LIS.Properties.Resources.Unsent;
            recreateSendTransmissionBarButtonItem.Name = "mpExportMessage";
            recreateSendTransmissionBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionInMenu;
            // 
            // recreateDateSendTransmissionBarButtonItem
            // 
            recreateDateSendTransmissionBarButtonItem.Caption = "Export Vendor Message";
            recreateDateSendTransmissionBarButtonItem.Id = 49;
            recreateDateSendTransmissionBarButtonItem.ImageOptions.Image = LIS.Properties.Resources.Unsent;
            recreateDateSendTransmissionBarButtonItem.Name = "mpExport_Vendor_Message";
            recreateDateSendTransmissionBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionInMenu;
            // 
            // IxteVoTransmissionForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(625, 312);
            MaximumSize = new Size(659, 3000);
            MinimumSize = new Size(659, 374);
            Name = "IxteVoPublisherConsole";
            Text = "IxteVo Publisher Console";
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ContentPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)FooterPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
