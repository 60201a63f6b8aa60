/*
 * Five result levels, Level0 through Level4, each set to its matching number.
 */
namespace Aoe
{
    internal enum ResultLevel
    {
        Level0 = 0,

        Level1 = 1,

        Level2 = 2,

        Level3 = 3,

        Level4 = 4,
    }
}
