/*
 * Names the two hemispheres, with North as 1 and South as -1.
 */
namespace SupernovaPlanGenerator.Model
{

    public enum Hemisphere
    {
        North = 1,
        South = -1
    }
}
