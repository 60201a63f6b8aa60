/*
 * Extension helpers on the patient repository read and write patient data through a unit of work:
 * the address fields, the per-client medical record id kept in the patient-client link rows, a
 * random patient code, the display order of responsible contacts and attorneys, and the status of
 * orders when a patient is switched on or off. Most writers call context.Commit themselves, but
 * OrderUpdateStatus only changes tracked entities and never commits, so its caller must. Code
 * generation shares one static Random, guarded by a lock.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
  [Obsolete("This wont be used anymore.")]
  public static class PatientRepositoryHelper
  {
    #region Repo methods

    /// <summary>
    /// Tuple items come back in this order: Address, ZipCodeId, CityId, StateId, CountryId,
    /// ZipCodeExtra; callers read them positionally as Item1 to Item6.
    /// </summary>
    public static Tuple<string, int?, int?, int?, int?, string> GetAddressByPatientId(this IRepository<Patient> repo, int patientId)
    {
      var p = repo.GetById(patientId);
      return new Tuple<string, int?, int?, int?, int?, string>(p.Address, p.ZipCodeId, p.CityId, p.StateId, p.CountryId, p.ZipCodeExtra);
    }

    /// <summary>
    /// SingleOrDefault yields null when the patient has no link row for this client, and throws if
    /// more than one row matches the pair.
    /// </summary>
    public static string GetMedicalRecordId(this IRepository<Patient> repository, int patientId, int clientId, IUnitOfWork context)
    {
      return context.GetRepository<M2MPatientClients>().GetAll()
        .Where(p => p.ClientId == clientId && p.PatientId == patientId)
        .Select(p => p.MedicalRecordId).SingleOrDefault();
    }

    /// <summary>
    /// Upserts the link row for the patient and client pair, returning true only after a successful
    /// commit; an unchanged value or any exception yields false.
    /// </summary>
    public static bool UpdateMedicalRecordId(this IRepository<Patient> repo, int patientId, int clientId,
      string medicalRecordId, IUnitOfWork context)
    {
      try
      {
        var m2MPatientClients =
          context.GetRepository<M2MPatientClients>().GetAll()
            .SingleOrDefault(p => p.ClientId == clientId && p.PatientId == patientId);
        if (m2MPatientClients != null)
        {
          // Returning here skips Commit entirely, so an identical id causes no database write and
          // reports false.
          if (m2MPatientClients.MedicalRecordId == medicalRecordId)
          {
            return false;
          }
          m2MPatientClients.MedicalRecordId = medicalRecordId;
          context.Update(m2MPatientClients);
        }
        else
        {
          var m2M = context.New<M2MPatientClients>();
          m2M.ClientId = clientId;
          m2M.PatientId = patientId;
          m2M.MedicalRecordId = medicalRecordId;
          context.Insert(m2M);
        }

        // One commit covers both the update branch and the insert branch.
        context.Commit();
        return true;
      }
      catch (Exception)
      {
        // Any failure, including one raised by Commit, is reported only as false and its details
        // are discarded.
        return false;
      }
    }

    /// <summary>
    /// Draws random codes until one has no match in the Patient repository, running one count query
    /// per attempt; any exception makes the method return an empty string instead.
    /// </summary>
    public static string GetUniquedPatientCode(this IRepository<Patient> repo)
    {
      string code;
      try
      {
        int count;
        do
        {
          code = GenerateRandomCode();
          count = repo.GetAll().Count(p => p.Code == code);
        } while (count != 0);
      }
      catch (Exception)
      {
        code = "";
      }
      return code;
    }

    /// <summary>
    /// The type char picks the table: 'A' for attorney parties and 'C' for contact parties. Any
    /// other char, or an id with no row, leaves updated false and commits nothing.
    /// </summary>
    public static bool UpdateOrder(this IRepository<Patient> repository, int id, int order, char type, IUnitOfWork context)
    {
      var updated = false;
      try
      {
        switch (type)
        {
          case 'A':
            var reponsibleAttorney =
              context.GetRepository<ResponsiblePartyAttorney>().GetById(id);
            if (reponsibleAttorney != null)
            {
              reponsibleAttorney.Order = order;
              context.Commit();
              updated = true;
            }
            break;
          case 'C':
            var reponsibleContact =
              context.GetRepository<ResponsiblePartyContacts>().GetById(id);
            if (reponsibleContact != null)
            {
              reponsibleContact.Order = order;
              context.Commit();
              updated = true;
            }
            break;
        }
      }
      catch (Exception)
      {
        updated = false;
      }

      return updated;
    }

    /// <summary>
    /// Contacts are added before attorneys and OrderBy is stable, so ties keep that order: contacts
    /// with Order 2 and 1 plus an attorney with Order 1 come out as contact 1, attorney 1, contact
    /// 2.
    /// </summary>
    public static List<ContactInfo> ListContactInfo(this IRepository<Patient> repository, int patientId, IUnitOfWork context)
    {
      var contacts = new List<ContactInfo>();
      contacts.AddRange(ListContactInfoFromContacts(context, patientId));
      contacts.AddRange(ListContactInfoFromAttorney(context, patientId));
      return contacts.OrderBy(p => p.Order).ToList();
    }

    #endregion Repo methods

    /// <summary>
    /// The anonymous projection runs inside the query; AsEnumerable moves the ContactInfo
    /// construction and the fixed Type 'C' into memory. The result stays deferred until AddRange
    /// enumerates it in ListContactInfo.
    /// </summary>
    static IEnumerable<ContactInfo> ListContactInfoFromContacts(IUnitOfWork context, int patientId)
    {
      var reponsibleContactsRepo = context.GetRepository<ResponsiblePartyContacts>().GetAll();
      return reponsibleContactsRepo.Where(c => c.PatientId == patientId)
        .Select(p => new
        {
          id = p.Id,
          code = p.Contact.Code,
          lastName = p.Contact.LastName,
          firstName = p.Contact.FirstName,
          phone = p.Contact.Phone,
          order = p.Order,
          active = p.Active
        })
        .AsEnumerable().Select(p => new ContactInfo
        {
          Id = p.id,
          Code = p.code,
          LastName = p.lastName,
          FirstName = p.firstName,
          Phone = p.phone,
          Order = p.order,
          Type = 'C'
        });
    }

    /// <summary>
    /// Mirrors the contact query for attorney parties with Type 'A', but materializes the results
    /// with ToList before returning.
    /// </summary>
    static IEnumerable<ContactInfo> ListContactInfoFromAttorney(IUnitOfWork context, int patientId)
    {
      var reponsibleContactsRepo = context.GetRepository<ResponsiblePartyAttorney>().GetAll();
      return reponsibleContactsRepo.Where(c => c.PatientId == patientId)
        .Select(p => new
        {
          id = p.Id,
          code = p.Attorney.Code,
          lastName = p.Attorney.LastName,
          firstName = p.Attorney.FirstName,
          phone = p.Attorney.Phone,
          order = p.Order,
          active = p.Active
        })
        .AsEnumerable().Select(p => new ContactInfo
        {
          Id = p.id,
          Code = p.code,
          LastName = p.lastName,
          FirstName = p.firstName,
          Phone = p.phone,
          Order = p.order,
          Type = 'A'
        }).ToList();
    }

    /// <summary>
    /// Only entries whose value is true are processed, and keys other than Order and StandingOrder
    /// do nothing. The changes are saved only when the caller commits the unit of work.
    /// </summary>
    public static void OrderUpdateStatus(this IRepository<Patient> repository, int patientId, bool isActive, Dictionary<InactiveEntity, bool> inactives, IUnitOfWork context)
    {
      var standingOrderRepo = context.GetRepository<StandingOrder>();
      var requisitionRepo = context.GetRepository<Requisition>();

      foreach (var inactive in from inactive in inactives where inactive.Value select inactive)
      {
        switch (inactive.Key)
        {
          case InactiveEntity.Order:
            var statusValue = RequisitionStatus.Active;
            Expression<Func<Requisition, bool>> requisitionExp;
            if (isActive)
            {
              // Activation restores only requisitions parked in PendingFinalization whose
              // LastStatus records Active. Deactivation parks Active requisitions in
              // PendingFinalization with LastStatus Active.
              requisitionExp = o => o.Status == RequisitionStatus.PendingFinalization && o.LastStatus == RequisitionStatus.Active;
            }
            else
            {
              requisitionExp = o => o.Status == RequisitionStatus.Active;
            }
            // Deactivation moves an Active requisition to PendingFinalization and records Active
            // in LastStatus; activation sets it back to Active and resets LastStatus to
            // NotDefined.
            var statusOff = RequisitionStatus.PendingFinalization;
            foreach (var requisition in requisitionRepo.GetActives().Where(so => so.PatientId == patientId).Where(requisitionExp))
            {
              // GetServerTime is called once per matched row, so rows in one batch may carry
              // slightly different timestamps.
              requisition.LastModifiedDate = context.GetServerTime();
              requisition.Status = isActive ? statusValue : statusOff;
              requisition.LastStatus = isActive ? RequisitionStatus.NotDefined : statusValue;
            }
            break;
          case InactiveEntity.StandingOrder:
            Expression<Func<StandingOrder, bool>> exp;
            // LastStatus NotDefined marks a standing order that has not been parked. Deactivation
            // picks only those, so a second deactivation cannot overwrite the saved status.
            if (isActive)
              exp = o => o.Status == StandingOrderStatus.Inactive && o.LastStatus != StandingOrderStatus.NotDefined;
            else
              exp = o => o.Status != StandingOrderStatus.Inactive && o.LastStatus == StandingOrderStatus.NotDefined;
            foreach (var standingOrder in standingOrderRepo.GetActives().Where(so => so.PatientId == patientId).Where(exp))
            {
              standingOrder.LastModifiedDate = context.GetServerTime();
              if (isActive)
              {
                standingOrder.Status = standingOrder.LastStatus;
                standingOrder.LastStatus = StandingOrderStatus.NotDefined;
              }
              else
              {
                // Example: a standing order with Status X and LastStatus NotDefined becomes
                // Inactive with LastStatus X. Activation then restores Status X and clears
                // LastStatus to NotDefined.
                standingOrder.LastStatus = standingOrder.Status;
                standingOrder.Status = StandingOrderStatus.Inactive;
              }

            }
            break;
        }
      }
    }

    static readonly Random Random = new Random();
    static string GenerateRandomCode()
    {
      // Random is not thread-safe, so the lock serializes concurrent draws from the shared
      // instance.
      lock (Random)
      {
        // Next excludes its upper bound, so first falls in 10000000..99999998 and second in
        // 10..98. The concatenation is therefore always ten digits, for example 12345678 and 42
        // giving "1234567842".
        var first = Random.Next(10000000, 99999999);
        var second = Random.Next(10, 99);
        return first.ToString(CultureInfo.InvariantCulture) +
          second.ToString(CultureInfo.InvariantCulture);
      }
    }

    /// <summary>
    /// Yields one PatientClientId for each active order of the listed patients, so duplicates are
    /// kept; the list is materialized before returning.
    /// </summary>
    public static IEnumerable<int> GetAssociatedClients(IEnumerable<int> patients, IUnitOfWork context)
    {
      var repo = context.GetRepository<Order>();
      return repo.GetActives().Where(t => patients.Contains(t.PatientId)).Select(t => t.PatientClientId).ToList();
    }

    public static bool IsBlocked(this IRepository<Patient> repository, int patientId)
    {
      // A bool projection with FirstOrDefault returns false when no patient has this id.
      return repository.GetAll().Where(t => t.Id == patientId).Select(t => t.Blocked).FirstOrDefault();
    }

    public static bool IsPatientClientBlocked(this IRepository<Patient> repository, int patientId)
    {
      // Reads the Blocked flag through the patient's Client navigation; an unknown patient id
      // yields false.
      return repository.GetAll().Where(t => t.Id == patientId).Select(t => t.Client.Blocked).FirstOrDefault();
    }
    public static bool IsPatientClientActive(this IRepository<Patient> repository, int patientId)
    {
      // Reads the Active flag through the patient's Client navigation; as with the checks above,
      // an unknown patient id yields false.
      return repository.GetAll().Where(t => t.Id == patientId).Select(t => t.Client.Active).FirstOrDefault();
    }
  }
}
