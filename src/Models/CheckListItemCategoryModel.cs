/*
 * Id and description of a checklist item category, with archive flag.
 */
namespace HelperLibrary.Models
{
    public class CheckListItemCategoryModel
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public bool Archived { get; set; }
    }
}
