/*
 * Turns rows of missing required information, from either of two source shapes, into report view
 * models that group client, patient, order and the missing field. Each constructor only stores a
 * deferred LINQ projection. Nothing is mapped until ToList enumerates it, and each ToList call
 * re-runs the projection over the source sequence.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.MissingInformation;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DataExpress.MissingInformation;

public class MissingInformationManager
{
    /// <summary>
    /// Holds a lazy Select query, not a materialized collection, so it keeps a reference to the
    /// sequence passed to the constructor.
    /// </summary>
    private readonly IEnumerable<MissingInformationViewModel> _missingInfoViewModel;
    
    /// <summary>
    /// Formats dates during mapping: birth date through ToFormattedString with the short-date
    /// pattern, and order date through ToShortDateString, which follows the current culture. This
    /// path sets no client phone, fax or email. OwnerId repeats the order Id.
    /// </summary>
    public MissingInformationManager(IEnumerable<RequiredResult> requiredResult)
    {
        _missingInfoViewModel = requiredResult.Select(reqResult => new MissingInformationViewModel()
        {  
            Client = new ClientInfoViewModel()
                { Address = reqResult.ClientAddress, Code = reqResult.ClientCode, Name = reqResult.ClientName },
            Patient = new PatientInfoViewModel()
            {
                Code = reqResult.PatientCode, FullName = reqResult.PatientFullName, Phone = reqResult.PatientPhone,
                BirtDate = reqResult.PatientDOB.ToFormattedString("d"),
                UnitName = reqResult.PatientUnit,
                RoomAndBed = reqResult.PatientRoomAndBed
            },
            Order = new OrderInfoViewModel()
                { Id = reqResult.Id, Code = reqResult.Code, OrderDate = reqResult.OrderDate.ToShortDateString() },
            Result = new MissingInformationRequiredFieldViewModel()
                { RequiredField = reqResult.RequiredField, OwnerId = reqResult.Id }
        });
    }

    /// <summary>
    /// Passes birth and order dates through unchanged, masks client phone and fax, and adds charge
    /// id, charge name and level to the result.
    /// </summary>
    public MissingInformationManager(IEnumerable<RequiredResultDTO> requiredResult)
    {
        // The address joins street, city, state and zip with ", ", so parts A, C, S, Z give "A, C,
        // S, Z". A null part concatenates as empty, which leaves adjacent commas.
        _missingInfoViewModel = requiredResult.Select(reqResult => 
            new MissingInformationViewModel()
            {
                Client = new ClientInfoViewModel()
                {
                    Code = reqResult.ClientCode,
                    Name = reqResult.ClientName,
                    Phone = reqResult.ClientPhone.MaskedPhoneOrFax(),
                    Fax = reqResult.ClientFax.MaskedPhoneOrFax(),
                    Address = reqResult.ClientAddress + ", " + reqResult.ClientCityName + ", " + reqResult.ClientState + ", " + reqResult.ClientZipCode,
                    Email = reqResult.ClientEmail
                },
                Patient = new PatientInfoViewModel()
                {
                    Code = reqResult.PatientCode,
                    FullName = reqResult.PatientFullName,
                    Phone = reqResult.PatientPhone,
                    BirtDate = reqResult.PatientDOB,
                    UnitName = reqResult.PatientUnit,
                    RoomAndBed = reqResult.PatientRoomAndBed
                },
                Order = new OrderInfoViewModel()
                    { Id = reqResult.Id, Code = reqResult.Code, OrderDate = reqResult.OrderDate },
                Result = new MissingInformationRequiredFieldViewModel()
                {
                    RequiredField = reqResult.RequiredField, OwnerId = reqResult.Id, ChargeId = reqResult.ChargeId, ChargeName = reqResult.ChargeName, Level = reqResult.Level
                }
            }                
        );
    }

    /// <summary>
    /// Builds a new List on every call and returns it as a non-generic IList, so callers get
    /// untyped elements.
    /// </summary>
    public IList ToList() => _missingInfoViewModel.ToList();
}
