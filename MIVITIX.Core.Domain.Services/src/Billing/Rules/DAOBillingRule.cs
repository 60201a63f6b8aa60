/*
 * Reads and writes billing rules, converting between BBillingRule entities and BillingRuleDTO
 * objects. Reads build queries through the base DAO and shape them with one of two projections.
 * Inserts and updates copy DTO fields onto entities, rebuild the CPT-code link rows from the DTO
 * list and match linked tests by id through the Test repository. Two further methods replace a
 * rule's CPT-code links directly through the shared context and commit the changes themselves.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Rules;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Rules
{
	public class DAOBillingRule : DAO<BBillingRule>, IDAOBillingRule
	{
		public DAOBillingRule(string connectionString, SqlConfiguration configuration)
			: base(connectionString, configuration)
		{ }

		public IQueryable<BBillingRule> GetAllBillingRuleEntities() =>
			GetAll(noTracking: false);

		/// <summary>
		/// The projection is applied to a tracking query, so the result stays a composable query
		/// until it is enumerated.
		/// </summary>
		public IQueryable<BillingRuleDTO> GetAllBillingRules() =>
			Projection().Invoke(
				GetAll(noTracking: false));

		public IQueryable<BillingRuleDTO> GetActiveBillingRules() =>
			Projection().Invoke(GetActives());

		/// <summary>
		/// The DTO is built by its constructor from the entity that GetById returns.
		/// </summary>
		public BillingRuleDTO GetByIdBillingRule(int id) => new BillingRuleDTO(GetById(id));

		/// <summary>
		/// The no-tracking query is filtered by id before FullProjection runs, and FirstOrDefault
		/// yields the default value when no rule has that id.
		/// </summary>
		public BillingRuleDTO GetProjectedBillingRuleDtoById(int id) =>
			FullProjection().Invoke(
				GetAll(noTracking: true).Where(x => x.Id == id)
			).FirstOrDefault();

		public int InsertBillingRule(BillingRuleDTO p)
		{
			var repTest = _context.GetRepository<Test>();
			// The link rows keep the Id and BillingRuleId values exactly as the DTO gives them.
			var cptCodes = new Collection<M2MBillingRuleCptCode>();
			foreach (var r in p.CptCodes)
			{
				var rel = new M2MBillingRuleCptCode
				{
					Id = r.Id,
					BillingRuleId = r.BillingRuleId,
					CptCodeId = r.CptCodeId,
					Price = r.Price,
					Quantity = r.Quantity,
					Active = r.Active
				};
				cptCodes.Add(rel);
			}
			var entity = new BBillingRule
			{
				Name = p.Name,
				BillTo = p.BillTo,
				BillTypeId = p.BillTypeId,
				PayerId = p.PayerId,
				ClientId = p.ClientId,
				PatientId = p.PatientId,
				Type = p.Type,
				From = p.From,
				To = p.To,
				BillOnly = p.BillOnly,
				Microbiology = p.Microbiology,
				Normal = p.Normal,
				NormalRatio = p.NormalRatio,
				Pathology = p.Pathology,
				Toxicology = p.Toxicology,
				ToxicologyRatio = p.ToxicologyRatio,
				RemainingType = p.RemainingType,
				CptCodes = cptCodes,
				AllTests = p.AllTests,
				Active = p.Active
			};
			// Each test id is looked up separately, so a rule with n tests costs n repository
			// lookups.
			foreach (var tid in p.Tests)
			{
				entity.Tests.Add(repTest.GetById(tid));
			}
			// The result is whatever int the base Insert returns for the new entity.
			return Insert(entity);
		}

		public BillingRuleDTO UpdateBillingRule(BillingRuleDTO p)
		{
			var entity = GetById(p.Id);
			// A missing rule raises ArgumentNullException with the parameter name "billingRule",
			// not a not-found error.
			if (entity == null)
			{
				throw new ArgumentNullException("billingRule");
			}
			entity.Name = p.Name;
			entity.BillTo = p.BillTo;
			entity.BillTypeId = p.BillTypeId;
			entity.PayerId = p.PayerId;
			entity.ClientId = p.ClientId;
			entity.PatientId = p.PatientId;
			entity.Type = p.Type;
			entity.From = p.From;
			entity.To = p.To;
			entity.BillOnly = p.BillOnly;
			entity.Microbiology = p.Microbiology;
			entity.Normal = p.Normal;
			entity.NormalRatio = p.NormalRatio;
			entity.Pathology = p.Pathology;
			entity.Toxicology = p.Toxicology;
			entity.ToxicologyRatio = p.ToxicologyRatio;
			entity.RemainingType = p.RemainingType;
			entity.AllTests = p.AllTests;
			entity.Active = p.Active;
			// The old CPT-code collection is cleared and then replaced with new link objects built
			// from the DTO list.
			entity.CptCodes = null;
			ICollection<M2MBillingRuleCptCode> cptCodes = new Collection<M2MBillingRuleCptCode>();
			foreach (var r in p.CptCodes)
			{
				var rel = new M2MBillingRuleCptCode
				{
					Id = r.Id,
					BillingRuleId = r.BillingRuleId,
					CptCodeId = r.CptCodeId,
					Price = r.Price,
					Quantity = r.Quantity,
					Active = r.Active
				};
				cptCodes.Add(rel);
			}
			entity.CptCodes = cptCodes;
			// Tests are matched before Update so that the test and field changes go through the
			// same Update call.
			UpdateTest(entity, p);
			Update(entity);
			return new BillingRuleDTO(entity);
		}

		/// <summary>
		/// For example, if the rule holds tests {1,2,3} and the DTO lists {2,3,4}, then testsE is
		/// {2,3}, test 1 is removed, testsC is {4}, and test 4 is loaded and added.
		/// </summary>
		private void UpdateTest(BBillingRule entity, BillingRuleDTO dto)
		{
			var rep = _context.GetRepository<Test>();
			var testsE = entity.Tests.Where(x => dto.Tests.Contains(x.Id)).ToList(); //producen las coincidencias unicamente de los tests ya guardados en este billing rule
			// Except is copied with ToList because removing from entity.Tests while enumerating it
			// directly would break the enumeration.
			foreach (var td in entity.Tests.Except(testsE).ToList()) //elimina todos aquellos test que no estan presentes en el dto
			{
				entity.Tests.Remove(td);
			}
			var testsC = dto.Tests.Except(testsE.Select(x => x.Id)).ToList(); //obtenemos los ids que no estan guardados de los test recibidos por el dto
			// The repository fetches all of the new ids in one call.
			var testsF = rep.GetById(testsC, split: false); // buscamos dichos ids en la tabla de test
			foreach (var tt in testsF.ToList())
			{
				entity.Tests.Add(tt); //y los guardamos con la billing rule correspondiente
			}
		}

		public void InsertM2MBillingRuleCptCode(List<M2MBillingRuleCptCodeDTO> relations)
		{
			// Only the first relation decides which rule is changed. An empty list makes
			// FirstOrDefault return null, and reading BillingRuleId then throws. An id of 0 is
			// rejected.
			int id = relations.FirstOrDefault().BillingRuleId;
			if (id == 0)
				throw new Exception("Invalid Id value");
			var p = _context.GetRepository<BBillingRule>().GetById(id);
			// Unlike UpdateM2MBillingRuleCptCode, this method deletes no existing link rows. It
			// only assigns a new list.
			p.CptCodes = new List<M2MBillingRuleCptCode>();
			foreach (var r in relations)
			{
				var rel = new M2MBillingRuleCptCode
				{
					BillingRuleId = p.Id,
					CptCodeId = r.CptCodeId,
					Price = r.Price,
					Quantity = r.Quantity,
				};
				// Each row is queued in the context and attached to the rule, and a single Commit
				// at the end saves them together.
				_context.Insert(rel);
				p.CptCodes.Add(rel);
			}
			_context.Commit();
		}

		public void UpdateM2MBillingRuleCptCode(List<M2MBillingRuleCptCodeDTO> relations)
		{
			int id = relations.FirstOrDefault().BillingRuleId;
			if (id == 0)
				throw new Exception("Invalid Id value");
			var p = _context.GetRepository<BBillingRule>().GetById(id);
			// The links are copied with ToList so they can be removed during the loop. Each old
			// row is both detached and deleted before the replacements are added.
			foreach (var r in p.CptCodes.ToList())
			{
				p.CptCodes.Remove(r);
				_context.Delete(r);
			}
			foreach (var r in relations)
			{
				var rel = new M2MBillingRuleCptCode
				{
					BillingRuleId = id,
					CptCodeId = r.CptCodeId,
					Price = r.Price,
					Quantity = r.Quantity,
				};
				_context.Insert(rel);
				p.CptCodes.Add(rel);
			}
			_context.Commit();
		}

		/// <summary>
		/// Used by GetProjectedBillingRuleDtoById. Every CPT-code DTO gets Active set to true, and
		/// its Code and Name come from the CptCode navigation.
		/// </summary>
		public static Func<IQueryable<BBillingRule>, IQueryable<BillingRuleDTO>> FullProjection() => (t =>
			from l in t
			select new BillingRuleDTO
			{
				Id = l.Id,
				Active = l.Active,
				Name = l.Name,
				Type = l.Type,
				BillTo = l.BillTo,
				BillTypeId = l.BillTypeId,
				PayerId = l.PayerId,
				ClientId = l.ClientId,
				PatientId = l.PatientId,
				AllTests = l.AllTests,
				Tests = l.Tests.Select(x => x.Id).ToList(),
				From = l.From,
				To = l.To,
				CptCodes = l.CptCodes.Select(x => new M2MBillingRuleCptCodeDTO
				{
					Id=x.Id,
					Active=true,
					BillingRuleId=l.Id,
					CptCodeId=x.CptCodeId,
					Code=x.CptCode.Code,
					Name=x.CptCode.Name,
					Price=x.Price,
					Quantity=x.Quantity
				}).ToList(),
				RemainingType = l.RemainingType,
				Normal = l.Normal,
				NormalRatio = l.NormalRatio,
				BillOnly = l.BillOnly,
				Toxicology = l.Toxicology,
				ToxicologyRatio = l.ToxicologyRatio,
				Microbiology = l.Microbiology,
				Pathology = l.Pathology
			});

		/// <summary>
		/// Adds display names from the BillType, Payer, Client and Patient navigations, with
		/// PatientName formed as first name, a space, then last name. AllTests is not set here, and
		/// the CPT-code DTOs get neither Active nor Code/Name.
		/// </summary>
		public static Func<IQueryable<BBillingRule>, IQueryable<BillingRuleDTO>> Projection() => (t =>
			   from l in t
			   select new BillingRuleDTO
			   {
				   Id = l.Id,
				   Name = l.Name,
				   Type = l.Type,
				   BillTo = l.BillTo,
				   BillTypeName = l.BillType.Name,
				   PayerName = l.Payer.Name,
				   ClientName = l.Client.Name,
				   PatientName = l.Patient.FirstName + " " + l.Patient.LastName,
				   BillTypeId = l.BillTypeId,
				   PayerId = l.PayerId,
				   ClientId = l.ClientId,
				   PatientId = l.PatientId,
				   Tests = l.Tests.Select(x => x.Id).ToList(),
				   From = l.From,
				   To = l.To,
				   CptCodes = l.CptCodes.Select(x => new M2MBillingRuleCptCodeDTO
				   {
					   Id = x.Id,
					   BillingRuleId = l.Id,
					   CptCodeId = x.CptCodeId,
					   Price = x.Price,
					   Quantity = x.Quantity
				   }).ToList(),
				   RemainingType = l.RemainingType,
				   Normal = l.Normal,
				   NormalRatio = l.NormalRatio,
				   BillOnly = l.BillOnly,
				   Toxicology = l.Toxicology,
				   ToxicologyRatio = l.ToxicologyRatio,
				   Microbiology = l.Microbiology,
				   Pathology = l.Pathology,
				   Active = l.Active
			   });
	}
}
