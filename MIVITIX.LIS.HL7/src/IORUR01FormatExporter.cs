/*
 * Declares one export of an Order to a folder path, taking an optional date and an alwaysOrc flag.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;

namespace MIVITIX.LIS.HL7
{
    public interface IORUR01FormatExporter
    {
        void Export(string folderPath, Order order, DateTime? date, bool alwaysOrc);
    }
}
