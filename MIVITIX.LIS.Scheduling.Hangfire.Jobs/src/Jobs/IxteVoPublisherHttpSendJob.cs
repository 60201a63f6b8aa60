/*
 * Posts one JSON object per order to an HTTP endpoint built from address, waiting on each request
 * before sending the next. Each dictionary entry becomes an object with its key as OrderId, its
 * value as OrderNumber, and the same eventDateTime for every entry. An empty dictionary sends
 * nothing, though the client and Uri are still created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Utils;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    // classes
    public class IxteVoPublisherHttpSendJob : Job
    {
        // constructor
        public IxteVoPublisherHttpSendJob()
        {
            // definition
            Id = GetType().Name;
        }


        // public methods
        public void Execute(string address, Dictionary<int, string> orders, DateTime eventDateTime)
        {
            // configuration
            var httpClient = new HttpClient { BaseAddress = new Uri(address) };

            // send messages
            foreach (var component in orders
                .Select(order => new
                {
                    OrderId = order.Key,
                    OrderNumber = order.Value,
                    EventDateTime = eventDateTime
                })
                .ToList())
            {
                // Result blocks until the response arrives. EnsureSuccessStatusCode throws on a
                // non-success status, which ends the job; orders already posted stay sent and the
                // remaining ones are not sent.
                var response = httpClient.PostAsJsonAsync(Constants.HttpMessages.ResultPublicationEndpoint, component).Result.EnsureSuccessStatusCode();
            }
        }
    }


}
