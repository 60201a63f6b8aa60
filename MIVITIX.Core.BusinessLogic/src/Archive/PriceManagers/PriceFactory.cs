/*
 * Picks the price-manager class for a billable item by looking up the base class of the item's
 * runtime class, then builds that manager around the item by reflection. PriceManager's extension
 * methods call this on every use, so each call works on a new manager.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Obsolete("This wont be used anymore.")]
    public static class PriceFactory
    {
        /// <summary>
        /// Keys are matched against the direct base class of the item's runtime class, so an item
        /// whose own class is a key matches only if its base class is also a key.
        /// </summary>
        static Dictionary<Type, Type> map = new Dictionary<Type, Type>
        {
            { typeof(Organism), typeof(OrganismPriceManager)},
            { typeof(Procedure), typeof(ProcedurePriceManager)},
            { typeof(TravelFee), typeof(TravelFeePriceManager)},
            { typeof(Sensitivity), typeof(AntibioticPriceManager)},
            { typeof(Test), typeof(TestPriceManager)},
            { typeof(AditionalFee), typeof(AditionalFeePriceManager)}
        };

        public static IBillRulable GetPriceManagerType(BillableItem self)
        {
            // An unmapped base class makes the dictionary indexer throw KeyNotFoundException.
            // CreateInstance passes the item to the manager's constructor, and the managers shown
            // accept only their specific entity type.
            return (IBillRulable)Activator.CreateInstance(map[self.GetType().BaseType], self);
        }
    }
}
