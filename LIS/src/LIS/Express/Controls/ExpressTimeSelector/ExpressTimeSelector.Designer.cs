using App.Billing;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;


namespace LIS.Express.Controls.ExpressTimeSelector
{
public class ExpressTimeSelector : DevExpress.XtraEditors.XtraUserControl
{
			private IContainer components;

			private ComboBoxEdit minuteComboBox;

			private ComboBoxEdit hourComboBox;

			private LabeledStatusBox labelBox;

			public ExpressTimeSelector()
			{
				InitializeComponent();
				if (base.DesignMode)
				{
					return;
				}
				FillHours();
				FillMinutes();
			}

			private void FillHours()
			{
				hourComboBox.Properties.Items.Clear();
				hourComboBox.Properties.Items.Add(ResourceStrings.GetString2(378471));
				for (int i = 1; i < 12; i++)
				{
					hourComboBox.Properties.Items.Add(string.Format(ResourceStrings.GetString2(378482), i));
				}
				hourComboBox.Properties.Items.Add(ResourceStrings.GetString2(378501));
				for (int j = 1; j < 12; j++)
				{
					hourComboBox.Properties.Items.Add(string.Format(ResourceStrings.GetString2(378512), j));
				}
			}

			private void FillMinutes()
			{
				minuteComboBox.Properties.Items.Clear();
				minuteComboBox.Properties.Items.Add(ResourceStrings.GetString2(378531));
				minuteComboBox.Properties.Items.Add(ResourceStrings.GetString2(156284));
				minuteComboBox.Properties.Items.Add(ResourceStrings.GetString2(156944));
				minuteComboBox.Properties.Items.Add(ResourceStrings.GetString2(378536));
				for (int i = 1; i < 60; i++)
				{
					minuteComboBox.Properties.Items.Add(i.ToString(ResourceStrings.GetString2(378541)));
				}
			}

			private void SetHour(int hour)
			{
				if (hour < 0 || hour > 24)
				{
					throw new ArgumentOutOfRangeException(ResourceStrings.GetString2(378546));
				}
				if (hour < 12)
				{
					hourComboBox.SelectedItem = ((hour == 0) ? ResourceStrings.GetString2(378471) : string.Format(ResourceStrings.GetString2(378482), hour));
				}
				else if (hour == 12)
				{
					hourComboBox.SelectedItem = ResourceStrings.GetString2(378501);
				}
				else
				{
					int afternoonHour = hour - 12;
					hourComboBox.SelectedItem = string.Format(ResourceStrings.GetString2(378512), afternoonHour);
				}
			}

			[DefaultValue(61)]
			public int Minute
			{
				get
				{
					int result = 0;
					if (minuteComboBox.SelectedItem != null)
					{
						result = int.Parse(minuteComboBox.SelectedItem.ToString());
					}
					return result;
				}
				set
				{
					if (value > 60)
					{
						minuteComboBox.SelectedItem = null;
						return;
					}
					string text = value.ToString(CultureInfo.InvariantCulture);
					DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit = minuteComboBox;
					object selectedItem;
					if (text.Length < 2)
					{

						selectedItem = ResourceStrings.GetString2(82410) + text;
					}
					else
					{
						selectedItem = text;
					}
					comboBoxEdit.SelectedItem = selectedItem;
				}
			}

			public int Hour
			{
				get
				{
					int result = 0;
					if (hourComboBox.SelectedItem != null && hourComboBox.SelectedItem.ToString().Length > 4)
					{
						result = int.Parse(hourComboBox.SelectedItem.ToString().Substring(0, 2));
						if (hourComboBox.SelectedItem.ToString().Substring(3, 2) == ResourceStrings.GetString2(378623) && result != 12)
						{
							result += 12;
						}
						if (hourComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(378471))
						{
							result = 0;
						}
					}
					return result;
				}
				set
				{
					SetHour(value);
				}
			}

			public DateTime Value
			{
				get
				{
					int minutes = 0;
					if (minuteComboBox.SelectedItem != null)
					{
						minutes = int.Parse(minuteComboBox.SelectedItem.ToString());
					}
					int hourOfDay = 0;
					if (hourComboBox.SelectedItem != null && hourComboBox.SelectedItem.ToString().Length > 4)
					{
						hourOfDay = int.Parse(hourComboBox.SelectedItem.ToString().Substring(0, 2));
						if (hourComboBox.SelectedItem.ToString().Substring(3, 2) == ResourceStrings.GetString2(378623) && hourOfDay != 12)
						{
							hourOfDay += 12;
						}
						if (hourComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(378471))
						{
							hourOfDay = 0;
						}
					}
					DateTime now = DateTime.Now;
					return new DateTime(now.Year, now.Month, now.Day, hourOfDay, minutes, 0);
				}
				set
				{
					var newTime = value;
					string text = newTime.Minute.ToString(CultureInfo.InvariantCulture);
					DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit = minuteComboBox;
					object selectedItem;
					if (text.Length < 2)
					{

						selectedItem = ResourceStrings.GetString2(82410) + text;
					}
					else
					{
						selectedItem = text;
					}
					comboBoxEdit.SelectedItem = selectedItem;
					SetHour(newTime.Hour);
				}
			}

			public string Label
			{
				get
				{
					return labelBox.LabelText;
				}
				set
				{
					labelBox.LabelText = value;
				}
			}

			public void Clear()
			{
				hourComboBox.SelectedItem = null;
				minuteComboBox.SelectedItem = null;
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			private void InitializeComponent()
			{
				minuteComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
				hourComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
				labelBox = new LabeledStatusBox();
				((System.ComponentModel.ISupportInitialize)minuteComboBox.Properties).BeginInit();
				((System.ComponentModel.ISupportInitialize)hourComboBox.Properties).BeginInit();
				SuspendLayout();
				minuteComboBox.Location = new System.Drawing.Point(112, 3);
				minuteComboBox.Name = ResourceStrings.GetString2(378628);
				minuteComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
				{
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
				});
				minuteComboBox.Size = new System.Drawing.Size(55, 20);
				minuteComboBox.TabIndex = 1;
				hourComboBox.Location = new System.Drawing.Point(51, 3);
				hourComboBox.Name = ResourceStrings.GetString2(378647);
				hourComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
				{
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
				});
				hourComboBox.Size = new System.Drawing.Size(55, 20);
				hourComboBox.TabIndex = 0;
				labelBox.LabelText = ResourceStrings.GetString2(166551);
				labelBox.Location = new System.Drawing.Point(0, 3);
				labelBox.Name = ResourceStrings.GetString2(136498);
				labelBox.BadgeVisible = false;
				labelBox.Size = new System.Drawing.Size(44, 26);
				labelBox.TabIndex = 5;
				labelBox.TabStop = false;
				AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
				AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				Controls.Add(minuteComboBox);
				Controls.Add(hourComboBox);
				Controls.Add(labelBox);
				Name = ResourceStrings.GetString2(378662);
				Size = new System.Drawing.Size(171, 26);
				((System.ComponentModel.ISupportInitialize)minuteComboBox.Properties).EndInit();
				((System.ComponentModel.ISupportInitialize)hourComboBox.Properties).EndInit();
				ResumeLayout(performLayout: false);
			}
		}
}
