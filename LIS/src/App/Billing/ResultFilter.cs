/*
 * Holds optional criteria for selecting results: collections of test, patient and client IDs, plus
 * nullable start and end dates, with no logic of its own.
 */
using System;
using AutoMapper;
using System.Collections.Generic;
using LIS.Express.Core;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.Shared;

namespace App.Billing
{
    internal class ResultFilter
    {
        public IEnumerable<int> TestIds { get; set; }
        public IEnumerable<int> PatientIds { get; set; }
        public IEnumerable<int> ClientIds { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
