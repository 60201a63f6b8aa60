/*
 * Runs one job through a JobRunner and shows its progress in a window with a bar, a percent label,
 * a message and one button that first cancels and later closes. StartJob submits the job. The
 * runner's Changed event reports a message and a percent, which OnJobChanged passes to the UI
 * thread. There, UpdateProgress fills the controls and calls Finish once the percent reaches the
 * bar's maximum. Finish and the cancel path both clear isRunning, which decides whether the button
 * asks to cancel or simply closes.
 */
namespace App.Billing
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Globalization;
	using System.ComponentModel;

	/// <summary>
	/// Progress window for one job; the job starts only when StartJob is called, not on
	/// construction.
	/// </summary>
	internal class ProgressForm : Form
	{
		/// <summary>
		/// This is true from construction until Finish runs, including before StartJob is called.
		/// While it is true, the button asks for confirmation instead of closing.
		/// </summary>
		private bool isRunning;
		private readonly IJob job;
		private readonly IChangeSubmitter jobRunner;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.CheckBox closeWhenDoneCheckBox;
		private System.Windows.Forms.Label percentLabel;
		private System.Windows.Forms.Label percentSignLabel;

		public ProgressForm(IJob job)
		{
			// This check runs before InitializeComponent, so a null job fails without building any
			// controls.
			if (job == null)
			{
				throw new System.ArgumentNullException(ResourceStrings.GetString2(82185));
			}
			this.InitializeComponent();
			this.job = job;
			this.jobRunner = new JobRunner();
			// The handler may be raised off the UI thread, so OnJobChanged marshals every update.
			this.jobRunner.Changed += new JobProgressHandler(this.OnJobChanged);
			this.isRunning = true;
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			if (this.isRunning)
			{
				// Choosing No leaves the job running and the window open.
				bool userDeclinedCancel = MessageBox.Show(this, ResourceStrings.GetString2(143854), ResourceStrings.GetString2(143949), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
				if (userDeclinedCancel)
				{
					return;
				}
				// After the user confirms, the runner is handed the job's id before the window
				// switches to its finished state.
				this.jobRunner.LoadById(this.job.Id);
				this.Finish();
			}
			else
			{
				this.Close();
			}
		}

		private void OnJobChanged(string message, int percent)
		{
			this.InvokeOnUiThread(() => this.UpdateProgress(message, percent));
		}

		private void UpdateProgress(string message, int percent)
		{
			// Updates can arrive after the form closed; touching disposed controls would throw.
			bool isClosed = base.Disposing || base.IsDisposed;
			if (!isClosed)
			{
				this.messageLabel.Text = message;
				// Percent is clamped to the bar's maximum because ProgressBar.Value throws above
				// it; with maximum 100, 130 shows as 100.
				this.progressBar.Value = Math.Min(percent, this.progressBar.Maximum);
				this.percentLabel.Text = Math.Min(percent, this.progressBar.Maximum).ToString(CultureInfo.InvariantCulture);
				// Reaching the maximum counts as done and calls Finish.
				bool isBelowMaximum = percent < this.progressBar.Maximum;
				if (!isBelowMaximum)
				{
					this.Finish();
				}
			}
		}

		private void InvokeOnUiThread(Action action)
		{
			// Invoke on a disposed form throws, so closed forms are skipped here and races are
			// caught below.
			bool canInvoke = action != null && !base.Disposing && !base.IsDisposed;
			if (canInvoke)
			{
				try
				{
					bool invokeRequired = base.InvokeRequired;
					if (invokeRequired)
					{
						base.Invoke(action);
					}
					else
					{
						action();
					}
				}
				catch (System.ObjectDisposedException)
				{
				}
			}
		}

		public void StartJob()
		{
			this.jobRunner.Submit(this.job);
		}

		/// <summary>
		/// Closes when the checkbox is ticked; otherwise relabels the button so the next click
		/// closes the window.
		/// </summary>
		private void Finish()
		{
			this.isRunning = false;
			bool @checked = this.closeWhenDoneCheckBox.Checked;
			if (@checked)
			{
				this.Close();
			}
			else
			{
				// The checkbox starts ticked in InitializeComponent, so this relabel happens only
				// after the user unticks it.
				this.cancelButton.Text = ResourceStrings.GetString2(98680);
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool hasComponentsToDispose = disposing && this.components != null;
			if (hasComponentsToDispose)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The window has no title-bar buttons, so the button at the bottom is the way to close it.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.messageLabel = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.closeWhenDoneCheckBox = new System.Windows.Forms.CheckBox();
			this.percentLabel = new System.Windows.Forms.Label();
			this.percentSignLabel = new System.Windows.Forms.Label();
			base.SuspendLayout();
			this.progressBar.Location = new Point(13, 13);
			this.progressBar.Name = ResourceStrings.GetString2(143974);
			this.progressBar.Size = new Size(1259, 39);
			this.progressBar.TabIndex = 0;
			this.messageLabel.AutoSize = true;
			this.messageLabel.Location = new Point(13, 59);
			this.messageLabel.Name = ResourceStrings.GetString2(144003);
			this.messageLabel.Size = new Size(360, 32);
			this.messageLabel.TabIndex = 1;
			this.messageLabel.Text = ResourceStrings.GetString2(313);
			this.cancelButton.Location = new Point(1079, 100);
			this.cancelButton.Name = ResourceStrings.GetString2(144038);
			this.cancelButton.Size = new Size(193, 55);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = ResourceStrings.GetString2(106295);
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.closeWhenDoneCheckBox.AutoSize = true;
			this.closeWhenDoneCheckBox.Checked = true;
			this.closeWhenDoneCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.closeWhenDoneCheckBox.Location = new Point(19, 110);
			this.closeWhenDoneCheckBox.Name = ResourceStrings.GetString2(144057);
			this.closeWhenDoneCheckBox.Size = new Size(406, 36);
			this.closeWhenDoneCheckBox.TabIndex = 3;
			this.closeWhenDoneCheckBox.Text = ResourceStrings.GetString2(144084);
			this.closeWhenDoneCheckBox.UseVisualStyleBackColor = true;
			this.percentLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.percentLabel.AutoSize = true;
			this.percentLabel.Location = new Point(1176, 56);
			this.percentLabel.Name = ResourceStrings.GetString2(144139);
			this.percentLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.percentLabel.Size = new Size(31, 32);
			this.percentLabel.TabIndex = 4;
			this.percentLabel.Text = ResourceStrings.GetString2(82410);
			this.percentLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.percentSignLabel.AutoSize = true;
			this.percentSignLabel.Location = new Point(1232, 56);
			this.percentSignLabel.Name = ResourceStrings.GetString2(144164);
			this.percentSignLabel.Size = new Size(40, 32);
			this.percentSignLabel.TabIndex = 5;
			this.percentSignLabel.Text = ResourceStrings.GetString2(144177);
			base.AutoScaleDimensions = new SizeF(16f, 31f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new Size(1284, 167);
			base.ControlBox = false;
			base.Controls.Add(this.percentSignLabel);
			base.Controls.Add(this.percentLabel);
			base.Controls.Add(this.closeWhenDoneCheckBox);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.messageLabel);
			base.Controls.Add(this.progressBar);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = ResourceStrings.GetString2(144180);
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = ResourceStrings.GetString2(144211);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
