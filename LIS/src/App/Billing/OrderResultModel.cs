/*
 * Extends OrderResultBase with integer medication and physician lists and instrument file strings,
 * the same three lists EditableOrderResult carries but without change notices.
 * OrderResultModelProfile fills it from an OrderResultDTO through the base map.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;

namespace App.Billing
{
    class OrderResultModel : OrderResultBase
    {
        private List<int> medications;
        private List<int> physicians;
        private List<string> instrumentFiles;

        public OrderResultModel()
        {
            // Lists start empty, so none is null unless a setter assigns null.
            Medications = new List<int>();
            Physicians = new List<int>();
            InstrumentFiles = new List<string>();
        }

        public List<int> Medications
        {
            get => medications;
            set => medications = value;
        }
        public List<int> Physicians
        {
            get => physicians;
            set => physicians = value;
        }
        public List<string> InstrumentFiles
        {
            get => instrumentFiles;
            set => instrumentFiles = value;
        }
    }
}
