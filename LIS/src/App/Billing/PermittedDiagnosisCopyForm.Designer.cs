using System;

namespace App.Billing
{
    partial class PermittedDiagnosisCopyForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Miembros

        // Controles
        private DevExpress.XtraEditors.GroupControl groupControlInput;
        private DevExpress.XtraEditors.GroupControl groupControlOutput;
        private DevExpress.XtraEditors.SimpleButton buttonProcess;
        private DevExpress.XtraEditors.SimpleButton buttonClean;
        private LabeledStatusBox labelDiagnosisInput;
        private LabeledStatusBox labelBillTypeInput;
        private LabeledStatusBox labelPayerInput;
        private LabeledStatusBox labelClientInput;
        private SearchLookUpControl payerInput;
        private MaskedTextEditor textEditDiagnosisInput;
        private SearchLookUpControl billTypeInput;
        private SearchLookUpControl clientInput;
        private SearchLookUpControl clientOutput;
        private SearchLookUpControl billTypeOutput;
        private SearchLookUpControl payerOutput;
        private LabeledStatusBox labelDiagnosisOutput;
        private MaskedTextEditor textEditDiagnosisOutput;
        private LabeledStatusBox labelBillTypeOutput;
        private LabeledStatusBox labelPayerOutput;
        private LabeledStatusBox labelClientOutput;
        private DevExpress.XtraEditors.CheckEdit checkEditCopyComments;
        private DevExpress.XtraEditors.CheckEdit checkEditOverwrite;

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                clientLookup?.Dispose();
                billTypeService?.Dispose();
                payerService.Dispose();
                permittedDiagnosisService?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PermittedDiagnosisCopyForm));
            groupControlInput = new DevExpress.XtraEditors.GroupControl();
            clientInput = new SearchLookUpControl();
            payerInput = new SearchLookUpControl();
            textEditDiagnosisInput = new MaskedTextEditor();
            billTypeInput = new SearchLookUpControl();
            labelClientInput = new LabeledStatusBox();
            labelPayerInput = new LabeledStatusBox();
            labelBillTypeInput = new LabeledStatusBox();
            labelDiagnosisInput = new LabeledStatusBox();
            groupControlOutput = new DevExpress.XtraEditors.GroupControl();
            checkEditCopyComments = new DevExpress.XtraEditors.CheckEdit();
            clientOutput = new SearchLookUpControl();
            billTypeOutput = new SearchLookUpControl();
            payerOutput = new SearchLookUpControl();
            labelDiagnosisOutput = new LabeledStatusBox();
            textEditDiagnosisOutput = new MaskedTextEditor();
            labelBillTypeOutput = new LabeledStatusBox();
            labelPayerOutput = new LabeledStatusBox();
            labelClientOutput = new LabeledStatusBox();
            buttonProcess = new DevExpress.XtraEditors.SimpleButton();
            buttonClean = new DevExpress.XtraEditors.SimpleButton();
            checkEditOverwrite = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize) RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize) RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize) HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize) groupControlInput).BeginInit();
            groupControlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) groupControlOutput).BeginInit();
            groupControlOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) checkEditCopyComments.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize) checkEditOverwrite.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            ((DevExpress.XtraEditors.XtraScrollableControl) HeaderPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            ((DevExpress.XtraEditors.XtraScrollableControl) HeaderPanel).Appearance.Options.UseBackColor = true;
            resources.ApplyResources(HeaderPanel, ResourceStrings.GetString2(136181));
            // 
            // groupControlInput
            // 
            groupControlInput.Controls.Add(clientInput);
            groupControlInput.Controls.Add(payerInput);
            groupControlInput.Controls.Add(textEditDiagnosisInput);
            groupControlInput.Controls.Add(billTypeInput);
            groupControlInput.Controls.Add(labelClientInput);
            groupControlInput.Controls.Add(labelPayerInput);
            groupControlInput.Controls.Add(labelBillTypeInput);
            groupControlInput.Controls.Add(labelDiagnosisInput);
            resources.ApplyResources(groupControlInput, ResourceStrings.GetString2(315929));
            groupControlInput.Name = ResourceStrings.GetString2(315929);
            // 
            // clientInput
            // 
            resources.ApplyResources(clientInput, ResourceStrings.GetString2(352695));
            clientInput.DesignTimeElementType = null;
            clientInput.SelectedId = default(Nullable<int>);
            clientInput.Name = ResourceStrings.GetString2(352695);
            // 
            // payerInput
            // 
            resources.ApplyResources(payerInput, ResourceStrings.GetString2(352728));
            payerInput.DesignTimeElementType = null;
            payerInput.SelectedId = default(Nullable<int>);
            payerInput.Name = ResourceStrings.GetString2(352728);
            // 
            // textEditDiagnosisInput
            // 
            resources.ApplyResources(textEditDiagnosisInput, ResourceStrings.GetString2(352891));
            textEditDiagnosisInput.Name = ResourceStrings.GetString2(352891);
            // 
            // billTypeInput
            // 
            resources.ApplyResources(billTypeInput, ResourceStrings.GetString2(352759));
            billTypeInput.DesignTimeElementType = null;
            billTypeInput.SelectedId = default(Nullable<int>);
            billTypeInput.Name = ResourceStrings.GetString2(352759);
            // 
            // labelClientInput
            // 
            labelClientInput.LabelText = ResourceStrings.GetString2(147337);
            resources.ApplyResources(labelClientInput, ResourceStrings.GetString2(352796));
            labelClientInput.Name = ResourceStrings.GetString2(352796);
            labelClientInput.BadgeVisible = false;
            labelClientInput.TabStop = false;
            // 
            // labelPayerInput
            // 
            labelPayerInput.LabelText = ResourceStrings.GetString2(168884);
            resources.ApplyResources(labelPayerInput, ResourceStrings.GetString2(352827));
            labelPayerInput.Name = ResourceStrings.GetString2(352827);
            labelPayerInput.BadgeVisible = false;
            labelPayerInput.TabStop = false;
            // 
            // labelBillTypeInput
            // 
            labelBillTypeInput.LabelText = ResourceStrings.GetString2(151146);
            resources.ApplyResources(labelBillTypeInput, ResourceStrings.GetString2(352856));
            labelBillTypeInput.Name = ResourceStrings.GetString2(352856);
            labelBillTypeInput.BadgeVisible = true;
            labelBillTypeInput.TabStop = false;
            // 
            // labelDiagnosisInput
            // 
            labelDiagnosisInput.LabelText = ResourceStrings.GetString2(160931);
            resources.ApplyResources(labelDiagnosisInput, ResourceStrings.GetString2(352916));
            labelDiagnosisInput.Name = ResourceStrings.GetString2(352916);
            labelDiagnosisInput.BadgeVisible = false;
            labelDiagnosisInput.TabStop = false;
            // 
            // groupControlOutput
            // 
            groupControlOutput.Controls.Add(checkEditCopyComments);
            groupControlOutput.Controls.Add(clientOutput);
            groupControlOutput.Controls.Add(billTypeOutput);
            groupControlOutput.Controls.Add(payerOutput);
            groupControlOutput.Controls.Add(labelDiagnosisOutput);
            groupControlOutput.Controls.Add(textEditDiagnosisOutput);
            groupControlOutput.Controls.Add(labelBillTypeOutput);
            groupControlOutput.Controls.Add(labelPayerOutput);
            groupControlOutput.Controls.Add(labelClientOutput);
            resources.ApplyResources(groupControlOutput, ResourceStrings.GetString2(352943));
            groupControlOutput.Name = ResourceStrings.GetString2(352943);
            // 
            // checkEditCopyComments
            // 
            resources.ApplyResources(checkEditCopyComments, ResourceStrings.GetString2(353540));
            checkEditCopyComments.Name = ResourceStrings.GetString2(353540);
            checkEditCopyComments.Properties.Caption = resources.GetString(ResourceStrings.GetString2(353567));
            // 
            // clientOutput
            // 
            resources.ApplyResources(clientOutput, ResourceStrings.GetString2(353632));
            clientOutput.DesignTimeElementType = null;
            clientOutput.SelectedId = default(Nullable<int>);
            clientOutput.Name = ResourceStrings.GetString2(353632);
            // 
            // billTypeOutput
            // 
            resources.ApplyResources(billTypeOutput, ResourceStrings.GetString2(353661));
            billTypeOutput.DesignTimeElementType = null;
            billTypeOutput.SelectedId = default(Nullable<int>);
            billTypeOutput.Name = ResourceStrings.GetString2(353661);
            // 
            // payerOutput
            // 
            resources.ApplyResources(payerOutput, ResourceStrings.GetString2(353694));
            payerOutput.DesignTimeElementType = null;
            payerOutput.SelectedId = default(Nullable<int>);
            payerOutput.Name = ResourceStrings.GetString2(353694);
            // 
            // labelDiagnosisOutput
            // 
            labelDiagnosisOutput.LabelText = ResourceStrings.GetString2(160931);
            resources.ApplyResources(labelDiagnosisOutput, ResourceStrings.GetString2(353804));
            labelDiagnosisOutput.Name = ResourceStrings.GetString2(353804);
            labelDiagnosisOutput.BadgeVisible = false;
            labelDiagnosisOutput.TabStop = false;
            // 
            // textEditDiagnosisOutput
            // 
            resources.ApplyResources(textEditDiagnosisOutput, ResourceStrings.GetString2(353827));
            textEditDiagnosisOutput.Name = ResourceStrings.GetString2(353827);
            // 
            // labelBillTypeOutput
            // 
            labelBillTypeOutput.LabelText = ResourceStrings.GetString2(151146);
            resources.ApplyResources(labelBillTypeOutput, ResourceStrings.GetString2(353721));
            labelBillTypeOutput.Name = ResourceStrings.GetString2(353721);
            labelBillTypeOutput.BadgeVisible = true;
            labelBillTypeOutput.TabStop = false;
            // 
            // labelPayerOutput
            // 
            labelPayerOutput.LabelText = ResourceStrings.GetString2(168884);
            resources.ApplyResources(labelPayerOutput, ResourceStrings.GetString2(353752));
            labelPayerOutput.Name = ResourceStrings.GetString2(353752);
            labelPayerOutput.BadgeVisible = false;
            labelPayerOutput.TabStop = false;
            // 
            // labelClientOutput
            // 
            labelClientOutput.LabelText = ResourceStrings.GetString2(147337);
            resources.ApplyResources(labelClientOutput, ResourceStrings.GetString2(353777));
            labelClientOutput.Name = ResourceStrings.GetString2(353777);
            labelClientOutput.BadgeVisible = false;
            labelClientOutput.TabStop = false;
            // 
            // buttonProcess
            // 
            resources.ApplyResources(buttonProcess, ResourceStrings.GetString2(264814));
            buttonProcess.Name = ResourceStrings.GetString2(264814);
            // 
            // buttonClean
            // 
            resources.ApplyResources(buttonClean, ResourceStrings.GetString2(108433));
            buttonClean.Name = ResourceStrings.GetString2(108433);
            // 
            // checkEditOverwrite
            // 
            resources.ApplyResources(checkEditOverwrite, ResourceStrings.GetString2(353901));
            checkEditOverwrite.Name = ResourceStrings.GetString2(353901);
            checkEditOverwrite.Properties.Caption = resources.GetString(ResourceStrings.GetString2(353930));
            // 
            // PermittedDiagnosisCopyForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this, ResourceStrings.GetString2(353997));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(checkEditOverwrite);
            Controls.Add(buttonClean);
            Controls.Add(buttonProcess);
            Controls.Add(groupControlOutput);
            Controls.Add(groupControlInput);
            Name = ResourceStrings.GetString2(355112);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(groupControlInput, 0);
            Controls.SetChildIndex(groupControlOutput, 0);
            Controls.SetChildIndex(buttonProcess, 0);
            Controls.SetChildIndex(buttonClean, 0);
            Controls.SetChildIndex(checkEditOverwrite, 0);
            ((System.ComponentModel.ISupportInitialize) RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize) RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize) HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize) groupControlInput).EndInit();
            groupControlInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) groupControlOutput).EndInit();
            groupControlOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) checkEditCopyComments.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) checkEditOverwrite.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
