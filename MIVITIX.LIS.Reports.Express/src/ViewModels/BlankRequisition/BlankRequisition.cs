/*
 * Builds the rows of a printed blank requisition. Each row is created from a client's requisition
 * setting-test link, which supplies the client's name, code, address, phone and comment as flat
 * strings. Each row's barcode is derived from its creation time and Code. Clone copies only those
 * header fields, so a copy starts with no tests and with default Line, LineChild, Order and isTest
 * values.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;

namespace MIVITIX.LIS.Reports.Express.ViewModels.BlankRequisition
{
    public class BlankRequisitionLinesViewModel
    {
        public int Id { get; set; }
        public int Code { get; set; }
        public string ClientAddress { get; set; }
        public string ClientCityState { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ClientPhone { get; set; }
        public string RequisitionComment { get; set; }
        public DateTime CreateDate { get; set; }
        public string Line { get; set; }
        public string LineChild { get; set; }
        public int Order { get; set; }
        public bool isTest { get; set; }
        /// <summary>
        /// The barcode is the eight-digit yyyyMMdd date followed by Code padded to at least four
        /// digits. Code 7 appends 0007, while Code 12345 appends all five digits and makes the
        /// barcode longer.
        /// </summary>
        public string BarCode
        {
            get {
                var code = Code.ToString("0000");
                return CreateDate.ToString("yyyyMMdd") + code;
            }
        }

        public IEnumerable<BlankRequisitionTest> Tests { get; set; }

        /// <summary>
        /// Tests starts as an empty list so it can be enumerated without a null check; Clone's
        /// object initializer also goes through here.
        /// </summary>
        public BlankRequisitionLinesViewModel()
        {
            Tests = new List<BlankRequisitionTest>();
        }

        public BlankRequisitionLinesViewModel(M2MBlankRequisitionSettingTest br) : this()
        {
            var client = br.BlankRequisitionSetting.Client;
            string cityState = client.ZipCode?.City?.Name ?? string.Empty;
            string stateCode = client.ZipCode?.City?.State?.USPCode ?? string.Empty;
            // The zip code and its extra part are joined with no separator, and each address part
            // falls back to empty text when the zip, city or state is missing.
            string zipCode = client.ZipCode == null ? string.Empty : client.ZipCode.Code + client.ZipCodeExtra;

            ClientName = client?.Name;
            ClientCode = client?.Code;
            RequisitionComment = client?.RequisitionsComment;
            ClientAddress = client?.Address;
            // For example, Springfield, IL and 62701 give "Springfield, IL  62701", with two
            // spaces before the zip; missing parts leave the comma and spaces in place.
            ClientCityState = cityState + ", " + stateCode + "  " + zipCode;
            ClientPhone = client.Phone;
            Id = br.Id;
            // This is the local clock time at construction and feeds the date half of BarCode;
            // Code is left at 0 here.
            CreateDate = DateTime.Now;

            Order = br.Order;
        }


        public BlankRequisitionLinesViewModel Clone()
        {
            return new BlankRequisitionLinesViewModel
            {
                Id = Id,
                Code = Code,
                ClientAddress = ClientAddress,
                ClientCityState = ClientCityState,
                ClientCode = ClientCode,
                ClientName = ClientName,
                ClientPhone = ClientPhone,
                RequisitionComment = RequisitionComment,
                CreateDate = CreateDate,
            };
        }

    }

    public class BlankRequisitionTest
    {
        public string Test { get; set; }
        public string TestChild { get; set; }
        public int Order { get; set; }
        public bool isTest { get; set; }
        public int Code { get; set; }
        public string TestCode { get; set; }

    }

}
