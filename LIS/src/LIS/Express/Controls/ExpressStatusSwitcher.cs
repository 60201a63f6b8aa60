/*
 * A two-checkbox switch that holds an active/closed flag and shows it as a pair of mutually
 * exclusive boxes. The flag lives in m_isActive. The Status property converts it to and from
 * EntityStatus through EnumHelper and pushes it to the boxes. Each box's CheckedChanged handler
 * sets the flag, flips the other box, recolors both and raises StatusChanged with the new flag.
 * The handlers are wired in InitializeComponent, so the constructor must call it before touching
 * checkActive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;

namespace LIS.Express.Controls
{
    public class ExpressStatusSwitcher : ExpressControlBase
    {
        public ExpressStatusSwitcher()
        {
            // Обязательный вызов для конструктора
            InitializeComponent();
            // The box starts unchecked, so setting it to true fires checkActive_CheckedChanged,
            // which applies the initial green and black colors.
            checkActive.Checked = m_isActive;
        }

        public EntityStatus Status
        {
            get
            {
                return EnumHelper.StatusFromBool(m_isActive);
            }
            set
            {
                m_isActive = EnumHelper.BoolFromStatus(value);
                SetStatus();
            }
        }

        /// <summary>
        /// Checks only one box and lets that box's handler clear the other; if the box is already
        /// checked, no event fires and the colors stay as they are.
        /// </summary>
        private void SetStatus()
        {
            if (m_isActive)
                checkActive.Checked = true;
            else
                checkClose.Checked = true;
        }

        private void checkActive_CheckedChanged(object sender, EventArgs e)
        {
            if (checkActive.Checked)
            {
                m_isActive = true;
                // If checkClose was checked, this re-enters checkClose_CheckedChanged, which sets
                // checkActive to true; that is already its value, so nothing more fires.
                // StatusChanged is then raised twice for one click, both times with the same
                // value.
                checkClose.Checked = false;
                checkClose.ForeColor = System.Drawing.Color.Black;
                checkActive.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                m_isActive = false;
                // Unchecking Active forces Close on, so the pair never has both boxes clear.
                checkClose.Checked = true;
                checkActive.ForeColor = System.Drawing.Color.Black;
                checkClose.ForeColor = System.Drawing.Color.Salmon;
            }

            StatusChanged_Event(m_isActive);
        }

        private void checkClose_CheckedChanged(object sender, EventArgs e)
        {
            if (checkClose.Checked)
            {
                m_isActive = false;
                checkActive.Checked = false;
                checkActive.ForeColor = System.Drawing.Color.Black;
                checkClose.ForeColor = System.Drawing.Color.Salmon;
            }
            else
            {
                m_isActive = true;
                checkActive.Checked = true;
                checkClose.ForeColor = System.Drawing.Color.Black;
                checkActive.ForeColor = System.Drawing.Color.Green;
            }

            StatusChanged_Event(m_isActive);
        }

        #region Event StatusChanged

        internal delegate void StatusChangedHandler(object sender, bool args);

        [Browsable(true)]
        private event StatusChangedHandler StatusChanged;

        /// <summary>
        /// Событие при изменении режима работы ExpressStatusSwitcher
        /// </summary>
        private void StatusChanged_Event(bool value)
        {
            // Raised only when a handler is attached; true means active.
            if (this.StatusChanged != null)
                StatusChanged(this, value);
        }

        #endregion Event StatusChanged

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
            groupStatus = new GroupControl();
            checkActive = new CheckEdit();
            checkClose = new CheckEdit();
            ((ISupportInitialize)groupStatus).BeginInit();
            groupStatus.SuspendLayout();
            ((ISupportInitialize)checkActive.Properties).BeginInit();
            ((ISupportInitialize)checkClose.Properties).BeginInit();
            SuspendLayout();
            //
            // groupStatus
            //
            groupStatus.AppearanceCaption.FontSizeDelta = 1;
            groupStatus.AppearanceCaption.Options.UseFont = true;
            groupStatus.Controls.Add(checkClose);
            groupStatus.Controls.Add(checkActive);
            groupStatus.Dock = DockStyle.Fill;
            groupStatus.Location = new Point(0, 0);
            groupStatus.Name = ResourceStrings.GetString2(186628);
            groupStatus.Size = new Size(74, 80);
            groupStatus.TabIndex = 0;
            groupStatus.Text = ResourceStrings.GetString2(13842);
            //
            // checkActive
            //
            checkActive.Location = new Point(5, 24);
            checkActive.Name = ResourceStrings.GetString2(365617);
            checkActive.Properties.Appearance.FontSizeDelta = 1;
            checkActive.Properties.Appearance.Options.UseFont = true;
            checkActive.Properties.Caption = ResourceStrings.GetString2(8854);
            checkActive.Properties.CheckBoxOptions.Style = CheckBoxStyle.SvgCheckBox1;
            checkActive.Size = new Size(66, 19);
            checkActive.TabIndex = 0;
            checkActive.CheckedChanged += new EventHandler(checkActive_CheckedChanged);
            //
            // checkClose
            //
            checkClose.Location = new Point(5, 49);
            checkClose.Name = ResourceStrings.GetString2(365634);
            checkClose.Properties.Appearance.FontSizeDelta = 1;
            checkClose.Properties.Appearance.Options.UseFont = true;
            checkClose.Properties.Caption = ResourceStrings.GetString2(8837);
            checkClose.Properties.CheckBoxOptions.Style = CheckBoxStyle.SvgCheckBox1;
            checkClose.Size = new Size(66, 19);
            checkClose.TabIndex = 1;
            checkClose.CheckedChanged += new EventHandler(checkClose_CheckedChanged);
            //
            // ExpressStatusSwitcher
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupStatus);
            Name = ResourceStrings.GetString2(365655);
            Size = new Size(74, 80);
            ((ISupportInitialize)groupStatus).EndInit();
            groupStatus.ResumeLayout(false);
            ((ISupportInitialize)checkActive.Properties).EndInit();
            ((ISupportInitialize)checkClose.Properties).EndInit();
            ResumeLayout(false);
        }

        #region Data

        /// <summary>
        /// Defaults to active, which the constructor pushes to the boxes.
        /// </summary>
        private bool m_isActive = true;

        private IContainer components;

        private GroupControl groupStatus;

        private CheckEdit checkActive;

        private CheckEdit checkClose;

        #endregion Data
    }
}
