using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Printing;

namespace App.Billing
{
    /// <summary>
    /// Printer settings dialog shown before Zebra labels are sent: the printer, the orientation and the
    /// copies of each label type. On OK it exposes Connection and Settings for ZebraBus and keeps them
    /// for the preference scope, so the next dialog of that scope opens with the same choice.
    /// </summary>
    internal class ZebraPrinterSettingsForm : ScannerForm
    {
        private static readonly Dictionary<LabelPrintPreferenceScope, ZebraPrintJob<ZebraOrderDataFieldSet>> Saved =
            new Dictionary<LabelPrintPreferenceScope, ZebraPrintJob<ZebraOrderDataFieldSet>>();

        private readonly LabelPrintPreferenceScope _scope;
        private readonly ComboBox _printer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly ComboBox _orientation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly Dictionary<int, NumericUpDown> _copies = new Dictionary<int, NumericUpDown>();

        public ZebraPrinterConnection Connection { get; private set; }

        public ZebraPrintSettings Settings { get; private set; }

        public ZebraPrinterSettingsForm(IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> labels, LabelPrintPreferenceScope scope)
        {
            _scope = scope;
            Saved.TryGetValue(scope, out ZebraPrintJob<ZebraOrderDataFieldSet> saved);
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            _printer.Items.AddRange(PrinterSettings.InstalledPrinters.Cast<string>().ToArray());
            _printer.SelectedItem = saved?.Connection.PrinterName ?? new PrinterSettings().PrinterName;
            layout.Controls.Add(new Label { Text = "Printer", AutoSize = true });
            layout.Controls.Add(_printer);
            _orientation.DataSource = System.Enum.GetValues(typeof(PrintOrientation));
            layout.Controls.Add(new Label { Text = "Orientation", AutoSize = true });
            layout.Controls.Add(_orientation);
            // One copies box per label type; a type the scope saved keeps its count, others print once.
            foreach (ZebraLabel<ZebraOrderDataFieldSet> label in (labels ?? Enumerable.Empty<ZebraLabel<ZebraOrderDataFieldSet>>()).GroupBy(x => x.Type).Select(g => g.First()))
            {
                int count = saved?.Settings.Replicates != null && saved.Settings.Replicates.ContainsKey(label.Type) ? saved.Settings.Replicates[label.Type] : 1;
                _copies[label.Type] = new NumericUpDown { Minimum = 0, Maximum = 99, Value = count };
                layout.Controls.Add(new Label { Text = label.Name, AutoSize = true });
                layout.Controls.Add(_copies[label.Type]);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(ok);
            layout.Controls.Add(cancel);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            AutoSize = true;
            Load += (s, e) => _orientation.SelectedItem = saved?.Settings.Orientation ?? PrintOrientation.Portrait;
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) Save(); };
        }

        private void Save()
        {
            string printer = _printer.SelectedItem as string;
            Connection = new ZebraPrinterConnection
            {
                CommunicationType = CommunicationType.PrinterDriver,
                UseDefaultPrinter = printer == null,
                PrinterName = printer,
                Dpi = 203
            };
            Settings = new ZebraPrintSettings
            {
                Orientation = (PrintOrientation)_orientation.SelectedItem,
                Replicates = _copies.ToDictionary(x => x.Key, x => (int)x.Value.Value)
            };
            Saved[_scope] = new ZebraPrintJob<ZebraOrderDataFieldSet> { Connection = Connection, Settings = Settings };
        }
    }
}
