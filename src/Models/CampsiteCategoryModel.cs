/*
 * Pairs a campsite category name with its CheckfrontId number.
 */
namespace HelperLibrary.Models
{
    public class CampsiteCategoryModel
    {
        public int Id { get; set; }
        public string CampsiteName { get; set; }
        public int CheckfrontId { get; set; }
    }
}
