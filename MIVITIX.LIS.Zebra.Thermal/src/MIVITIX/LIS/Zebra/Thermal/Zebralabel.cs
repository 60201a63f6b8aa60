/*
 * Pairs one data record with an XML label template and builds a ThermalLabel from them on demand.
 * The record is bound to the label as a one-item data source.
 */
using System;
using System.Collections.Generic;
using Neodynamic.SDK.Printing;

namespace MIVITIX.LIS.Zebra.Thermal
{
  public class ZebraLabel<T>
  {
    string Template;
    IEnumerable<T> DataSource;

    public ZebraLabel(string template, T datasource)
    {
      Template = template;
      // The record is wrapped in a list because the ThermalLabel data source is a collection.
      DataSource = new List<T> { datasource };
      DataFields = datasource;
      // The count defaults to 1 and is multiplied by the per-type count in ZebraPrintHandler.
      Replicates = 1;
    }

    /// <summary>
    /// The data record the label was built from.
    /// </summary>
    public T DataFields { get; }
    public string Category { get; set; }
    public string Name { get; set; }
    public int Replicates { get; set; }
    public int Type { get; set; }
    public ThermalLabel GetThermalLabel()
    {
      // Each call parses the template again and returns a new label.
      var tl = ThermalLabel.CreateFromXmlTemplate(Template);
      tl.DataSource = DataSource;
      return tl;
    }
  }
}
