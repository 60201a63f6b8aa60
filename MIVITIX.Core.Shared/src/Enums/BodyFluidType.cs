/*
 * Specimen source types for lab work. Every BodyFluidType member except None carries a
 * BodyFluidTypeDetail attribute that pairs a short code with a display name, so one value gives
 * both a stored number and readable text. The detail lives in metadata on the enum field, not in
 * the value. Getting Code or Name means reflecting on the matching field, for example
 * typeof(BodyFluidType).GetField(value.ToString()) followed by
 * GetCustomAttribute<BodyFluidTypeDetail>(). Numbers run in two bands: powers of two from None (1)
 * to OralFluid (128), then a sequential run from Abscess (65) to Nail (182) that steps over 128.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Limited to fields, which here means enum members. Each member can carry at most one
    /// instance, because AllowMultiple keeps its default of false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class BodyFluidTypeDetail : Attribute
    {
        /// <summary>
        /// Short code for the member. The codes in this enum are all distinct and mostly differ
        /// from the member names, so Enum.Parse accepts "CSF" but not "UR" for Urine. Turning a
        /// code into a member has to go through this property.
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Readable label. Public setters are required for the named arguments (Code = ..., Name =
        /// ...) written on each member.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// There is no [Flags] attribute, so each value is a single choice. The two bands also overlap
    /// bitwise: Abscess (65) has the same bits as AmnioticFluid | None (64 | 1), so values must be
    /// compared whole, never tested bit by bit.
    /// </summary>
    public enum BodyFluidType
    {
        /// <summary>
        /// The lowest named value is 1, so default(BodyFluidType), which is what an unset field
        /// holds, is 0. That value names no member and is distinct from None. None also has no
        /// detail attribute, so an attribute lookup on it returns null.
        /// </summary>
        None = 1,

        /// <summary>
        /// Start of the power-of-two band, which doubles up to OralFluid (128). CSF is a member
        /// whose Code matches its name exactly, so Enum.Parse and a Code lookup agree on it.
        /// </summary>
        [BodyFluidTypeDetail(Code = "CSF", Name = "Cerebral spinal Fluid")]
        CSF = 2,

        [BodyFluidTypeDetail(Code = "UR", Name = "Urine")]
        Urine = 4,

        /// <summary>
        /// WholeBlood (BLD, 8) is a separate value from BloodArterial, BloodCapillary, BloodVenous,
        /// CordBlood and UmbilicalBlood in the sequential band, so grouping blood specimens means
        /// listing each value.
        /// </summary>
        [BodyFluidTypeDetail(Code = "BLD", Name = "Whole Blood")]
        WholeBlood = 8,

        [BodyFluidTypeDetail(Code = "SER", Name = "Serum")]
        Serum = 16,

        [BodyFluidTypeDetail(Code = "PLAS", Name = "Plasma")]
        Plasma = 32,

        [BodyFluidTypeDetail(Code = "AMN", Name = "Amniotic Fluid")]
        AmnioticFluid = 64,

        [BodyFluidTypeDetail(Code = "OFL", Name = "Oral Fluid")]
        OralFluid = 128,

        /// <summary>
        /// The sequential band begins at 65, one past AmnioticFluid (64), and climbs by one per
        /// member. Every value across both bands is distinct.
        /// </summary>
        [BodyFluidTypeDetail(Code = "ABS", Name = "Abscess")]
        Abscess = 65,

        [BodyFluidTypeDetail(Code = "ASP", Name = "Aspirate")]
        Aspirate = 66,

        [BodyFluidTypeDetail(Code = "BBL", Name = "Blood bag")]
        BloodBag = 67,

        [BodyFluidTypeDetail(Code = "BDY", Name = "Whole body")]
        WholeBody = 68,

        [BodyFluidTypeDetail(Code = "BIFL", Name = "Bile Fluid")]
        BileFluid = 69,

        [BodyFluidTypeDetail(Code = "BLDA", Name = "Blood Arterial")]
        BloodArterial = 70,

        [BodyFluidTypeDetail(Code = "BLDC", Name = "Blood capillary")]
        BloodCapillary = 71,

        [BodyFluidTypeDetail(Code = "BLDV", Name = "Blood Venous")]
        BloodVenous = 72,

        [BodyFluidTypeDetail(Code = "BON", Name = "Bone")]
        Bone = 73,

        [BodyFluidTypeDetail(Code = "BPH", Name = "Basophils")]
        Basophils = 74,

        [BodyFluidTypeDetail(Code = "BPU", Name = "Blood product unit")]
        BloodProductUnit = 75,

        [BodyFluidTypeDetail(Code = "BRN", Name = "Burn")]
        Burn = 76,

        [BodyFluidTypeDetail(Code = "BRO", Name = "Bronchial")]
        Bronchial = 77,

        /// <summary>
        /// The Name points to EXHLD, the Code of ExhaledGas (100). Both members stay separate
        /// values, so matching breath specimens involves two numbers, 78 and 100.
        /// </summary>
        [BodyFluidTypeDetail(Code = "BRTH", Name = "Breath (use EXHLD)")]
        Breath = 78,

        [BodyFluidTypeDetail(Code = "CALC", Name = "Calculus (=Stone)")]
        Calculus = 79,

        [BodyFluidTypeDetail(Code = "CBLD", Name = "Cord Blood")]
        CordBlood = 80,

        [BodyFluidTypeDetail(Code = "CDM", Name = "Cardiac Muscle")]
        CardiacMuscle = 81,

        [BodyFluidTypeDetail(Code = "CNJT", Name = "Conjunctiva")]
        Conjunctiva = 82,

        [BodyFluidTypeDetail(Code = "CNL", Name = "Cannula")]
        Cannula = 83,

        [BodyFluidTypeDetail(Code = "COL", Name = "Colostrum")]
        Colostrum = 84,

        [BodyFluidTypeDetail(Code = "CTP", Name = "Catheter tip")]
        CatheterTip = 85,

        [BodyFluidTypeDetail(Code = "CUR", Name = "Curettage")]
        Curettage = 86,

        [BodyFluidTypeDetail(Code = "CVM", Name = "Cervical mucus")]
        CervicalMucus = 87,

        [BodyFluidTypeDetail(Code = "CVX", Name = "Cervix")]
        Cervix = 88,

        [BodyFluidTypeDetail(Code = "CYST", Name = "Cyst")]
        Cyst = 89,

        [BodyFluidTypeDetail(Code = "DIAF", Name = "Dialysis Fluid")]
        DialysisFluid = 90,

        [BodyFluidTypeDetail(Code = "DOSE", Name = "Dose med or substance")]
        DosemedOrSubstance = 91,

        [BodyFluidTypeDetail(Code = "DRN", Name = "Drain")]
        Drain = 92,

        [BodyFluidTypeDetail(Code = "DUFL", Name = "Duodenal Fluid")]
        DuodenalFluid = 93,

        [BodyFluidTypeDetail(Code = "EAR", Name = "Ear")]
        Ear = 94,

        [BodyFluidTypeDetail(Code = "EARW", Name = "Ear wax (cerumen)")]
        EarWax = 95,

        [BodyFluidTypeDetail(Code = "ELT", Name = "Electrode")]
        Electrode = 96,

        [BodyFluidTypeDetail(Code = "ENDC", Name = "Endocardium")]
        Endocardium = 97,

        [BodyFluidTypeDetail(Code = "ENDM", Name = "Endometrium")]
        Endometrium = 98,

        [BodyFluidTypeDetail(Code = "EOS", Name = "Eosinophils")]
        Eosinophils = 99,

        [BodyFluidTypeDetail(Code = "EXHLD", Name = "Exhaled gas (=breath)")]
        ExhaledGas = 100,

        [BodyFluidTypeDetail(Code = "EYE", Name = "Eye")]
        Eye = 101,

        [BodyFluidTypeDetail(Code = "FIB", Name = "Fibroblasts")]
        Fibroblasts = 102,

        [BodyFluidTypeDetail(Code = "FIST", Name = "Fistula")]
        Fistula = 103,

        [BodyFluidTypeDetail(Code = "FLT", Name = "Filter")]
        Filter = 104,

        [BodyFluidTypeDetail(Code = "FLU", Name = "Body Fluid, unsp")]
        BodyFluidUnsp = 105,

        [BodyFluidTypeDetail(Code = "GAS", Name = "Gas")]
        Gas = 106,

        [BodyFluidTypeDetail(Code = "GAST", Name = "Gastric Fluid/contents")]
        GastricFluidContents = 107,

        [BodyFluidTypeDetail(Code = "GEN", Name = "Genital")]
        Genital = 108,

        [BodyFluidTypeDetail(Code = "GENC", Name = "Genital cervix")]
        GenitalCervix = 109,

        [BodyFluidTypeDetail(Code = "GENL", Name = "Genital lochia")]
        Genitallochia = 110,

        [BodyFluidTypeDetail(Code = "GENV", Name = "Genital vaginal")]
        GenitalVaginal = 111,

        [BodyFluidTypeDetail(Code = "HAR", Name = "Hair")]
        Hair = 112,

        [BodyFluidTypeDetail(Code = "IHG", Name = "Inhaled Gas")]
        InhaledGas = 113,

        [BodyFluidTypeDetail(Code = "ISLT", Name = "Isolate")]
        Isolate = 114,

        [BodyFluidTypeDetail(Code = "IT", Name = "Intubation tube")]
        IntubationTube = 115,

        [BodyFluidTypeDetail(Code = "LAM", Name = "Lamella")]
        Lamella = 116,

        [BodyFluidTypeDetail(Code = "LIQ", Name = "Liquid NOS")]
        LiquidNOS = 117,

        [BodyFluidTypeDetail(Code = "LN", Name = "Line")]
        Line = 118,

        [BodyFluidTypeDetail(Code = "LNA", Name = "Line Arterial")]
        LineArterial = 119,

        [BodyFluidTypeDetail(Code = "LNV", Name = "Line Venous")]
        LineVenous = 120,

        [BodyFluidTypeDetail(Code = "LYM", Name = "Lymphocytes")]
        Lymphocytes = 121,

        [BodyFluidTypeDetail(Code = "MAC", Name = "Macrophages")]
        Macrophages = 122,

        [BodyFluidTypeDetail(Code = "MAR", Name = "Marrow")]
        Marrow = 123,

        [BodyFluidTypeDetail(Code = "MBLD", Name = "Menstrual Blood")]
        MenstrualBlood = 124,

        [BodyFluidTypeDetail(Code = "MEC", Name = "Meconium")]
        Meconium = 125,

        [BodyFluidTypeDetail(Code = "MILK", Name = "Breast milk")]
        BreastMilk = 126,

        /// <summary>
        /// The Code MLK belongs to Milk, while MILK is the Code of BreastMilk (126). A Code lookup
        /// for "MILK" therefore returns BreastMilk.
        /// </summary>
        [BodyFluidTypeDetail(Code = "MLK", Name = "Milk")]
        Milk = 127,

        /// <summary>
        /// The Code NOS belongs to this member, not to LiquidNOS (LIQ) or TubeNOS (TUB), even
        /// though those member names end in NOS. The run jumps from Milk (127) to 129 here because
        /// 128 is already OralFluid.
        /// </summary>
        [BodyFluidTypeDetail(Code = "NOS", Name = "Nose (nasal passage)")]
        NoseNasalPassage = 129,

        [BodyFluidTypeDetail(Code = "ORH", Name = "Other")]
        Other = 130,

        [BodyFluidTypeDetail(Code = "PAFL", Name = "Pancreatic Fluid")]
        PancreaticFluid = 131,

        [BodyFluidTypeDetail(Code = "PAT", Name = "Patient")]
        Patient = 132,

        [BodyFluidTypeDetail(Code = "PLB", Name = "Plasma bag")]
        PlasmaBag = 133,

        [BodyFluidTypeDetail(Code = "PLC", Name = "Placenta")]
        Placenta = 134,

        [BodyFluidTypeDetail(Code = "PLR", Name = "Pleural Fluid (thoracentesis fld)")]
        PleuralFluid = 135,

        [BodyFluidTypeDetail(Code = "PMN", Name = "Polymorphonuclear neutrophils")]
        PolymorphonuclearNeutrophils = 136,

        [BodyFluidTypeDetail(Code = "PPP", Name = "Platelet poor Plasma")]
        PlateletPoorPlasma = 137,

        [BodyFluidTypeDetail(Code = "PRP", Name = "Platelet rich Plasma")]
        PlateletRichPlasma = 138,

        [BodyFluidTypeDetail(Code = "PRT", Name = "Peritoneal Fluid /ascites")]
        PeritonealFluidAscites = 139,

        [BodyFluidTypeDetail(Code = "PUS", Name = "Pus")]
        Pus = 140,

        [BodyFluidTypeDetail(Code = "RBC", Name = "Erythrocytes")]
        Erythrocytes = 141,

        [BodyFluidTypeDetail(Code = "RT", Name = "Route of medicine")]
        RouteofMedicine = 142,

        [BodyFluidTypeDetail(Code = "SAL", Name = "Saliva")]
        Saliva = 143,

        [BodyFluidTypeDetail(Code = "SEM", Name = "Seminal Fluid")]
        SeminalFluid = 144,

        [BodyFluidTypeDetail(Code = "SKM", Name = "Skeletal Muscle")]
        SkeletalMuscle = 145,

        [BodyFluidTypeDetail(Code = "SKN", Name = "Skin")]
        Skin = 146,

        [BodyFluidTypeDetail(Code = "SNV", Name = "Synovial Fluid (Joint Fluid)")]
        SynovialFluidJointFluid = 147,

        [BodyFluidTypeDetail(Code = "SPRM", Name = "Spermatozoa")]
        Spermatozoa = 148,

        [BodyFluidTypeDetail(Code = "SPT", Name = "Sputum")]
        Sputum = 149,

        [BodyFluidTypeDetail(Code = "SPTC", Name = "Sputum - coughed")]
        SputumCoughed = 150,

        [BodyFluidTypeDetail(Code = "SPTT", Name = "Sputum - tracheal aspirate")]
        SputumTrachealaspirate = 151,

        [BodyFluidTypeDetail(Code = "STL", Name = "Stool = Fecal")]
        StoolFecal = 152,

        /// <summary>
        /// The Name refers to CALC, the Code of Calculus (79). Stone keeps its own value, 153, so
        /// the two never compare equal.
        /// </summary>
        [BodyFluidTypeDetail(Code = "STON", Name = "Stone (use CALC)")]
        Stone = 153,

        [BodyFluidTypeDetail(Code = "SWT", Name = "Sweat")]
        Sweat = 154,

        [BodyFluidTypeDetail(Code = "TEAR", Name = "Tears")]
        Tears = 155,

        [BodyFluidTypeDetail(Code = "THRB", Name = "Thrombocyte (platelet)")]
        Thrombocyte = 156,

        [BodyFluidTypeDetail(Code = "THRT", Name = "Throat")]
        Throat = 157,

        [BodyFluidTypeDetail(Code = "TISG", Name = "Tissue gall bladder")]
        TissueGallBladder = 158,

        [BodyFluidTypeDetail(Code = "TISPL", Name = "Tissue placenta")]
        TissuePlacenta = 159,

        [BodyFluidTypeDetail(Code = "TISS", Name = "Tissue")]
        Tissue = 160,

        [BodyFluidTypeDetail(Code = "TISU", Name = "Tissue ulcer")]
        TissueUlcer = 161,

        [BodyFluidTypeDetail(Code = "TLGI", Name = "Tissue large intestine")]
        TissueLargeIntestine = 162,

        [BodyFluidTypeDetail(Code = "TLNG", Name = "Tissue lung")]
        TissueLung = 163,

        [BodyFluidTypeDetail(Code = "TSMI", Name = "Tissue small intestine")]
        TissueSmallIntestine = 164,

        [BodyFluidTypeDetail(Code = "TUB", Name = "Tube NOS")]
        TubeNOS = 165,

        [BodyFluidTypeDetail(Code = "ULC", Name = "Ulcer")]
        Ulcer = 166,

        [BodyFluidTypeDetail(Code = "UMB", Name = "Umbilical Blood")]
        UmbilicalBlood = 167,

        [BodyFluidTypeDetail(Code = "UMED", Name = "Unknown medicine")]
        UnknownMedicine = 168,

        [BodyFluidTypeDetail(Code = "URC", Name = "Urine clean catch")]
        UrineCleanCatch = 169,

        [BodyFluidTypeDetail(Code = "URNS", Name = "Urine sediment")]
        UrineSediment = 170,

        [BodyFluidTypeDetail(Code = "URT", Name = "Urine catheter")]
        UrineCatheter = 171,

        [BodyFluidTypeDetail(Code = "URTH", Name = "Urethra")]
        Urethra = 172,

        [BodyFluidTypeDetail(Code = "USUB", Name = "Unknown substance")]
        UnknownSubstance = 173,

        [BodyFluidTypeDetail(Code = "VOM", Name = "Vomitus")]
        Vomitus = 174,

        [BodyFluidTypeDetail(Code = "WAT", Name = "Water")]
        Water = 175,

        [BodyFluidTypeDetail(Code = "WBC", Name = "Leukocytes")]
        Leukocytes = 176,

        [BodyFluidTypeDetail(Code = "WICK", Name = "Wick")]
        Wick = 177,

        [BodyFluidTypeDetail(Code = "WND", Name = "Wound")]
        Wound = 178,

        [BodyFluidTypeDetail(Code = "WNDA", Name = "Wound abscess")]
        WoundAbscess = 179,

        [BodyFluidTypeDetail(Code = "WNDD", Name = "Wound drainage")]
        WoundDrainage = 180,

        [BodyFluidTypeDetail(Code = "WNDE", Name = "Wound exudate")]
        WoundExudate = 181,

        /// <summary>
        /// 182 is the highest value in use. C# allows the trailing comma, so a new member can be
        /// appended without editing this line.
        /// </summary>
        [BodyFluidTypeDetail(Code = "NAIL", Name = "Nail")]
        Nail = 182,
    }
}
