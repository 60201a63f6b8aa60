using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing;

internal partial class PerDiemTransactionsForm
{
    /// <summary>
    /// Creates the search controls declared by the form: the filter panel on top (code text,
    /// transaction types, clients, date range, search and clear buttons) and the result grid
    /// filling the rest. Search applies the entered filters (BuildFilters), clear resets them
    /// (OnClearFiltersClicked), and the results are loaded when the form loads (OnFormLoad).
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        topPanel = new PanelControl();
        gridPanel = new PanelControl();
        labelTextFilter = new LabelControl();
        descriptionEdit = new TextEdit();
        labelListFilter = new LabelControl();
        checkedListFilter = new CheckedComboBoxEdit();
        rowSelection = new LookupPanel();
        dateGroup = new GroupControl();
        labelStartDate = new LabelControl();
        fromDateEdit = new DateTimeSelector();
        labelEndDate = new LabelControl();
        toDateEdit = new DateTimeSelector();
        ButtonSave = new SimpleButton();
        ButtonClose = new SimpleButton();
        expressGrid = new ExpressGridEditEntity();
        topPanel.SuspendLayout();
        gridPanel.SuspendLayout();
        dateGroup.SuspendLayout();
        SuspendLayout();
        // 
        // topPanel
        // 
        topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        topPanel.Controls.Add(labelTextFilter);
        topPanel.Controls.Add(descriptionEdit);
        topPanel.Controls.Add(labelListFilter);
        topPanel.Controls.Add(checkedListFilter);
        topPanel.Controls.Add(rowSelection);
        topPanel.Controls.Add(dateGroup);
        topPanel.Controls.Add(ButtonSave);
        topPanel.Controls.Add(ButtonClose);
        topPanel.Dock = DockStyle.Top;
        topPanel.Name = "topPanel";
        topPanel.Size = new Size(1000, 130);
        // 
        // labelTextFilter
        // 
        labelTextFilter.Location = new Point(10, 12);
        labelTextFilter.Name = "labelTextFilter";
        // 
        // descriptionEdit
        // 
        descriptionEdit.Location = new Point(10, 30);
        descriptionEdit.Name = "descriptionEdit";
        descriptionEdit.Size = new Size(180, 20);
        // 
        // labelListFilter
        // 
        labelListFilter.Location = new Point(10, 62);
        labelListFilter.Name = "labelListFilter";
        // 
        // checkedListFilter
        // 
        checkedListFilter.Location = new Point(10, 80);
        checkedListFilter.Name = "checkedListFilter";
        checkedListFilter.Size = new Size(180, 20);
        // 
        // rowSelection
        // 
        rowSelection.Location = new Point(205, 8);
        rowSelection.Name = "rowSelection";
        rowSelection.Size = new Size(320, 115);
        // 
        // dateGroup
        // 
        dateGroup.Controls.Add(labelStartDate);
        dateGroup.Controls.Add(fromDateEdit);
        dateGroup.Controls.Add(labelEndDate);
        dateGroup.Controls.Add(toDateEdit);
        dateGroup.Location = new Point(540, 8);
        dateGroup.Name = "dateGroup";
        dateGroup.Size = new Size(230, 115);
        // 
        // labelStartDate
        // 
        labelStartDate.Location = new Point(10, 32);
        labelStartDate.Name = "labelStartDate";
        // 
        // fromDateEdit
        // 
        fromDateEdit.Location = new Point(70, 28);
        fromDateEdit.Name = "fromDateEdit";
        fromDateEdit.Size = new Size(150, 22);
        // 
        // labelEndDate
        // 
        labelEndDate.Location = new Point(10, 72);
        labelEndDate.Name = "labelEndDate";
        // 
        // toDateEdit
        // 
        toDateEdit.Location = new Point(70, 68);
        toDateEdit.Name = "toDateEdit";
        toDateEdit.Size = new Size(150, 22);
        // 
        // ButtonSave
        // 
        ButtonSave.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
        ButtonSave.Location = new Point(785, 28);
        ButtonSave.Name = "ButtonSave";
        ButtonSave.Size = new Size(110, 23);
        ButtonSave.Click += delegate { BuildFilters(); };
        // 
        // ButtonClose
        // 
        ButtonClose.Location = new Point(785, 68);
        ButtonClose.Name = "ButtonClose";
        ButtonClose.Size = new Size(110, 23);
        ButtonClose.Click += new System.EventHandler(OnClearFiltersClicked);
        // 
        // gridPanel
        // 
        gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        gridPanel.Controls.Add(expressGrid);
        gridPanel.Dock = DockStyle.Fill;
        gridPanel.Name = "gridPanel";
        // 
        // expressGrid
        // 
        expressGrid.Dock = DockStyle.Fill;
        expressGrid.Name = "expressGrid";
        // 
        // PerDiemTransactionsForm
        // 
        ClientSize = new Size(1000, 600);
        Controls.Add(gridPanel);
        Controls.Add(topPanel);
        Name = "PerDiemTransactionsForm";
        Load += new System.EventHandler(OnFormLoad);
        topPanel.ResumeLayout(false);
        gridPanel.ResumeLayout(false);
        dateGroup.ResumeLayout(false);
        ResumeLayout(false);
    }
}
