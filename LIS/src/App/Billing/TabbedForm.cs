/*
 * Shows a fill-docked, multiline tab control on a ScannerForm; CopyTabsFrom loads it with another
 * TabControl's pages and GetPageTabs hands it to callers.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal class TabbedForm : ScannerForm
	{
		public TabbedForm() : base()
		{
			InitializeComponent();
		}

		#region Methods
		public void CopyTabsFrom(TabControl source)
		{
			// The index is read before any pages are copied, so the same tab position is selected
			// again at the end.
			var index = source.SelectedIndex;

			// Clearing first keeps pages from an earlier copy from mixing with the new ones.
			tabControl.TabPages.Clear();

			var tp = source.TabPages.GetEnumerator();

			try
			{
				while (tp.MoveNext())
				{
					var page = (TabPage)tp.Current;
					tabControl.TabPages.Add(page);
				}
			}
			finally
			{
				(tp as IDisposable)?.Dispose();
			}

			tabControl.SelectedIndex = index;
			tabControl.Refresh();
		}

		public TabControl GetPageTabs()
		{
			return tabControl;
		}
		#endregion

		#region Overrides
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			tabControl.Select();

			base.OnClosing(e);
		}
		#endregion

		#region Dispose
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
		#endregion

		#region Designer
		/// <summary>
		/// ClientSize works out to 756 by 498 (718 + 38, 480 + 18), and the last SetChildIndex call
		/// puts HeaderPanel in front of the tab control.
		/// </summary>
		private void InitializeComponent()
		{
			tabControl = new TabControl();
			((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
			SuspendLayout();
			HeaderPanel.Size = new System.Drawing.Size(716, 4);
			tabControl.Dock = DockStyle.Fill;
			tabControl.ItemSize = new System.Drawing.Size(90, 25);
			tabControl.Location = new System.Drawing.Point(20, 60);
			tabControl.Multiline = true;
			tabControl.Name = "TabControl";
			tabControl.Padding = new System.Drawing.Point(6, 8);
			tabControl.SelectedIndex = 0;
			tabControl.Size = new System.Drawing.Size(716, 418);
			tabControl.TabIndex = 0;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(718 + 38, 480 + 18);
			Controls.Add(tabControl);
			Name = "TabbedForm";
			Text = "";
			Controls.SetChildIndex(tabControl, 0);
			Controls.SetChildIndex(HeaderPanel, 0);
			((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
			ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private TabControl tabControl;
	}
}
