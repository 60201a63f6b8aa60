/*
 * Names a field to filter; Values starts null and is left for event handlers to fill.
 */
using System;

namespace LIS.Express.Core.ExpressGridEditEntity.DataSources
{
    public class FilterFieldEventArgs : EventArgs
    {
        public string FieldName;
        public object[] Values;

        public FilterFieldEventArgs(string fieldName)
        {
            FieldName = fieldName;
        }
    }
}
