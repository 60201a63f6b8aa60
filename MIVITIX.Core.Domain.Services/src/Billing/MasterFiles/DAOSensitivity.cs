using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.AntibioticGroups;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
  /// <summary>
  /// Data access for the billable sensitivity master list and its many-to-many links to antibiotic
  /// groups, plus the per-order lookups used to charge sensitivity tests.
  /// </summary>
  public class DAOSensitivity : DAO<BillingSensitivity>, IDAOSensitivity
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="DAOSensitivity" /> class.
    /// </summary>
    /// <param name="context"></param>
    public DAOSensitivity(EfUnitOfWork context) : base(context) { }

    /// <summary>
    ///   Initializes a new instance of the <see cref="DAOSensitivity" /> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="configuration">The configuration.</param>
    public DAOSensitivity(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

    // <inheritdoc />
    /// <summary>
    ///   Gets all sensitivities.
    /// </summary>
    /// <returns></returns>
    public IQueryable<BillingSensitivity> GetAllSensitivitiesEntities()
    {
      return GetAll(false);
    }

    // <inheritdoc />
    /// <summary>
    ///   Gets the actives sensitivities.
    /// </summary>
    /// <returns></returns>
    public IQueryable<SensitivityDTO> GetActivesSensitivities()
    {
      return Projection()(GetActives());
    }

    // <inheritdoc />
    /// <summary>
    ///   Return all sensitivities.
    /// </summary>
    /// <returns></returns>
    public IQueryable<SensitivityDTO> GetAllSensitivities()
    {
      return Projection()(GetAll(false));
    }

    // <inheritdoc />
    /// <summary>
    ///   Return an item by Id.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SensitivityDTO GetByIdSensitivity(int id)
    {
      return new SensitivityDTO(GetById(id));
    }

    // <inheritdoc />
    /// <summary>
    ///   Adds a new item.
    /// </summary>
    /// <returns></returns>
    public int InsertSensitivity(SensitivityDTO sensitivityProjection)
    {
      // Id is not copied from the DTO. The value returned is whatever Insert gives back for the
      // new entity.
      var sensitivity = new BillingSensitivity
      {
        Code = sensitivityProjection.Code,
        Name = sensitivityProjection.Name,
        Description = sensitivityProjection.Description,
        Active = sensitivityProjection.Active,
        CptCodeId = sensitivityProjection.BillingCptCodeId
      };

      return Insert(sensitivity);
    }

    // <inheritdoc />
    /// <summary>
    ///   Update an existing item.
    /// </summary>
    /// <param name="sensitivityProjection"></param>
    /// <returns></returns>
    public SensitivityDTO UpdateSensitivity(SensitivityDTO sensitivityProjection)
    {
      var sensitivity = GetById(sensitivityProjection.Id);
      if (sensitivity == null)
      {
        // An unknown Id is reported as ArgumentNullException rather than a not-found result, so
        // callers must catch that type.
        throw new ArgumentNullException("entity");
      }

      // Every editable field is overwritten, including Description and CptCodeId. A DTO built from
      // Projection() lacks those, so saving it unchanged would clear them.
      sensitivity.Code = sensitivityProjection.Code;
      sensitivity.Name = sensitivityProjection.Name;
      sensitivity.Description = sensitivityProjection.Description;
      sensitivity.Active = sensitivityProjection.Active;
      sensitivity.CptCodeId = sensitivityProjection.BillingCptCodeId;

      Update(sensitivity);

      return new SensitivityDTO(sensitivity);
    }

    // <inheritdoc />
    /// <summary>
    ///   Return all sensitivities for an specific antibiotic group
    /// </summary>
    /// <param name="antibioticGroupId"></param>
    /// <returns></returns>
    public IEnumerable<SensitivityDTO> GetAllSensitivitiesByAntibioticGroupId(int antibioticGroupId)
    {
      return Projection()(_context.GetRepository<M2MAntibioticGroupSensitivity>().GetAll()
          .Where(x => x.AntibioticGroupId == antibioticGroupId).Select(x => x.Sensitivity));
    }

    // <inheritdoc />
    /// <summary>
    ///   Updating the sensitivities for an Antibiotic Group
    /// </summary>
    /// <returns>Boolean indicating if changes where applied</returns>
    public bool UpdateSensitivitiesForAntibioticGroupById(int antibioticGroupId, int[] sensitivityIds)
    {
      var oldValues = GetAllSensitivitiesByAntibioticGroupId(antibioticGroupId).Select(x => x.Id).ToList();
      // Except has set semantics, so duplicate Ids in the input are collapsed. Ids already linked
      // are left untouched, and a null array throws.
      var addedValues = sensitivityIds.Except(oldValues).ToList();
      var removedValues = oldValues.Except(sensitivityIds).ToList();

      // Add M2M Antibiotic Group - Sensitivity
      foreach (var sensitivityId in addedValues)
      {
        var m2M = new M2MAntibioticGroupSensitivity
        {
          AntibioticGroupId = antibioticGroupId,
          SensitivityId = sensitivityId
        };
        _context.Insert(m2M);
      }

      // Remove M2M Antibiotic Group - Sensitivity
      foreach (var sensitivityId in removedValues)
      {
        // Each removed link is deleted by its group/sensitivity pair, one delete per Id.
        _context.Delete<M2MAntibioticGroupSensitivity>(x =>
          x.AntibioticGroupId == antibioticGroupId && x.SensitivityId == sensitivityId);
      }

      // All inserts and deletes are committed together at the end, so a failure part way leaves
      // nothing applied by this call.
      _context.Commit(true);

      // Returns true only when at least one link was added or removed. Passing the current set
      // unchanged returns false but still commits.
      return addedValues.Any() || removedValues.Any();
    }

    // <inheritdoc />
    /// <summary>
    ///   Returns all antibiotic groups for a given sensitivity ID
    /// </summary>
    /// <returns></returns>
    public IEnumerable<AntibioticGroupDTO> GetAllAntibioticGroupBySensitivitiesId(int sensitivityId)
    {
      return AntibioticGroups.DAOAntibioticGroup.Projection(_context.GetRepository<M2MAntibioticGroupSensitivity>()
          .GetAll()
        .Where(x => x.SensitivityId == sensitivityId)
        .Select(x => x.AntibioticGroup));
    }

    // <inheritdoc />
    /// <summary>
    ///   Update an the m2m sensitivity - antibiotic group
    /// </summary>
    /// <returns></returns>
    public bool UpdateAntibioticGroups(int sensitivityId, int[] antibioticGroupIds)
    {
      var oldValues = GetAllAntibioticGroupBySensitivitiesId(sensitivityId).Select(x => x.Id).ToList();
      // This is the same add/remove diff as UpdateSensitivitiesForAntibioticGroupById, seen from
      // the sensitivity side. For example, with old {1,2} and new {2,3}, group 3 is added and
      // group 1 is removed.
      var addedValues = antibioticGroupIds.Except(oldValues).ToList();
      var removedValues = oldValues.Except(antibioticGroupIds).ToList();

      // Add M2M Antibiotic Group - Sensitivity
      foreach (var antibioticGroupId in addedValues)
      {
        var m2M = new M2MAntibioticGroupSensitivity
        {
          AntibioticGroupId = antibioticGroupId,
          SensitivityId = sensitivityId
        };
        _context.Insert(m2M);
      }

      // Remove M2M Antibiotic Group - Sensitivity
      foreach (var antibioticGroupId in removedValues)
      {
        _context.Delete<M2MAntibioticGroupSensitivity>(x =>
          x.AntibioticGroupId == antibioticGroupId && x.SensitivityId == sensitivityId);
      }

      _context.Commit(true);

      return addedValues.Any() || removedValues.Any();
    }

    // <inheritdoc />
    /// <summary>
    ///   Returns all organism-test with specific sensitivity for a given order
    /// </summary>
    /// <returns></returns>
    public IEnumerable<SensitivityOrganismTestDTO> GetSensitivityOrganismTestByOrderId(int orderId, List<int> testIds)
    {
      // Only tests listed in testIds that already have a microbiology final result are considered.
      // An empty testIds list returns nothing.
      var results = _context.GetRepository<Data.Entities.OrderEntry.Tests.M2MOrderTest>().GetAll(false)
        .Where(x => x.OrderId == orderId && testIds.Contains(x.TestId) && x.MicrobiologyFinalResult != null)
        .Select(x => x.MicrobiologyFinalResult);

      var output = new List<SensitivityOrganismTestDTO>();
      foreach (var result in results)
      {
        foreach (var organism in result.Organisms)
        {
          if (organism.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Any())
          {
            var antibioticGroupIds = organism.Organism.AntibioticGroups.Select(x => x.Id);

            // Only organisms with at least one reported antibiotic are billed, but the groups come
            // from the organism's configured antibiotic groups, not from the antibiotics actually
            // reported (GetSensitivityByOrderId does the reverse). Distinct means a sensitivity
            // linked to several of those groups is listed once per organism, not once per group.
            foreach (var sensitivity in _context.GetRepository<M2MAntibioticGroupSensitivity>().GetAll(false)
              .Where(x => antibioticGroupIds.Contains(x.AntibioticGroupId)).Select(x => x.Sensitivity).Distinct().ToList())
            {
              output.Add(new SensitivityOrganismTestDTO
              {
                OrderId = orderId,
                TestId = result.Parent.TestId,
                OrganismId = organism.OrganismId,
                SensitivityId = sensitivity.Id,
                CptCodeId = sensitivity.CptCodeId,
                Price = ((BillableItem)sensitivity.CptCode)?.Price ?? 0
              });
            }
          }
        }
      }

      return output;
    }

    // <inheritdoc />
    /// <summary>
    ///   Returns all sensitivities for a given order
    /// </summary>
    /// <returns></returns>
    public IEnumerable<SensitivityDTO> GetSensitivityByOrderId(int orderId)
    {
      var results = _context.GetRepository<Data.Entities.OrderEntry.Tests.M2MOrderTest>().GetAll(false)
        .Where(x => x.OrderId == orderId && x.MicrobiologyFinalResult != null)
        .Select(x => x.MicrobiologyFinalResult);

      // Entries are not de-duplicated across organisms or results. The same sensitivity Id appears
      // once for every organism that maps to it.
      var output = new List<SensitivityDTO>();
      foreach (var result in results)
      {
        foreach (var organism in result.Organisms)
        {
          // Groups are taken from the antibiotics actually reported for this organism, so an
          // organism with no antibiotic results yields an empty list and adds no sensitivities.
          var antibioticGroupIds = organism.M2MAntibioticM2MOrganismMicrobiologyFinalResults.SelectMany(x => x.Antibiotic.Groups).Select(x => x.Id).Distinct().ToList();

          foreach (var sensitivity in _context.GetRepository<M2MAntibioticGroupSensitivity>().GetAll()
            .Where(x => antibioticGroupIds.Contains(x.AntibioticGroupId)).Select(x => x.Sensitivity).Distinct())
          {
            output.Add(new SensitivityDTO
            {
              Id = sensitivity.Id
            });
          }
        }
      }

      return output;
    }

    /// <summary>
    ///   The projection
    /// </summary>
    public static Func<IQueryable<BillingSensitivity>, IQueryable<SensitivityDTO>> Projection()
    {
      // This projection carries only Id, Code, Name and Active. Description and the CPT code are
      // left at their defaults, unlike GetByIdSensitivity, which builds the DTO from the full
      // entity.
      return x => x.Select(l => new SensitivityDTO
      {
        Id = l.Id,
        Code = l.Code,
        Name = l.Name,
        Active = l.Active
      });
    }
  }
}
