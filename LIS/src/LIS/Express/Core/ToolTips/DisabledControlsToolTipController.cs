/*
 * Shows a super-tip hint over registered controls based on points the caller reports, not on each
 * control's own hover. The caller passes a point to UpdateActiveControl, which finds the first
 * registered control whose Bounds contain it. The ActiveControl setter hides the old hint and
 * shows a new one only when that control changes. MouseLeave on a registered control clears the
 * active one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace LIS.Express.Core.ToolTips
{
    public class DisabledControlsToolTipController
    {
        private readonly List<DisabledControlToolTipItem> _toolTipItems;

        private Control _activeControl;

        public DisabledControlsToolTipController()
        {
            _toolTipItems = new List<DisabledControlToolTipItem>();
        }

        private ToolTipController DefaultToolTipController => ToolTipController.DefaultController;

        private List<DisabledControlToolTipItem> ToolTipItems => _toolTipItems;

        public void AddToolTipItem(DisabledControlToolTipItem definition)
        {
            // Leaving the control sets ActiveControl to null, which hides its hint.
            definition.Control.MouseLeave += MouseLeave;

            ToolTipItems.Add(definition);
        }

        private void MouseLeave(object sender, EventArgs e)
        {
            ActiveControl = null;
        }

        private void HideToolTip()
        {
            DefaultToolTipController.HideHint();
        }

        private void ShowToolTip()
        {
            if (ActiveControl == null)
                return;

            var toolTipArgs = DefaultToolTipController.CreateShowArgs();
            toolTipArgs.SelectedControl = ActiveControl;
            toolTipArgs.ToolTipType = ToolTipType.SuperTip;

            // Items are matched by control Name, so each registered control needs a unique Name;
            // Single throws if two items share one.
            var toolTipItem = ToolTipItems.Single(x => x.Control.Name == ActiveControl.Name);

            // The condition is evaluated each time the hint would appear, so the same control can
            // show a hint at one moment and none at the next.
            if (toolTipItem.ShowToolTipCondition())
            {
                toolTipArgs.ToolTip = toolTipItem.ToolTipText;
                DefaultToolTipController.ShowHint(toolTipArgs);
            }
        }

        private Control ActiveControl
        {
            get => _activeControl;
            set
            {
                // Reporting a point in the same control again does nothing, so moving within one
                // control neither hides nor re-shows its hint.
                if (value == _activeControl)
                    return;

                if (_activeControl != null)
                    HideToolTip();

                _activeControl = value;

                if (_activeControl != null)
                    ShowToolTip();
            }
        }

        private Control GetControl(Point point)
        {
            // Bounds are in the parent's coordinates, so the point must be too. The first
            // registered control containing it wins, and null means none, which hides any hint.
            return ToolTipItems.Select(x => x.Control).FirstOrDefault(x => x.Bounds.Contains(point));
        }

        public void UpdateActiveControl(Point point)
        {
            ActiveControl = GetControl(point);
        }

        public void Dispose()
        {
            ToolTipItems.Clear();

            _activeControl?.Dispose();
        }
    }

    /// <summary>
    /// Pairs a control with its hint text and a condition checked just before the hint is shown.
    /// </summary>
    public class DisabledControlToolTipItem
    {
        public Control Control { get; set; }

        public string ToolTipText { get; set; }

        public Func<bool> ShowToolTipCondition { get; set; }
    }
}
