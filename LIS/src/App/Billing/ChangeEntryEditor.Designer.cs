using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Core.BarItems;
using DevExpress.Data;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    internal partial class ChangeEntryEditor<T> where T : ChangeEntryBaseDTO
    {
        #region private Fields
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        // Main container panel
        private PanelControl centerPanel;

        // Secondary container panel
        private PanelControl workPanel;

        // Control to display reports
        private ExpressGridEditEntity expressGridEditEntity;
        private IGridPresenter<T> _gridPresenter;
        #endregion
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _ = new ComponentResourceManager(typeof(ChangeEntryEditor<T>));
            this.centerPanel = new DevExpress.XtraEditors.PanelControl();
            this.workPanel = new DevExpress.XtraEditors.PanelControl();
            this.expressGridEditEntity = new ExpressGridEditEntity();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.centerPanel)).BeginInit();
            ((ISupportInitialize)(this.workPanel)).BeginInit();
            this.workPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(734, 4);
            // 
            // centerPanel
            // 
            this.centerPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.centerPanel.Appearance.Options.UseBackColor = true;
            this.centerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPanel.Location = new System.Drawing.Point(0, 0);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.Size = new System.Drawing.Size(644, 161);
            this.centerPanel.TabIndex = 0;
            // 
            // workPanel
            // 
            this.workPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.workPanel.Controls.Add(this.expressGridEditEntity);
            this.workPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workPanel.Location = new System.Drawing.Point(0, 4);
            this.workPanel.Name = "workPanel";
            this.workPanel.Size = new System.Drawing.Size(734, 401);
            this.workPanel.TabIndex = 2;
            // 
            // expressGridEditEntity
            // 
            this.expressGridEditEntity.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Undefined;
            this.expressGridEditEntity.DataSource = null;
            this.expressGridEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressGridEditEntity.Location = new System.Drawing.Point(0, 0);
            this.expressGridEditEntity.Name = "expressGridEditEntity";
            this.expressGridEditEntity.ReadOnly = false;
            this.expressGridEditEntity.ShowRadioButtonFilters = true;
            this.expressGridEditEntity.Size = new System.Drawing.Size(734, 401);
            this.expressGridEditEntity.TabIndex = 0;
            // 
            // AuditDetails
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 405);
            this.Controls.Add(this.workPanel);
            this.FormHelpSection = ErrorCode.Code153;
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(768, 3000);
            this.MinimumSize = new System.Drawing.Size(768, 62);
            this.Name = "AuditDetails";
            this.Text = "Di";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.workPanel, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.centerPanel)).EndInit();
            ((ISupportInitialize)(this.workPanel)).EndInit();
            this.workPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private void ConfigureGridView(IGridView<T> gridView)
        {
            gridView.SetDataSourceWithType(GridDataSourceType.List, new List<T>())
                .ConfigureGrid(this.ConfigureColumns)
                .SetShowGroupPanel(true)
                .AddBarItem(new LISBarItem
                {
                    Name = BarItemChanges,
                    Caption = Resources.ViewAuditDetailsCaption,
                    Image = Resources.info_icon_16,
                    ClickEvent = this.AuditDetailsBarPrintClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = BarItemRemove,
                    Caption = Resources.ViewAuditRemoveCaption,
                    Image = Resources.remove,
                    ClickEvent = this.BarItemRemoveClickAsync
                })
                .OnDataChanged(this.Initiate)
                .SortBy(e => e.CreatedDate, ColumnSortOrder.Ascending);
        }
        private void ConfigureColumns(GridColumnBuilder5<T> columns)
        {
            columns
                .AddTextColumn(e => e.CreatedDate, column => column.WithCaption(Resources.AuditDetailsTimeStampHeader), null,
                    date => date.HasValue ? date.Value.ToLocalTime().ToString("G") : string.Empty,
                    null, null, false, Priority2.None, null, false)
                .AddTextColumn(e => e.AuditEntry, column => column.WithCaption(Resources.AuditDetailsEntryHeader), null,
                    null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(e => e.PropertyName, column => column.WithCaption(Resources.AuditDetailsAction), null,
                    null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(e => e.ChangeTypeFormatted, column => column.WithCaption(Resources.AuditDetailsChangeTypeHeader), null,
                    null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(e => e.Value, column => column.WithCaption(Resources.AuditDetailsValueHeader), null,
                    this.FormatValue, null, null, false, Priority2.None, null, false)
                .AddTextColumn(e => e.OldValue, column => column.WithCaption(Resources.AuditDetailsOldValueHeader), null,
                    this.FormatValue, null, null, false, Priority2.None, null, false)
                .AddTextColumn(e => e.Comments, column => column.WithCaption(Resources.AuditDetailsCommentsHeader).WithVisible(false), null,
                    null, null, null, false, Priority2.None, null, false);
        }
        #endregion

    }
}
