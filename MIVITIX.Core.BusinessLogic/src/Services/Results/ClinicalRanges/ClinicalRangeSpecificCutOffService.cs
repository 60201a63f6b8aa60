/*
 * Reads clinical cut-off ranges for tests as DTOs, picks the range that best fits a numeric
 * result, formats results and cut-offs as text, and writes DTO changes back through one unit of
 * work. Both selection methods keep only ranges whose sign condition the result meets, then take
 * the one whose comparer is nearest the result, breaking ties by sign rank. Add and Edit validate
 * first, then copy DTO fields into the entity with UpdateEntityFromDTO and commit. Every database
 * operation uses the EfUnitOfWork created in the constructor, which Dispose releases.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges
{
	public class ClinicalRangeSpecificCutOffService : IClinicalRangeSpecificCutOffService
	{
		private readonly EfUnitOfWork _context;

		public ClinicalRangeSpecificCutOffService(string connectionString, SqlConfiguration configuration)
		{
			// The unit of work belongs to this instance and lives until Dispose is called.
			_context = new EfUnitOfWork(connectionString);
		}

		public IQueryable<ClinicalRangeSpecificCutOffDTO> GetAll()
		{
			var query = _context.GetRepository<ClinicalRangeSpecificCut>().GetAll(false);

			// ProjectTo folds the DTO mapping into the query, so nothing runs until the caller
			// enumerates the result.
			return query.ProjectTo<ClinicalRangeSpecificCutOffDTO>(
				DataAccessMapper.Instance.ConfigurationProvider
			);
		}

		public IQueryable<ClinicalRangeSpecificCutOffDTO> GetActives()
		{
			var query = _context.GetRepository<ClinicalRangeSpecificCut>().GetActives();

			return query.ProjectTo<ClinicalRangeSpecificCutOffDTO>(
				DataAccessMapper.Instance.ConfigurationProvider
			);
		}

		public ClinicalRangeSpecificCutOffDTO GetBestSpecificCutOffClinicalRange(int testId, decimal? result)
		{
			// Materialized here because Match and GetSignRank run in memory on the DTOs.
			var clinicalRanges = GetActives()
				.Where(c => c.TestId == testId)
				.ToList();

			// With no result, the active range with the lowest ResultComparer is returned, or null
			// when the test has none.
			if (result == null)
			{
				return clinicalRanges
					.OrderBy(c => c.ResultComparer)
					.FirstOrDefault();
			}

			// Example: ranges "<= 5" and "< 8" with result 4 both match, with differences 1 and 4,
			// so "<= 5" is chosen. If no range matches, null is returned.
			var bestDifference = decimal.MaxValue;
			ClinicalRangeSpecificCutOffDTO selectedClinicalRange = null;

			foreach (var range in clinicalRanges)
			{
				if (!Match(range, result.Value))
					continue;

				var difference = Math.Abs(range.ResultComparer - result.Value);

				// On equal differences the lower sign rank wins. For example, "<= 10" and ">= 10"
				// both match a result of 10 with difference 0, and "<= 10" (rank 1) is kept
				// whatever the list order.
				if (difference < bestDifference ||
					(difference == bestDifference && selectedClinicalRange != null && GetSignRank(range) < GetSignRank(selectedClinicalRange)))
				{
					bestDifference = difference;
					selectedClinicalRange = range;
				}
			}

			return selectedClinicalRange;
		}

		public static ClinicalRangeSpecificCutOffDTO GetBestSpecificCutOffClinicalRange(
			IEnumerable<ClinicalRangeSpecificCutOffDTO> clinicalRanges,
			decimal? result)
		{
			// The caller's collection is filtered by Active rather than queried. Sorting by
			// ResultComparer means that on a full tie the lower comparer wins: comparers 8 and 12
			// with the same sign and result 10 both differ by 2, and 8 stays because only a
			// strictly better candidate replaces it.
			var filteredRanges = clinicalRanges.Where(c => c.Active)
				.OrderBy(x => x.ResultComparer)
				.ToList();

			if (result == null)
			{
				return filteredRanges
					.OrderBy(c => c.ResultComparer)
					.FirstOrDefault();
			}

			var bestDifference = decimal.MaxValue;
			ClinicalRangeSpecificCutOffDTO selectedClinicalRange = null;

			foreach (var range in filteredRanges)
			{
				if (!Match(range, result.Value))
					continue;

				var difference = Math.Abs(range.ResultComparer - result.Value);

				if (difference < bestDifference ||
					(difference == bestDifference && selectedClinicalRange != null && GetSignRank(range) < GetSignRank(selectedClinicalRange)))
				{
					bestDifference = difference;
					selectedClinicalRange = range;
				}
			}

			return selectedClinicalRange;
		}


		public string GetRangeCommentById(int rangeId)
		{
			var range = _context.GetRepository<ClinicalRangeSpecificCut>()
				.GetById(rangeId);
			var result = range.InternalComment;
			return result;
		}

		public void UpdateCommentById(int rangeId, string comment)
		{
			var range = _context.GetRepository<ClinicalRangeSpecificCut>()
				.GetById(rangeId);
			// Only the internal comment changes, and the result of Commit is not returned.
			range.InternalComment = comment;
			_context.Commit();

		}

		public static string FormatResult(ClinicalRangeSpecificCutOffDTO range, decimal result, int? resultScale)
		{
			// A null or negative scale gives an empty format, which is default formatting; scale 2
			// gives "N2", so 1234.567 becomes "1,234.57" in the invariant culture.
			var strResultScale = resultScale >= 0 ? string.Format($"N{resultScale}") : string.Empty;

			// Precedence: the formatted numeric result when the interface result is used, then the
			// Result enum text when ReportAs is empty, otherwise the whole ReportAs text in upper
			// case.
			if (range.UseInterfaceResult)
			{
				var resultInterface = result.ToString(strResultScale, CultureInfo.InvariantCulture) + range.MeasuringUnit;
				return resultInterface;
			}

			if (string.IsNullOrEmpty(range.ReportAs))
			{
				var reportedResult = EnumUtils.ValueToString(range.Result);
				return reportedResult;
			}

			var firstUpperChar = range.ReportAs.ToUpper();
			return firstUpperChar;
		}
		public static string FormatCuttOff(ClinicalRangeSpecificCutOffDTO range, int? resultScale)
		{
			var strResultScale = resultScale >= 0 ? string.Format($"N{resultScale}") : string.Empty;

			// Stored cut-off text is used as it is. Otherwise the comparer is formatted with the
			// current culture, not the invariant culture used in FormatResult.
			if (!string.IsNullOrEmpty(range.CutOff))
			{
				return range.CutOff + range.MeasuringUnit;
			}
			else
			{
				var resultInterface = range.ResultComparer.ToString(strResultScale) + range.MeasuringUnit;
				return resultInterface;
			}
		

		}	
		/// <summary>
		/// Copies every editable field except Id, so Edit has to load the target entity by Id
		/// first.
		/// </summary>
		private void UpdateEntityFromDTO(ClinicalRangeSpecificCutOffDTO dto,
			ref ClinicalRangeSpecificCut entity)
		{
			entity.Result = dto.Result;
			entity.Flag = dto.Flag;
			entity.ReportAs = dto.ReportAs;
			entity.Cutoff = dto.CutOff;
			entity.InternalComment = dto.InternalComment;
			entity.ResultComparer = dto.ResultComparer;
			entity.Sign = dto.Sign;
			entity.Active = dto.Active;
			entity.UseInterfaceResult = dto.UseInterfaceResult;
			entity.TestId = dto.TestId;
			entity.MeasuringUnitId = dto.MeasuringUnitId;
		}

		/// <summary>
		/// A sign outside the five handled values never matches, so such a range is never chosen
		/// when a result is given.
		/// </summary>
		private static bool Match(ClinicalRangeSpecificCutOffDTO range, decimal result)
		{
			switch (range.Sign)
			{
				case ClinicalRangeSpecificCutSign.LessThan:
					return result < range.ResultComparer;
				case ClinicalRangeSpecificCutSign.GreaterThan:
					return result > range.ResultComparer;
				case ClinicalRangeSpecificCutSign.LessThanEqual:
					return result <= range.ResultComparer;
				case ClinicalRangeSpecificCutSign.GreaterThanEqual:
					return result >= range.ResultComparer;
				case ClinicalRangeSpecificCutSign.Equal:
					return result == range.ResultComparer;
				default:
					return false;
			}
		}

		/// <summary>
		/// Inclusive signs rank ahead of strict ones, and an unknown sign ranks last in ties.
		/// </summary>
		private static int GetSignRank(ClinicalRangeSpecificCutOffDTO range)
		{
			switch (range.Sign)
			{
				case ClinicalRangeSpecificCutSign.Equal:
					return 0;
				case ClinicalRangeSpecificCutSign.LessThanEqual:
					return 1;
				case ClinicalRangeSpecificCutSign.GreaterThanEqual:
					return 2;
				case ClinicalRangeSpecificCutSign.LessThan:
					return 3;
				case ClinicalRangeSpecificCutSign.GreaterThan:
					return 4;
				default:
					return int.MaxValue;
			}
		}

		/// <summary>
		/// Insert specific cutt off to repository
		/// </summary>
		/// <param name="instance"></param>
		/// <returns></returns>
		public bool Add(ClinicalRangeSpecificCutOffDTO instance)
		{
			// Validation messages are discarded; an invalid DTO returns false without touching the
			// database.
			var isValid = Validate(instance, out var messages, out var duplicateExpression);
			if (!isValid)
			{
				return false;
			}

			var entity = new ClinicalRangeSpecificCut();
			UpdateEntityFromDTO(instance, ref entity);

			_context.Insert(entity);
			return _context.Commit();
		}		/// <summary>
				/// edit specific cutt off to repository
				/// </summary>
				/// <param name="instance"></param>
				/// <returns></returns>
		public bool Edit(ClinicalRangeSpecificCutOffDTO instance)
		{
			var isValid = Validate(instance, out var messages, out var duplicateExpression);
			if (!isValid)
			{
				return false;
			}

			var entity = _context.GetRepository<ClinicalRangeSpecificCut>().GetById(instance.Id);
			UpdateEntityFromDTO(instance, ref entity);

			// Commits only when the tracked entity differs, so an edit with no changes returns
			// true without saving.
			var model = _context.HasChanged(entity) ? _context.Commit() : true;
			return model;
		}

		public bool Edit(IEnumerable<ClinicalRangeSpecificCutOffDTO> instance)
		{
			// Invalid DTOs are dropped silently; false comes back only when none pass.
			var filteredInstances = instance.Where(c => Validate(c, out _, out _))
				.ToList();

			var hasChanges = false;
			if (!filteredInstances.Any())
			{
				return false;
			}
			// Ids are loaded in chunks of 1000 per query; 2500 ids take three queries of 1000,
			// 1000 and 500. SingleOrDefault throws if two DTOs share an Id.
			foreach (var loadedCut in filteredInstances.Select(c => c.Id).ToList().Split(1000).SelectMany(chunkIds => _context.GetRepository<ClinicalRangeSpecificCut>().GetById(chunkIds, false, 1000)).ToList())
			{
				var cut = loadedCut;
				var instanceToEdit = filteredInstances.SingleOrDefault(c => c.Id == cut.Id);
				if (instanceToEdit != null)
				{
					UpdateEntityFromDTO(instanceToEdit, ref cut);
					// After one change is found, the check is skipped, but later entities are
					// still updated and saved by the single Commit.
					if (!hasChanges)
					{
						if (_context.HasChanged(cut))
						{
							hasChanges = true;
						}
					}
				}
			}

			// Returns true without saving when nothing changed.
			var model = !hasChanges || _context.Commit();
			return model;
		}

		public bool Validate(ClinicalRangeSpecificCutOffDTO entity, out List<string> messages,  out Expression<Func<ClinicalRangeSpecificCutOffDTO, bool>> duplicateExpression)
		{
			var validator = new Validator<ClinicalRangeSpecificCutOffDTO>();
			var isValid = validator.Validate(_context.GetRepository<ClinicalRangeSpecificCut>(), entity,
				out messages, out duplicateExpression);
			return isValid;
		}

		public bool Validate<TProperty>(Expression<Func<ClinicalRangeSpecificCutOffDTO, TProperty>> fieldSelector,
			TProperty propertyValue, out List<string> messages, out Expression<Func<ClinicalRangeSpecificCutOffDTO, bool>> duplicateExpression)
		{
			// This field-level overload always passes, with no messages and a duplicate expression
			// that matches nothing.
			duplicateExpression = x => false;
			messages = new List<string>();

			return true;
		}

		public void Dispose()
		{
			// The null-conditional call makes disposal a no-op when no unit of work is held.
			_context?.Dispose();
		}
	}
}
