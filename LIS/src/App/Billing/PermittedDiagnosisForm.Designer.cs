namespace App.Billing
{
    internal partial class PermittedDiagnosisForm : GridForm
    {
        private void InitializeComponent()
        {
            MIVITIX.Core.Domain.Data.ComplexTypes.Age fromAge = new MIVITIX.Core.Domain.Data.ComplexTypes.Age();
            MIVITIX.Core.Domain.Data.ComplexTypes.Age toAge = new MIVITIX.Core.Domain.Data.ComplexTypes.Age();
            MIVITIX.Core.Domain.Data.ComplexTypes.Age thirdAge = new MIVITIX.Core.Domain.Data.ComplexTypes.Age();
            MIVITIX.Core.Domain.Data.ComplexTypes.Age fourthAge = new MIVITIX.Core.Domain.Data.ComplexTypes.Age();
            unitsEdit = new LabeledStatusBox();
            amountEdit = new LabeledStatusBox();
            chargeEdit = new LabeledStatusBox();
            nameEdit = new MaskedTextEditor();
            cptCodeLookup = new SearchLookUpEditor();
            diagnosisComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            diagnosisRepositoryComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            diagnosisGroup = new DevExpress.XtraEditors.GroupControl();
            fromDateEdit = new LabeledStatusBox();
            toDateEdit = new LabeledStatusBox();
            ageSelectFrom = new LIS.Express.Controls.ExpressSelectAge();
            ageSelectTo = new LIS.Express.Controls.ExpressSelectAge();
            ageSelectThird = new LIS.Express.Controls.ExpressSelectAge();
            ageSelectFourth = new LIS.Express.Controls.ExpressSelectAge();
            quantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            clientList = new LookupPanel();
            billTypeList = new LookupPanel();
            payerList = new LookupPanel();
            commentsEdit = new CommentButton();
            alertButton = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)diagnosisComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)diagnosisRepositoryComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)diagnosisGroup).BeginInit();
            diagnosisGroup.SuspendLayout();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(alertButton);
            topPanel.Controls.Add(commentsEdit);
            topPanel.Controls.Add(payerList);
            topPanel.Controls.Add(billTypeList);
            topPanel.Controls.Add(clientList);
            topPanel.Controls.Add(quantityButton);
            topPanel.Controls.Add(diagnosisComboBox);
            topPanel.Controls.Add(cptCodeLookup);
            topPanel.Controls.Add(nameEdit);
            topPanel.Controls.Add(chargeEdit);
            topPanel.Controls.Add(amountEdit);
            topPanel.Controls.Add(unitsEdit);
            topPanel.Controls.Add(diagnosisGroup);
            topPanel.Size = new System.Drawing.Size(1065, 331);
            topPanel.Controls.SetChildIndex(diagnosisGroup, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(unitsEdit, 0);
            topPanel.Controls.SetChildIndex(amountEdit, 0);
            topPanel.Controls.SetChildIndex(chargeEdit, 0);
            topPanel.Controls.SetChildIndex(nameEdit, 0);
            topPanel.Controls.SetChildIndex(cptCodeLookup, 0);
            topPanel.Controls.SetChildIndex(diagnosisComboBox, 0);
            topPanel.Controls.SetChildIndex(quantityButton, 0);
            topPanel.Controls.SetChildIndex(clientList, 0);
            topPanel.Controls.SetChildIndex(billTypeList, 0);
            topPanel.Controls.SetChildIndex(payerList, 0);
            topPanel.Controls.SetChildIndex(commentsEdit, 0);
            topPanel.Controls.SetChildIndex(alertButton, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 335);
            gridPanel.Size = new System.Drawing.Size(1065, 310);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(976, 0);
            rightPanel.Size = new System.Drawing.Size(89, 331);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            statusPanel.Location = new System.Drawing.Point(0, 171);
            statusPanel.Size = new System.Drawing.Size(89, 160);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new System.Drawing.Size(1065, 306);
            reportGrid.ShowGroupPanel = true;
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1065, 4);
            // 
            // unitsEdit
            // 
            unitsEdit.LabelText = ResourceStrings.GetString2(187014);
            unitsEdit.Location = new System.Drawing.Point(8, 12);
            unitsEdit.Name = ResourceStrings.GetString2(183044);
            unitsEdit.BadgeVisible = true;
            unitsEdit.Size = new System.Drawing.Size(52, 20);
            unitsEdit.TabIndex = 25;
            unitsEdit.TabStop = false;
            // 
            // amountEdit
            // 
            amountEdit.LabelText = ResourceStrings.GetString2(354175);
            amountEdit.Location = new System.Drawing.Point(8, 43);
            amountEdit.Name = ResourceStrings.GetString2(354196);
            amountEdit.BadgeVisible = true;
            amountEdit.Size = new System.Drawing.Size(72, 20);
            amountEdit.TabIndex = 26;
            amountEdit.TabStop = false;
            // 
            // chargeEdit
            // 
            chargeEdit.LabelText = ResourceStrings.GetString2(354221);
            chargeEdit.Location = new System.Drawing.Point(8, 69);
            chargeEdit.Name = ResourceStrings.GetString2(354236);
            chargeEdit.BadgeVisible = false;
            chargeEdit.Size = new System.Drawing.Size(64, 20);
            chargeEdit.TabIndex = 27;
            chargeEdit.TabStop = false;
            // 
            // nameEdit
            // 
            nameEdit.DisabledForeColor = System.Drawing.Color.Empty;
            nameEdit.EditMask = "";
            nameEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            nameEdit.Location = new System.Drawing.Point(86, 11);
            nameEdit.Name = ResourceStrings.GetString2(349886);
            nameEdit.ShowPlaceHolderChars = true;
            nameEdit.Size = new System.Drawing.Size(479, 20);
            nameEdit.TabIndex = 0;
            // 
            // cptCodeLookup
            // 
            cptCodeLookup.DesignTimeElementType = null;
            cptCodeLookup.SelectedRowId = default;
            cptCodeLookup.IgnoredOnSearch = false;
            cptCodeLookup.Location = new System.Drawing.Point(86, 42);
            cptCodeLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            cptCodeLookup.MinimumSize = new System.Drawing.Size(100, 24);
            cptCodeLookup.Name = ResourceStrings.GetString2(322839);
            cptCodeLookup.Size = new System.Drawing.Size(453, 24);
            cptCodeLookup.TabIndex = 1;
            cptCodeLookup.ToolTipText = "";
            // 
            // diagnosisComboBox
            // 
            diagnosisComboBox.Location = new System.Drawing.Point(86, 72);
            diagnosisComboBox.Name = ResourceStrings.GetString2(307170);
            diagnosisComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            diagnosisComboBox.Properties.DropDownRows = 4;
            diagnosisComboBox.Size = new System.Drawing.Size(197, 20);
            diagnosisComboBox.TabIndex = 2;
            // 
            // diagnosisRepositoryComboBox
            // 
            diagnosisRepositoryComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            diagnosisRepositoryComboBox.DropDownRows = 4;
            diagnosisRepositoryComboBox.Name = ResourceStrings.GetString2(354259);
            // 
            // diagnosisGroup
            // 
            diagnosisGroup.Controls.Add(fromDateEdit);
            diagnosisGroup.Controls.Add(toDateEdit);
            diagnosisGroup.Controls.Add(ageSelectFrom);
            diagnosisGroup.Controls.Add(ageSelectTo);
            diagnosisGroup.Location = new System.Drawing.Point(590, 0);
            diagnosisGroup.Name = ResourceStrings.GetString2(186628);
            diagnosisGroup.Size = new System.Drawing.Size(261, 121);
            diagnosisGroup.TabIndex = 5;
            diagnosisGroup.Text = ResourceStrings.GetString2(282649);
            diagnosisGroup.Visible = false;
            // 
            // fromDateEdit
            // 
            fromDateEdit.LabelText = ResourceStrings.GetString2(354928);
            fromDateEdit.Location = new System.Drawing.Point(5, 91);
            fromDateEdit.Name = ResourceStrings.GetString2(354935);
            fromDateEdit.BadgeVisible = false;
            fromDateEdit.Size = new System.Drawing.Size(42, 20);
            fromDateEdit.TabIndex = 3;
            fromDateEdit.TabStop = false;
            // 
            // toDateEdit
            // 
            toDateEdit.LabelText = ResourceStrings.GetString2(354950);
            toDateEdit.Location = new System.Drawing.Point(5, 40);
            toDateEdit.Name = ResourceStrings.GetString2(354961);
            toDateEdit.BadgeVisible = false;
            toDateEdit.Size = new System.Drawing.Size(42, 20);
            toDateEdit.TabIndex = 2;
            toDateEdit.TabStop = false;
            // 
            // ageSelectFrom
            // 
            fromAge.Days = 0;
            fromAge.Months = 0;
            fromAge.Years = 0;
            ageSelectFrom.Age = fromAge;
            ageSelectFrom.Days = 0;
            ageSelectFrom.Location = new System.Drawing.Point(53, 69);
            ageSelectFrom.Months = 0;
            ageSelectFrom.Name = ResourceStrings.GetString2(354980);
            ageSelectFrom.Size = new System.Drawing.Size(193, 49);
            ageSelectFrom.TabIndex = 1;
            ageSelectFrom.Years = 0;
            // 
            // ageSelectTo
            // 
            toAge.Days = 0;
            toAge.Months = 0;
            toAge.Years = 0;
            ageSelectTo.Age = toAge;
            ageSelectTo.Days = 0;
            ageSelectTo.Location = new System.Drawing.Point(53, 19);
            ageSelectTo.Months = 0;
            ageSelectTo.Name = ResourceStrings.GetString2(354991);
            ageSelectTo.Size = new System.Drawing.Size(193, 49);
            ageSelectTo.TabIndex = 0;
            ageSelectTo.Years = 0;
            // 
            // ageSelectThird
            // 
            thirdAge.Days = 0;
            thirdAge.Months = 0;
            thirdAge.Years = 0;
            ageSelectThird.Age = thirdAge;
            ageSelectThird.Days = 0;
            ageSelectThird.Location = new System.Drawing.Point(56, 23);
            ageSelectThird.Months = 0;
            ageSelectThird.Name = ResourceStrings.GetString2(354286);
            ageSelectThird.Size = new System.Drawing.Size(193, 49);
            ageSelectThird.TabIndex = 0;
            ageSelectThird.Years = 0;
            // 
            // ageSelectFourth
            // 
            fourthAge.Days = 0;
            fourthAge.Months = 0;
            fourthAge.Years = 0;
            ageSelectFourth.Age = fourthAge;
            ageSelectFourth.Days = 0;
            ageSelectFourth.Location = new System.Drawing.Point(56, 78);
            ageSelectFourth.Months = 0;
            ageSelectFourth.Name = ResourceStrings.GetString2(354321);
            ageSelectFourth.Size = new System.Drawing.Size(193, 49);
            ageSelectFourth.TabIndex = 1;
            ageSelectFourth.Years = 0;
            // 
            // quantityButton
            // 
            quantityButton.ButtonText = ResourceStrings.GetString2(151221);
            quantityButton.Location = new System.Drawing.Point(859, 9);
            quantityButton.Name = ResourceStrings.GetString2(354755);
            quantityButton.SelectedAmount = 0;
            quantityButton.Size = new System.Drawing.Size(112, 28);
            quantityButton.TabIndex = 7;
            quantityButton.TotalAmount = 0;
            quantityButton._buttonClickedEvent += delegate { GetDataMapSelectedValue(); };
            // 
            // clientList
            // 
            clientList.CaptionText = ResourceStrings.GetString2(17756);
            clientList.SelectAll = false;
            clientList.IgnoredOnSearch = true;
            clientList.Location = new System.Drawing.Point(590, 133);
            clientList.Margin = new System.Windows.Forms.Padding(0);
            clientList.Name = ResourceStrings.GetString2(354356);
            clientList.ShowCheckPanel = true;
            clientList.ShowSelectColumn = true;
            clientList.ShowRequiredMark = true;
            clientList.Size = new System.Drawing.Size(261, 180);
            clientList.TabIndex = 6;
            clientList.ExcludeInactive = false;
            clientList.UseSelectable = false;
            // 
            // billTypeList
            // 
            billTypeList.CaptionText = ResourceStrings.GetString2(17694);
            billTypeList.SelectAll = false;
            billTypeList.IgnoredOnSearch = true;
            billTypeList.Location = new System.Drawing.Point(8, 133);
            billTypeList.Margin = new System.Windows.Forms.Padding(0);
            billTypeList.Name = ResourceStrings.GetString2(354409);
            billTypeList.ShowCheckPanel = true;
            billTypeList.ShowSelectColumn = true;
            billTypeList.ShowRequiredMark = true;
            billTypeList.Size = new System.Drawing.Size(269, 180);
            billTypeList.TabIndex = 3;
            billTypeList.ExcludeInactive = false;
            billTypeList.UseSelectable = false;
            billTypeList.SelectionChanged += OnPayersRefresh;
            // 
            // payerList
            // 
            payerList.CaptionText = ResourceStrings.GetString2(18067);
            payerList.SelectAll = false;
            payerList.IgnoredOnSearch = true;
            payerList.Location = new System.Drawing.Point(298, 132);
            payerList.Margin = new System.Windows.Forms.Padding(0);
            payerList.Name = ResourceStrings.GetString2(354466);
            payerList.ShowCheckPanel = true;
            payerList.ShowSelectColumn = true;
            payerList.ShowRequiredMark = true;
            payerList.Size = new System.Drawing.Size(267, 180);
            payerList.TabIndex = 4;
            payerList.ExcludeInactive = false;
            payerList.UseSelectable = false;
            // 
            // commentsEdit
            // 
            commentsEdit.ButtonText = ResourceStrings.GetString2(17804);
            commentsEdit.Enabled = false;
            commentsEdit.Location = new System.Drawing.Point(859, 40);
            commentsEdit.Name = ResourceStrings.GetString2(163857);
            commentsEdit.Size = new System.Drawing.Size(112, 23);
            commentsEdit.TabIndex = 8;
            // 
            // alertButton
            // 
            alertButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            alertButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            alertButton.ImageOptions.Image = LIS.Properties.Resources.info_icon_16;
            alertButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            alertButton.Location = new System.Drawing.Point(545, 43);
            alertButton.Name = ResourceStrings.GetString2(14471);
            alertButton.Size = new System.Drawing.Size(20, 20);
            alertButton.TabIndex = 91;
            alertButton.ToolTip = ResourceStrings.GetString2(200571);
            // 
            // PermittedDiagnosisForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1065, 645);
            MaximumSize = new System.Drawing.Size(1099, 3000);
            MinimumSize = new System.Drawing.Size(1099, 707);
            Name = ResourceStrings.GetString2(355006);
            Text = ResourceStrings.GetString2(117816);
            Activated += OnEditStarted;
            Deactivate += OnEditEnded;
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
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)diagnosisComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)diagnosisRepositoryComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)diagnosisGroup).EndInit();
            diagnosisGroup.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
