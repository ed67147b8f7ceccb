/*
 * Holds the records block that CheckfrontV4Request exposes as meta.
 */
namespace HelperLibrary.Models.checkfront
{
    public class CheckfrontMeta
    {
        public CheckfrontResponseDetails records { get; set; }
    }
}
