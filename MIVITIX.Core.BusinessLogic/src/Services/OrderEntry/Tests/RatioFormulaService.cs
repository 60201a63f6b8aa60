/*
 * Derives calculated laboratory results ("ratios") from other tests' numeric results, and stores
 * which tests feed each ratio test. A static table maps each RatioFormula value to a configuration
 * holding readable formula text, the exact input test names, and one evaluator delegate. Evaluate
 * checks the supplied results against that name list and runs the evaluator, turning every failure
 * into an empty string. Instance methods read and write RatioFormulaItemTest rows through one
 * EfUnitOfWork, projecting them to RatioFormulaDTO with AutoMapper. The four testosterone entries
 * share one quadratic solver, and Dispose releases the unit of work.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests
{
    public class RatioFormulaService : IRatioFormulaService
    {
        /// <summary>
        /// Keys looked up in the order-parameter dictionary by the EGFR and EGFRAA evaluators;
        /// callers must fill both entries under these exact strings.
        /// </summary>
        public static readonly string PatientGender = "patientGender";
        public static readonly string PatientAge = "patientAge";
        /// <summary>
        /// One unit of work serves every query and save in this instance, and Dispose releases it.
        /// </summary>
        private readonly EfUnitOfWork _context;
        /// <summary>
        /// Test names used as keys into the results dictionary and listed in FormulaTestsNames.
        /// Evaluate only runs a formula when the caller's keys match these strings.
        /// </summary>
        private const string bun = "BUN";
        private const string creatinineSerum = "Creatinine Serum";
        private const string creatinine = "Creatinine";
        private const string hdl = "HDL";
        private const string cholesterol = "Cholesterol";
        private const string triglycerides = "Triglycerides";
        private const string vldl = "VLDL";
        private const string albumin = "Albumin";
        private const string microalbumin = "Microalbumin";
        private const string globulin = "Globulin";
        private const string totalCalcium = "Total Calcium";
        private const string totalIron = "Total Iron";
        private const string uibc = "UIBC";
        private const string tibc = "TIBC";
        private const string tranferrin = "Transferrin";
        private const string creatinineUrine = "Creatinine Urine";
        private const string totalUrineVolume = "Total Urine Volume";
        private const string sodiumSerum = "Sodium Serum";
        private const string potasiumSerum = "Potasium Serum";
        private const string chloride = "Chloride";
        private const string carbonDioxide = "Carbon Dioxide";
        private const string totalProtein = "Total Protein";
        private const string dampResult = "damp Result";
        private const string lampResult = "lamp Result";
        private const string totalVolume = "Total Volume in mL";
        private const string totalUrineProtein = "Total Urine Protein";
        private const string nil = "NIL";
        private const string mit = "MIT";
        private const string tb1 = "TB1";
        private const string tb2 = "TB2";
        private const string a1c = "A1C";
        private const string totalTestosterone = "Total Testosterone";
        private const string shbg = "SHBG";
        /// <summary>
        /// Text outcomes returned by the TBURS_RESULT string evaluator instead of a number.
        /// </summary>
        private const string PositiveAlphaResult = "POSITIVE";
        private const string NegativeAlphaResult = "NEGATIVE";
        private const string IndeterminateAlphaResult = "INDETERMINATE";
        /// <summary>
        /// Also interpolated into the ALB_RATIO formula text, so the displayed text shows the same
        /// factor the calculation uses.
        /// </summary>
        private const decimal MicroAlbuminFactor = 1000;
        /// <summary>
        /// Static and shared by every instance. Each entry sets exactly one of BasicEvaluateFunc,
        /// ComplexEvaluateFunc or StringEvaluateFunc. Every formula that divides by a test result
        /// returns null when that divisor is zero, and Evaluate turns null into an empty string.
        /// The lambdas index results directly, so they rely on Evaluate having checked every key
        /// first.
        /// </summary>
        private static readonly Dictionary<RatioFormula, RatioConfigurationDTO> RATIOS = new Dictionary<RatioFormula, RatioConfigurationDTO>
        {
            {
                RatioFormula.ALBUMIN_GLOBULIN, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.ALBUMIN_GLOBULIN,
                    MathFormula = $"{albumin} ÷ {globulin}",
                    FormulaTestsNames = new List<string> { albumin, globulin },
                    BasicEvaluateFunc = results => results[globulin] != 0 ? results[albumin] / results[globulin] : null
                }
            },
            {
                RatioFormula.ANION_GAP, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.ANION_GAP,
                    MathFormula = $"{sodiumSerum} + {potasiumSerum} - {chloride} - {carbonDioxide}",
                    FormulaTestsNames = new List<string> { sodiumSerum, potasiumSerum, chloride, carbonDioxide },
                    BasicEvaluateFunc = results => results[sodiumSerum] + results[potasiumSerum] - results[chloride] - results[carbonDioxide]
                }
            },
            {
                RatioFormula.BUN_CREAT, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.BUN_CREAT,
                    MathFormula = $"{bun} ÷ {creatinineSerum}",
                    FormulaTestsNames = new List<string> { bun, creatinineSerum },
                    BasicEvaluateFunc = results => results[creatinineSerum] != 0 ? results[bun] / results[creatinineSerum] : null
                }
            },
            {
                RatioFormula.CREATUR_CREATSERUM, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.CREATUR_CREATSERUM,
                    MathFormula = $"{creatinineUrine} x {totalUrineVolume} ÷ ({creatinineSerum} x 1440)",
                    FormulaTestsNames = new List<string> { creatinineUrine, totalUrineVolume, creatinineSerum },
                    BasicEvaluateFunc = results => results[creatinineSerum] != 0 ? (results[creatinineUrine] * results[totalUrineVolume]) / (results[creatinineSerum] * 1440) : null
                }
            },
            {
                RatioFormula.EGFR, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.EGFR,
                    MathFormula = $"186 x ({creatinineSerum} ^ -1.154) x (Age ^ -0.203) x (0.742 if Female)",
                    FormulaTestsNames = new List<string> { creatinineSerum },
                    ComplexEvaluateFunc = (results, orderFields) =>
                    {
                        // A result comes back only if creatinine is non-zero, gender is non-blank
                        // and not empty after trimming, and age parses as an int.
                        // Otherwise it is null. Age is clamped to at least 1 so that an age of 0
                        // cannot raise 0 to a negative power. Example: creatinine 1, age 1, not
                        // female gives 186 x 1 x 1 = 186.
                        return results[creatinineSerum] != 0 && !string.IsNullOrEmpty(orderFields[PatientGender]) && orderFields[PatientGender].Trim().Length > 0 && int.TryParse(orderFields[PatientAge], out var age) ?
                            (decimal)(186 * global::System.Math.Pow((double)results[creatinineSerum], -1.154) * global::System.Math.Pow(global::System.Math.Max(age, 1), -0.203) * (EnumHelper.StringToValue<Gender>(orderFields[PatientGender]) == Gender.F ? 0.742 : 1)) : null;
                    }
                }
            },
            {
                RatioFormula.EGFRAA, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.EGFRAA,
                    MathFormula = $"186 x ({creatinineSerum} ^ -1.154) x (Age ^ -0.203) x (0.742 if Female) x 1.212",
                    FormulaTestsNames = new List<string> { creatinineSerum },
                    ComplexEvaluateFunc = (results, orderFields) =>
                    {
                        // Same guards and clamping as EGFR, with an extra factor of 1.212.
                        // Example: creatinine 1, age 1, not female gives 186 x 1 x 1 x 1.212 =
                        // 225.432. The double product is cast to decimal. A missing gender or age
                        // key in the order parameters throws rather than returning null, because
                        // the lambda uses the indexer.
                        return results[creatinineSerum] != 0 && !string.IsNullOrEmpty(orderFields[PatientGender]) && orderFields[PatientGender].Trim().Length > 0 && int.TryParse(orderFields[PatientAge], out var age) ?
                            (decimal)(186 * global::System.Math.Pow((double)results[creatinineSerum], -1.154) * global::System.Math.Pow(global::System.Math.Max(age, 1), -0.203) * 1.212 * (EnumHelper.StringToValue<Gender>(orderFields[PatientGender]) == Gender.F ? 0.742 : 1)) : null;
                    }
                }
            },
            {
                RatioFormula.NON_HDL_CHOL, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.NON_HDL_CHOL,
                    MathFormula = $"{cholesterol} - {hdl}",
                    FormulaTestsNames = new List<string> { cholesterol, hdl },
                    BasicEvaluateFunc = results => results[cholesterol] - results[hdl]
                }
            },
            {
                RatioFormula.RISK_RATIO, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.RISK_RATIO,
                    MathFormula = $"{cholesterol} ÷ {hdl}",
                    FormulaTestsNames = new List<string> { cholesterol, hdl },
                    BasicEvaluateFunc = results => results[hdl] != 0 ? results[cholesterol] / results[hdl] : null
                }
            },
            {
                RatioFormula.CALCIUM_CORR, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.CALCIUM_CORR,
                    MathFormula = $"{totalCalcium} + 0.8 x (4.0 - {albumin})",
                    FormulaTestsNames = new List<string> { totalCalcium, albumin },
                    BasicEvaluateFunc = results => results[totalCalcium] + 0.8m * (4 - results[albumin])
                }
            },
            {
                RatioFormula.CHOL_RATIO, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.CHOL_RATIO,
                    MathFormula = $"{cholesterol} - ({hdl} + {vldl})",
                    FormulaTestsNames = new List<string> { cholesterol, hdl, vldl },
                    BasicEvaluateFunc = results => results[cholesterol] - results[hdl] - results[vldl]
                }
            },
            {
                RatioFormula.ALB_RATIO, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.ALB_RATIO,
                    MathFormula = $"{microalbumin} x {MicroAlbuminFactor} ÷ {creatinine}",
                    FormulaTestsNames = new List<string> { microalbumin, creatinine },
                    BasicEvaluateFunc = results =>
                    {
                        // Example: microalbumin 3 and creatinine 2 give 3 x 1000 ÷ 2 = 1500.
                        return results[creatinine] != 0 ? (results[microalbumin] * MicroAlbuminFactor) / results[creatinine] : null;
                    }
                }
            },
            {
                RatioFormula.ACR_RANDOM_URINE, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.ACR_RANDOM_URINE,
                    MathFormula = $"{microalbumin} x 100 ÷ {creatinine}",
                    FormulaTestsNames = new List<string> { microalbumin, creatinine },
                    BasicEvaluateFunc = results => results[creatinine] != 0 ? (results[microalbumin] * 100) / results[creatinine] : null
                }
            },
            {
                RatioFormula.TSAT, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.TSAT,
                    MathFormula = $"{totalIron} + {uibc}",
                    FormulaTestsNames = new List<string> { totalIron, uibc },
                    BasicEvaluateFunc = results => results[totalIron] + results[uibc]
                }
            },
            {
                RatioFormula.TSATOT, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.TSATOT,
                    MathFormula = $"1.43 x {tranferrin}",
                    FormulaTestsNames = new List<string> { tranferrin },
                    BasicEvaluateFunc = results => 1.43m * results[tranferrin]
                }
            },
            {
                RatioFormula.TSATP, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.TSATP,
                    MathFormula = $"({totalIron} x 100) ÷ {tibc}",
                    FormulaTestsNames = new List<string> { totalIron, tibc },
                    BasicEvaluateFunc = results => results[tibc] != 0 ? (results[totalIron] * 100) / results[tibc] : null
                }
            },
            {
                RatioFormula.VLDL, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.VLDL,
                    MathFormula = $"{triglycerides} ÷ 5",
                    FormulaTestsNames = new List<string> { triglycerides },
                    BasicEvaluateFunc = results => results[triglycerides] / 5
                }
            },
            {
                RatioFormula.P_RESULT_ORAL_FLUID_HIV, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.P_RESULT_ORAL_FLUID_HIV,
                    MathFormula = $"{dampResult} x 100 ÷ {lampResult}",
                    FormulaTestsNames = new List<string> { dampResult, lampResult },
                    BasicEvaluateFunc = results =>
                    {
                        // The percentage is made absolute and then floored, so the result is
                        // always a non-negative whole number. Example: damp 1.257 and lamp 1 give
                        // 125.7, which becomes 125.
                        return results[lampResult] != 0 ? decimal.Floor(global::System.Math.Abs((results[dampResult] * 100) / results[lampResult])) : null;
                    }
                }
            },
            {
                RatioFormula.TOTAL_PROTEIN_CSF, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.TOTAL_PROTEIN_CSF,
                    MathFormula = $"({totalVolume} x 0.01) x {totalUrineProtein}",
                    FormulaTestsNames = new List<string> { totalVolume, totalUrineProtein },
                    BasicEvaluateFunc = results => results[totalVolume] * 0.01m * results[totalUrineProtein]
                }
            },
            {
                RatioFormula.TBURS_RESULT, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.TBURS_RESULT,
                    MathFormula = "See our knowledge base to learn how this result is calculated.",
                    FormulaTestsNames = new List<string> { tb1, tb2, mit, nil },
                    StringEvaluateFunc = results =>
                    {
                        // A nil value above 8 ends evaluation at once as indeterminate, whatever
                        // the other three results are.
                        if (results[nil] > 8)
                        {
                            return IndeterminateAlphaResult;
                        }

                        // Relative cutoff: a response must also reach a quarter of the nil value
                        // to count as positive.
                        var maxNil = results[nil] * 0.25m;
                        // Each response is measured net of the nil background.
                        var tb1R = results[tb1] - results[nil];
                        var tb2R = results[tb2] - results[nil];
                        var mitR = results[mit] - results[nil];

                        // Both thresholds must hold. Example: with nil 2 the relative cutoff is
                        // 0.5, and TB1 2.4 gives a net 0.4, which passes 0.35 but fails 0.5, so it
                        // is not positive.
                        if (tb1R >= 0.35m && tb1R >= maxNil)
                        {
                            return PositiveAlphaResult;
                        }
                        // TB2 is checked the same way, but only after TB1 has failed. Either tube
                        // alone is enough for a positive result.
                        if (tb2R >= 0.35m && tb2R >= maxNil)
                        {
                            return PositiveAlphaResult;
                        }
                        // Reached only when neither TB tube is positive. A net MIT response of at
                        // least 0.5 then makes the result negative.
                        if (mitR >= 0.5m)
                        {
                            return NegativeAlphaResult;
                        }

                        // No positive TB response and too weak an MIT response.
                        return IndeterminateAlphaResult;
                    }
                }
            },
            {
                RatioFormula.MEAN_BLOOD_SUGAR, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.MEAN_BLOOD_SUGAR,
                    MathFormula = $"28.7 x {a1c} - 46.7",
                    FormulaTestsNames = new List<string> { a1c },
                    BasicEvaluateFunc = results => 28.7m * results[a1c] - 46.7m
                }
            },
            {
                RatioFormula.FREE_TESTOSTERONE_1, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.FREE_TESTOSTERONE_1,
                    MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in pg/mL)",
                    FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                    BasicEvaluateFunc = results => CalculateFreeTestosteroneValues(results).FreeTestosteronePgMl
                }
            },
            {
                RatioFormula.FREE_TESTOSTERONE_2, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.FREE_TESTOSTERONE_2,
                    MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in %)",
                    FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                    BasicEvaluateFunc = results => CalculateFreeTestosteroneValues(results).FreeTestosteronePercent
                }
            },
            {
                RatioFormula.BIOAVAILABLE_TESTOSTERONE_1, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.BIOAVAILABLE_TESTOSTERONE_1,
                    MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in pg/mL)",
                    FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                    BasicEvaluateFunc = results => CalculateFreeTestosteroneValues(results).BioavailableTestosteronePgMl
                }
            },
            {
                RatioFormula.BIOAVAILABLE_TESTOSTERONE_2, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.BIOAVAILABLE_TESTOSTERONE_2,
                    MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in %)",
                    FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                    BasicEvaluateFunc = results => CalculateFreeTestosteroneValues(results).BioavailableTestosteronePercent
                }
            },
            {
                RatioFormula.FREE_TESTOSTERONE_3, new RatioConfigurationDTO
                {
                    RatioFormula = RatioFormula.FREE_TESTOSTERONE_3,
                    MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in ng/dL)",
                    FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                    BasicEvaluateFunc = results => CalculateFreeTestosteroneValues(results).FreeTestosteronePgMl / 10
                }
            }
        };

        /// <summary>
        /// Builds and owns its own unit of work from the connection string. The configuration
        /// argument is not read here.
        /// </summary>
        public RatioFormulaService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Stores the given unit of work through an as cast, so _context holds it only when it is
        /// an EfUnitOfWork and is null otherwise. Dispose later disposes whatever was stored.
        /// </summary>
        public RatioFormulaService(IUnitOfWork context)
        {
            _context = context as EfUnitOfWork;
        }

        /// <summary>
        /// Returns a deferred query. ProjectTo turns the mapping into the SQL select, and nothing
        /// runs until the caller enumerates while the context is still alive.
        /// </summary>
        public IQueryable<RatioFormulaDTO> GetAll()
        {
            return _context.GetRepository<RatioFormulaItemTest>().GetAll().ProjectTo<RatioFormulaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Same projection as GetAll, applied to the repository's active rows.
        /// </summary>
        public IQueryable<RatioFormulaDTO> GetActives()
        {
            return _context.GetRepository<RatioFormulaItemTest>().GetActives().ProjectTo<RatioFormulaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Rows whose owning ratio test is testId. The result is still a deferred query even though
        /// it is typed as IEnumerable.
        /// </summary>
        public IEnumerable<RatioFormulaDTO> GetRatioFormulaByTest(int testId)
        {
            return _context.GetRepository<RatioFormulaItemTest>().GetAll().Where(x => x.TestId == testId).ProjectTo<RatioFormulaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Unlike the neighbouring queries, this one runs at once through ToList. The Contains call
        /// becomes a SQL IN filter, and an empty testIds gives an empty list.
        /// </summary>
        public IEnumerable<RatioFormulaDTO> GetByTestIds(IEnumerable<int> testIds)
        {
            return _context.GetRepository<RatioFormulaItemTest>().GetAll().Where(x => testIds.Contains(x.TestId)).ProjectTo<RatioFormulaDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
        }

        /// <summary>
        /// Matches on FormulaItemTestId, finding the ratio rows in which the given test is used as
        /// an input.
        /// </summary>
        public IEnumerable<RatioFormulaDTO> GetRatioFormulaByItemTest(int itemTestId)
        {
            return _context.GetRepository<RatioFormulaItemTest>().GetAll().Where(x => x.FormulaItemTestId == itemTestId).ProjectTo<RatioFormulaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Plain dictionary lookup, so a RatioFormula value with no entry in RATIOS throws
        /// KeyNotFoundException.
        /// </summary>
        public static RatioConfigurationDTO GetRatioConfiguration(RatioFormula ratioFormula)
        {
            return RATIOS[ratioFormula];
        }

        /// <summary>
        /// True means none of the child tests already has a ratio row that uses ratioTestId as an
        /// input. Only that single level of links is checked, and an empty childTestIds always
        /// gives true.
        /// </summary>
        public bool CheckForCircularReference(int ratioTestId, IEnumerable<int> childTestIds)
        {
            return !_context.GetRepository<RatioFormulaItemTest>().GetAll().Any(x => childTestIds.Contains(x.TestId) && x.FormulaItemTestId.Value == ratioTestId);
        }

        /// <summary>
        /// Replaces the whole input list of one ratio test. Existing rows are bulk-deleted, the new
        /// ones are queued, and a single bulk commit saves both. An empty DTO list just clears the
        /// test's inputs.
        /// </summary>
        public void UpdateRatioFormulaItems(int testId, IEnumerable<RatioFormulaDTO> ratioFormulaDTOs)
        {
            var ratioItems = _context.GetRepository<RatioFormulaItemTest>().GetAll().Where(t => t.TestId == testId);

            _context.BulkDeleteMultiple(ratioItems);

            foreach (var ratioFormula in ratioFormulaDTOs)
            {
                RatioFormulaItemTest newRatioFormulaItem = new RatioFormulaItemTest();
                // Copies the DTO fields onto a fresh entity. Its key is left for the database to
                // assign on insert.
                UpdateEntityFromDTO(ratioFormula, ref newRatioFormulaItem);
                _context.Insert(newRatioFormulaItem);
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Inserts a single row and commits immediately, unlike the bulk path in
        /// UpdateRatioFormulaItems.
        /// </summary>
        public void Add(RatioFormulaDTO ratioFormula)
        {
            RatioFormulaItemTest newRatioFormulaItem = new RatioFormulaItemTest();
            UpdateEntityFromDTO(ratioFormula, ref newRatioFormulaItem);
            _context.Insert(newRatioFormulaItem);
            _context.Commit(true);
        }

        /// <summary>
        /// dto.Id must name an existing row. The loaded entity is changed in place and saved by
        /// Commit through the context's change tracking, and Id itself is never overwritten.
        /// </summary>
        public void Edit(RatioFormulaDTO dto)
        {
            RatioFormulaItemTest existingRatioFormulaItem = _context.GetRepository<RatioFormulaItemTest>().GetById(dto.Id);
            UpdateEntityFromDTO(dto, ref existingRatioFormulaItem);
            _context.Commit(true);
        }

        /// <summary>
        /// Null-conditional, so it also copes with a null _context left by the as cast in the
        /// injecting constructor.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Returns the calculated value as text, or an empty string when it cannot be computed. The
        /// result keys must match the formula's test names exactly in number, so extra keys also
        /// fail. Example: ALBUMIN_GLOBULIN with Albumin, Globulin and BUN gives a count of 3, not
        /// 2, and returns an empty string. A configuration with no evaluator set also gives an
        /// empty string.
        /// </summary>
        public static string Evaluate(RatioConfigurationDTO configuration, Dictionary<string, decimal> resultParameters, Dictionary<string, string> orderParameters)
        {
            if (resultParameters == null || resultParameters.Count != configuration.FormulaTestsNames.Count
                || configuration.FormulaTestsNames.Any(r => !resultParameters.ContainsKey(r)) || (configuration.BasicEvaluateFunc == null && configuration.ComplexEvaluateFunc == null && configuration.StringEvaluateFunc == null))
            {
                return string.Empty;
            }

            if (configuration.StringEvaluateFunc != null)
            {
                // A string evaluator takes precedence over the numeric ones whenever it is set.
                return configuration.StringEvaluateFunc(resultParameters) ?? string.Empty;
            }

            // The basic evaluator is used when present, and the complex one, which also reads the
            // order parameters, otherwise. The decimal is formatted with the current culture.
            // Example: Albumin 4 and Globulin 2 give "2", while Globulin 0 gives null and so an
            // empty string.
            return (configuration.BasicEvaluateFunc == null ? configuration.ComplexEvaluateFunc(resultParameters, orderParameters)?.ToString() : configuration.BasicEvaluateFunc(resultParameters)?.ToString()) ?? string.Empty;
        }

        /// <summary>
        /// Copies the four mapped columns only. The key and any other entity fields keep their
        /// current values.
        /// </summary>
        private void UpdateEntityFromDTO(RatioFormulaDTO dto, ref RatioFormulaItemTest entity)
        {
            entity.TestId = dto.TestId;
            entity.FormulaItemTestId = dto.FormulaItemTestId;
            entity.FormulaItemName = dto.FormulaItemName;
            entity.RatioFormula = dto.RatioFormula;
        }

        /// <summary>
        /// Solves a quadratic for the free concentration and derives four values from it. Each
        /// early exit returns an object whose properties are all null, so the testosterone
        /// evaluators yield null and Evaluate yields an empty string. Missing inputs, any value of
        /// zero or below, a negative discriminant, or a root that is not finite or is negative all
        /// lead there.
        /// </summary>
        private static FreeTestosteroneCalculationResult CalculateFreeTestosteroneValues(Dictionary<string, decimal> results)
        {
            if (results == null || !results.ContainsKey(totalTestosterone) || !results.ContainsKey(shbg) || !results.ContainsKey(albumin))
            {
                return new FreeTestosteroneCalculationResult();
            }

            var totalTestosteroneValue = (double)results[totalTestosterone];
            var shbgValue = (double)results[shbg];
            var albuminValue = (double)results[albumin];

            if (totalTestosteroneValue <= 0 || shbgValue <= 0 || albuminValue <= 0)
            {
                return new FreeTestosteroneCalculationResult();
            }

            // Coefficients of a x² + b x + c = 0, where x is the free concentration. rA depends
            // only on albumin, and c is the negated total, so it is always negative.
            var totalTestosteroneMOl = totalTestosteroneValue / 28.84e9;
            var shbgMOl = shbgValue * 1e-9;
            var rA = (36000 * albuminValue * 10) / 69000;
            var a = (1 + rA) * 1e9;
            var b = 1 + rA + 1e9 * (shbgMOl - totalTestosteroneMOl);
            var c = -totalTestosteroneMOl;

            var discriminant = b * b - 4 * a * c;

            if (discriminant < 0)
            {
                return new FreeTestosteroneCalculationResult();
            }

            // Takes the plus root of the quadratic formula.
            var freeTestosteroneM0L = (-b + global::System.Math.Sqrt(discriminant)) / (2 * a);

            if (double.IsNaN(freeTestosteroneM0L) || double.IsInfinity(freeTestosteroneM0L) || freeTestosteroneM0L < 0)
            {
                return new FreeTestosteroneCalculationResult();
            }

            // The pg/mL figure is the root times 288.4 x 1e9 ÷ 10. The percentage is free over
            // total, times 100.
            var freeTestosteronePgMl = (freeTestosteroneM0L * 288.4 * 1e9) / 10;
            var freeTestosteronePercent = freeTestosteroneM0L / totalTestosteroneMOl * 100;

            // The bioavailable amount is the free amount scaled by (1 + rA), then converted the
            // same two ways as the free value.
            var bioavailableTestosterone = (1 + rA) * freeTestosteroneM0L;
            var bioavailableTestosteronePgMl = (bioavailableTestosterone * 288.4 * 1e9) / 10;
            var bioavailableTestosteronePercent = bioavailableTestosterone / totalTestosteroneMOl * 100;

            // Multiplying by 10 cancels the ÷ 10 above, so the returned pg/mL values equal the
            // root times 288.4 x 1e9. FREE_TESTOSTERONE_3 divides this returned value by 10.
            decimal freeTestosteroneToReturn = (decimal)freeTestosteronePgMl * 10;
            decimal bioavailableTestosteronePgMlToReturn = (decimal)bioavailableTestosteronePgMl * 10;

            return new FreeTestosteroneCalculationResult()
            {
                FreeTestosteronePgMl = freeTestosteroneToReturn,
                FreeTestosteronePercent = (decimal)freeTestosteronePercent,
                BioavailableTestosteronePgMl = bioavailableTestosteronePgMlToReturn,
                BioavailableTestosteronePercent = (decimal)bioavailableTestosteronePercent
            };
        }

        /// <summary>
        /// Carries the four outputs of one solve. Each property defaults to null, which is the "no
        /// result" state the early exits rely on.
        /// </summary>
        private class FreeTestosteroneCalculationResult
        {
            public decimal? FreeTestosteronePgMl { get; set; }
            public decimal? FreeTestosteronePercent { get; set; }
            public decimal? BioavailableTestosteronePgMl { get; set; }
            public decimal? BioavailableTestosteronePercent { get; set; }
        }
    }
}
