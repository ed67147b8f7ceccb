/*
 * Paging figures for a record set: count, total, limit and offset. It also keeps the next and
 * previous page links as raw strings.
 */
namespace HelperLibrary.Models.checkfront
{
    public class CheckfrontResponseDetails
    {
        public int count { get; set; }
        public int total { get; set; }
        public int limit { get; set; }
        public int offset { get; set; }
        public string nextPageUrl { get; set; }
        public string prevPageUrl { get; set; }

    }
}
