/*
 * Defines the eight compass directions as an enum.
 */
namespace HelperLibrary.Models
{
    public enum Directions
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        N = 1,
        NE,
        E,
        SE,
        S,
        SW,
        W,
        NW,
    }
}
