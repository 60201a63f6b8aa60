/*
 * Exports billing data for a list of order ids as HL7 text files, one file per order, written into
 * a folder, and records why any order could not be exported. ExecuteAsync first has the invoice
 * charge service create or recalculate charges for all the orders in one call. It then loads each
 * order, records held or incomplete orders in the RequiredResults list, builds the billing model,
 * writes the file through TryExport, and marks the order and its charges as exported. Orders must
 * be set before ExecuteAsync runs. The list is created once per instance and is never cleared, so
 * it grows across runs.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Exporter;
using MIVITIX.LIS.Billing.HL7.Model;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;

namespace App.Billing
{

    /// <summary>
    /// A job instance carries its settings (output folder, mode, order ids) and its results
    /// (RequiredResults, ErrorOcurred) as state, so callers read these properties after
    /// ExecuteAsync returns.
    /// </summary>
    internal class OrderChargeExporter : IJob
    {
        
        private readonly string _outputFolderPath;
        /// <summary>
        /// Confirm makes ExecuteAsync create charges. Any other value makes it recalculate them.
        /// The value is also passed on to the model builder.
        /// </summary>
        private ConfirmResult _exportMode;
        private IList<int> _orders;
        /// <summary>
        /// Holds one entry per problem found. Entries come from the hold check, the field
        /// validation and nothing else, so a failed file write leaves no entry here.
        /// </summary>
        private List<RequiredResult> _requiredResults;
        private readonly Guid _id;
        private bool _errorOcurred;



        public OrderChargeExporter(string outputFolderPath, ConfirmResult exportMode)
        {
            _outputFolderPath = outputFolderPath;

            ExportMode = exportMode;

            // The list is created only here. Every run of ExecuteAsync on the same instance adds
            // to it.
            _required = new List<RequiredResult>();
        }

        public string OutputFolderPath
        {
            get { return _outputFolderPath; }
        }

        public ConfirmResult ExportMode
        {
            get { return _exportMode; }
            set { _exportMode = value; }
        }

        public IList<int> Orders
        {
            get { return _orders; }
            set { _orders = value; }
        }

        /// <summary>
        /// A private alias over _requiredResults, used by all the code that adds entries.
        /// </summary>
        private List<RequiredResult> _required
        {
            get { return _requiredResults; }
            set { _requiredResults = value; }
        }

        public Guid Id => _id;

        public bool ErrorOcurred
        {
            get => _errorOcurred;
            // Set only in ExecuteAsync's catch block, so it means a run was stopped by an
            // exception and not that some order failed.
            private set => _errorOcurred = value;
        }

        /// <summary>
        /// Runs synchronously despite the name. progress may be null, and every report is guarded.
        /// </summary>
        public void ExecuteAsync(JobProgressHandler progress, CancellationToken cancellationToken)
        {

            if (progress != null)
                progress("Preparing data", 1);

            // Charge creation or recalculation runs before the try block. An exception here
            // reaches the caller and does not set ErrorOcurred.
            using (var providerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceChargeServices>())
            {
                if (ExportMode == ConfirmResult.Confirm)
                    providerService.CreateChargesBySp(Orders.ToList());
                else
                    providerService.ReCalculateChargesBySp(Orders.ToList());

                try
                {
                    using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                    {
                        var locationModel = GetLocationModel(unitOfWork);
                        // One server time is read for the whole run and passed to each model, so
                        // all orders in a run share the same timestamp.
                        var timestamp = unitOfWork.GetServerTime();
                        for (int i = 0; i < Orders.Count; i++)
                        {
                            // Cancelling returns at once, without the final 100% progress report.
                            // Orders handled earlier stay exported.
                            if (cancellationToken.IsCancellationRequested)
                                return;

                            var orderId = Orders[i];

                            var order = unitOfWork.GetRepository<Order>().GetById(orderId);

                            // Ids with no matching order are skipped, and no entry is recorded for
                            // them.
                            if (order == null)
                                continue;

                            if (OrderHelper.IsHoldForBilling(order))
                            {
                                // Names the first case that has status Happend and holds billing.
                                // If there is none, the code is null and the message ends after
                                // "Caso : ".
                                var happendCase = order.Cases.Where(x => x.Status == CaseStatus.Happend && x.HoldBilling).FirstOrDefault()?.Code;
                                _required.Add(new RequiredResult(order, "No se puede Exportar la Order con Caso : " + happendCase));
                                continue;
                            }

                            // The billing model is built only after the hold check, so held orders
                            // are never built or validated.
                            var model = BillableItemBuilder.GetOrderModel(unitOfWork, order, ExportMode, timestamp);

                            if (!ValidateModelRequiredFields(model, order))
                                continue;

                            if (!TryExport(model, locationModel))
                                continue;

                            // Reached only when the file was written. Skipped orders produce no
                            // progress report, so the percentage can jump.
                            MarkOrderAsExported(unitOfWork, order);

                            if (progress != null)
                                progress(String.Format($"Procesando...{i + 1}/{Orders.Count}"), 100 * (i + 1) / Orders.Count);
                        }

                        if (progress != null)
                            progress(String.Format($"Procesados...{Orders.Count}/{Orders.Count}"), 100);




                    }
                }
                catch (Exception ex)
                {
                    // Any exception here, including a concurrency failure rethrown by
                    // MarkOrderAsExported, ends the loop for all remaining orders. It still
                    // reports 100% before returning.
                    LISLogger.WriteErrorLog(ex, null);
                    ErrorOcurred = true;
                    if (progress != null)
                        progress(String.Format($"Procesados...{Orders.Count}/{Orders.Count}"), 100);
                }
            }

        }



        /// <summary>
        /// Returns false when the order must not be exported. Most failures add a message, but one
        /// does not (see below).
        /// </summary>
        private bool ValidateModelRequiredFields(OrderModel model, Order order)
        {
            if (!model.BilleableItems.Any())
            {
                _required.Add(new RequiredResult(order, "No se puede Exportar la Order porque no tiene ningún Billeable Item"));
                return false;
            }

            // Compares the model's status text with the text form of HoldBilling. This catches a
            // hold that OrderHelper.IsHoldForBilling did not.
            if (model.BillingStatus == EnumHelper.ValueToString(BillingStatus.HoldBilling, true))
            {
                _required.Add(new RequiredResult(order, "No se puede Exportar la Order la Order tiene Hold Billing"));
                return false;
            }

            // Adds one message for every item without a CPT code before failing. An order with two
            // such items therefore yields two entries.
            foreach (var billeableItemError in model.BilleableItems.Where(x => string.IsNullOrEmpty(x.CptCode)))
            {
                _required.Add(new RequiredResult(order, billeableItemError.Name + " no tiene CodePCC <" + billeableItemError.Code + ">"));
            }

            if (model.BilleableItems.Any(x => string.IsNullOrEmpty(x.CptCode)))
                return false;

            // Only the patient's first insurance decides the date rules. With no insurance, no
            // date is required.
            var insurance = model.Patient.Insurances.FirstOrDefault();

            if (insurance == null)
                return true;

            if (insurance.UseCollectionDateAsBillDate)
            {
                if (model.CollectionDate == null)
                    _required.Add(new RequiredResult(order, "No se puede Exportar la Order porque la ordenno tiene Fecha de Coleccion"));

                // With this insurance flag the collection date is mandatory, even if an order date
                // exists.
                return model.CollectionDate != null;

            }

            
            // A missing collection date falls back to the order date. If that is also unset, the
            // order is rejected without any message.
            if (model.CollectionDate == null)
                return model.OrderDate != default;

            return true;
        }

        /// <summary>
        /// The laboratory location that sends the messages and performs the charges: the location
        /// of the signed-in employee, else the first active location, with its address, phone, fax
        /// and first lab director (an employee, or a physician).
        /// </summary>
        private static LocationModel GetLocationModel(IUnitOfWork unitOfWork)
        {
            // The current user id may be null. Then no employee matches, and the first active
            // location is used.
            int? employeeId = UserAuthenticator.CurrentUserId;
            var location = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees.Employee>().GetAll()
                               .Where(x => x.Id == employeeId).Select(x => x.Location).FirstOrDefault()
                           ?? unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.LabManagement.Location>().GetActives().FirstOrDefault();

            // A null result is passed on to the exporter for every order in the run.
            if (location == null)
                return null;

            // Only the first director of each kind is used. Either one may be absent, which leaves
            // that model null.
            var director = location.LabDirectors?.FirstOrDefault();
            var physicianDirector = location.LabDirectorPhysicians?.FirstOrDefault();

            return new LocationModel
            {
                Code = location.Code,
                Name = location.Name,
                Phone = location.Phone,
                Fax = location.Fax,
                Address = new AddressModel
                {
                    Country = location.Country == null ? string.Empty : location.Country.ISOCode,
                    State = location.State == null ? string.Empty : location.State.USPCode,
                    City = location.City == null ? string.Empty : location.City.Name,
                    ZipCode = string.IsNullOrEmpty(location.ZipCodeExtra) ? location.ZipCode == null ? string.Empty : location.ZipCode.Code : location.ZipCode?.Code + "-" + location.ZipCodeExtra,
                    Street = location.Address
                },
                LabDirector = director == null ? null : new MIVITIX.LIS.Billing.HL7.Model.PhysicianModel
                {
                    Firstname = director.FirstName,
                    Lastname = director.LastName,
                    Identifier = director.Code
                },
                PhysicianLabDirector = physicianDirector == null ? null : new MIVITIX.LIS.Billing.HL7.Model.PhysicianModel
                {
                    Firstname = physicianDirector.FirstName,
                    Lastname = physicianDirector.LastName,
                    Identifier = physicianDirector.NPI
                }
            };
        }

        /// <summary>
        /// Returns false, after logging, if the export or the file write throws. The caller then
        /// skips marking the order.
        /// </summary>
        private bool TryExport(OrderModel model, LocationModel location)
        {
            // This text is passed to the exporter and is also used as the file name, with characters
            // not allowed in file names replaced and ".txt" appended.
            var message = string.Format("No se pudo exportar el archivo {0} el {1}", model.Code, DateTime.Now);

            try
            {
                var billingExporter = new BillingExporter();

                var hl7Message = billingExporter.Export(model, location, message);

                // Splitting on invalid file name characters and joining with "_" replaces each
                // one. For example, any "/" in the date-time text becomes "_". Two exports of the
                // same order code within the same second get the same name, and File.WriteAllText
                // overwrites the earlier file.
                var fileName = Path.Combine(OutputFolderPath, string.Join("_", message.Split(Path.GetInvalidFileNameChars())) + ".txt");
                File.WriteAllText(fileName, hl7Message);
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }

            return true;
        }


        /// <summary>
        /// The order's status is committed before the charge services run. If the later steps fail,
        /// the order stays marked Exported.
        /// </summary>
        private static void MarkOrderAsExported(IUnitOfWork unitOfWork, Order entity)
        {
            var record = new
            {
                entity = entity
            };

            record.entity.DftBillingStatus = BillingStatus.Exported;
            try
            {
                unitOfWork.Update(record.entity);
                var commit = unitOfWork.Commit(true);
                using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                    {
                        // These queries are deferred and run at the AddRange calls below. An item
                        // whose id for its type is null throws there.
                        var testChargesFromBillableItems = record.entity.HL7FT1BilleableItems.Where(x => x.Type == BillableType.Test).Select(x => new TestChargeDTO()
                        {
                            OrderId = entity.Id,
                            TestId = x.TestId.Value,
                        });

                        var orgChargesFromBillableItems = record.entity.HL7FT1BilleableItems.Where(x => x.Type == BillableType.Organism).Select(x => new OrganismChargeDTO()
                        {
                            OrderId = entity.Id,
                            OrganismId = x.OrganismId.Value,
                            TestId = x.TestId.Value
                        });

                        var procChargesFromBillableItems = record.entity.HL7FT1BilleableItems.Where(x => x.Type == BillableType.Procedure).Select(x => new ProcedureChargeDTO()
                        {
                            OrderId = entity.Id,
                            ProcedureId = x.ProcedureId.Value,
                            TestId = x.TestId.Value,
                        });

                        var orgSensitivityChargesFromBillableItems = record.entity.HL7FT1BilleableItems.Where(x => x.Type == BillableType.SensitivityTest).Select(x => new SensitivityChargeDTO()
                        {
                            OrderId = entity.Id,
                            OrganismId = x.OrganismId.Value,
                            TestId = x.TestId.Value,
                        });

                        var additionalFeeChargesFromBillableItems = record.entity.HL7FT1BilleableItems.Where(x => x.Type == BillableType.AdditionalFee).Select(x => new AdditionalFeeChargeDTO()
                        {
                            OrderId = entity.Id,
                            AdditionalFeeId = x.AdditionalFeeId.Value,
                        });

                        var travelFeeChargesFromBillableItems = record.entity.HL7FT1BilleableItems.Where(x => x.Type == BillableType.TravelFee).Select(x => new TravelFeeChargeDTO()
                        {
                            OrderId = entity.Id,
                            TravelFeeId = x.TravelFeeId.Value,
                        });

                        var billingRuleChargesFromBillableItems = record.entity.HL7FT1BilleableItems.Where(x => x.Type == BillableType.BillingRule).Select(x => new BillingRuleChargeDTO()
                        {
                            OrderId = entity.Id,
                            BillingRuleId = x.TestId.Value
                        });

                        // Items of any other type are left out, so their charges are not marked
                        // exported.
                        var allCharges = new List<ChargeDTO>();

                        allCharges.AddRange(testChargesFromBillableItems);
                        allCharges.AddRange(orgChargesFromBillableItems);
                        allCharges.AddRange(procChargesFromBillableItems);
                        allCharges.AddRange(orgSensitivityChargesFromBillableItems);
                        allCharges.AddRange(additionalFeeChargesFromBillableItems);
                        allCharges.AddRange(travelFeeChargesFromBillableItems);
                        allCharges.AddRange(billingRuleChargesFromBillableItems);


                        chargeService.MarkAsExportedFromBillableItems(allCharges);

                        // Every DTO carries this order's id, so this is one id, or none when the
                        // order has no billable items.
                        billingOrderService.UpdateBillingStatus(allCharges.Select(c => c.OrderId).Distinct());
                    }
                }
            }
            catch (System.Data.Entity.Core.OptimisticConcurrencyException)
            {
                // Reloads the entity from the store and commits again. It then rethrows, so
                // ExecuteAsync stops the run and sets ErrorOcurred.
                unitOfWork.RefreshClient(record.entity);
                var commit = unitOfWork.Commit(true);
                throw;
            }

        }

        /// <summary>
        /// Exposes the same list instance the job keeps adding to, not a copy.
        /// </summary>
        public IList<RequiredResult> RequiredResults => _required;

    }
}
