/*
 * Rewrites ReflexRules.Flag values by joining each rule to its test and filtering on Tests.Type,
 * Tests.ResultType and the current Flag. Up clears the alpha flags listed for the given test
 * kinds, then maps the alpha Normal and Abnormal values 1 and 2 to the numeric values 4 and 128.
 * Down maps 4 and 128 back to 1 and 2 and clears the other numeric and cut-off flags. Any rule set
 * to NULL by either direction keeps NULL after the opposite one runs.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118ReflexRulesFlagAdjustment : DbMigration
    {
        public override void Up()
        {
            // The NULL step must run before the mapping steps. Both 4 and 128 are in its list, so
            // running it afterwards would erase the rules just mapped. Example: a Type 1,
            // ResultType 2 rule with Flag 1 becomes 4 and survives only because the clear has
            // already run. The mapping steps exclude ResultType 1024 and Types 64 and 128, so
            // those rules with Flag 1 or 2 stay unchanged.
            Sql(@"
                    --Set null when Flag is ResultFlagAlpha[Acceptable = 4, Negative = 8, Positive = 16, Critical = 32, Alert = 64, In = 128, Out = 256, None = 512, Unacceptable = 1024], TestType.[Normal, Ratio, Toxicology, ToxicologyRatio] and ResultType is Numeric or SpecificCutOff
                    update ReflexRules set ReflexRules.Flag = null from ReflexRules INNER JOIN Tests on ReflexRules.TestId = Tests.Id WHERE Tests.Type in (1, 2, 64, 128) and Tests.ResultType in (1,2,4,8,16,1024) and ReflexRules.Flag in (4,8,16,32,64,128,256,512,1024)
                    
                    --Set ResultFlagNumeric.Normal(4) when Flag is ResultFlagAlpha.Normal(1), TestType.[Normal, Ratio] and ResultType is Numeric
                    update ReflexRules set ReflexRules.Flag = 4 from ReflexRules INNER JOIN Tests on ReflexRules.TestId = Tests.Id WHERE Tests.Type in (1, 2) and Tests.ResultType in (1,2,4,8,16) and ReflexRules.Flag = 1

                    --Set ResultFlagNumeric.Abnormal(128) when Flag is ResultFlagAlpha.Abnormal(2), TestType.[Normal, Ratio] and ResultType is Numeric
                    update ReflexRules set ReflexRules.Flag = 128 from ReflexRules INNER JOIN Tests on ReflexRules.TestId = Tests.Id WHERE Tests.Type in (1, 2) and Tests.ResultType in (1,2,4,8,16) and ReflexRules.Flag = 2
                ");
        }
        
        public override void Down()
        {
            // Order matters here too. The clear of 1, 2, 8, 16, 32 and 256 runs before 4 becomes 1
            // and 128 becomes 2, because a later clear would wipe the restored 1 and 2. Flags that
            // Up set to NULL cannot come back, because NULL keeps no trace of the earlier value.
            Sql(@"
                    --Set null when Flag is ResultFlagNumeric[LowCritical=1, Low=2, High=8, HighCritical=16, InconsistentData=32, None=256], TestType.[Normal, Ratio] and ResultType is Numeric
                    update ReflexRules set ReflexRules.Flag = null from ReflexRules INNER JOIN Tests on ReflexRules.TestId = Tests.Id WHERE Tests.Type in (1, 2) and Tests.ResultType in (1,2,4,8,16) and ReflexRules.Flag in (1,2,8,16,32,256)

                    --Set null when Flag is SpecificCutOffFlag[Indeterminate=4, None = 8], TestType.[Normal, Ratio, Toxicology, ToxicologyRatio] and ResultType is SpecificCutOff
                    update ReflexRules set ReflexRules.Flag = null from ReflexRules INNER JOIN Tests on ReflexRules.TestId = Tests.Id WHERE Tests.Type in (1, 2, 64, 128) and Tests.ResultType in (1024) and ReflexRules.Flag in (4, 8)

                    --Set ResultFlagAlpha.Normal(1) when Flag is ResultFlagNumeric[Normal = 4], TestType.[Normal, Ratio] and ResultType is Numeric
                    update ReflexRules set ReflexRules.Flag = 1 from ReflexRules INNER JOIN Tests on ReflexRules.TestId = Tests.Id WHERE Tests.Type in (1, 2) and Tests.ResultType in (1,2,4,8,16) and ReflexRules.Flag in (4)

                    --Set ResultFlagAlpha.Abnormal(2) when Flag is ResultFlagNumeric[Abnormal = 128], TestType.[Normal, Ratio] and ResultType is Numeric
                    update ReflexRules set ReflexRules.Flag = 2 from ReflexRules INNER JOIN Tests on ReflexRules.TestId = Tests.Id WHERE Tests.Type in (1, 2) and Tests.ResultType in (1,2,4,8,16) and ReflexRules.Flag in (128)
                ");
        }
    }
}
