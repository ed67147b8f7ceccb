/*
 * Links one pest to an ops record through the record's id.
 */
namespace HelperLibrary.Models;

public class OpsPestModel
{
    public int Id { get; set; }
    public int OpsRecordId { get; set; }
    public PestModel Pest { get; set; }
}
