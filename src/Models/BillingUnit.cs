/*
 * Plain id and name pair for one billing unit record.
 */
namespace HelperLibrary.Models
{
    public class BillingUnit
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
