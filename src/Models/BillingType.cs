/*
 * Plain id and name pair for one billing type record.
 */
namespace HelperLibrary.Models
{
    public class BillingType
    {
		public int Id { get; set; }
		public string Name { get; set; }
	}
}
