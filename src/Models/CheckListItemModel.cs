/*
 * One checklist item within a category, with RequiresYes, RequiresNo and RequiresNA flags and an
 * archive flag.
 */
namespace HelperLibrary.Models
{
    public class CheckListItemModel
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public CheckListItemCategoryModel Category { get; set; }
        public bool RequiresYes { get; set; }
        public bool RequiresNo { get; set; }
        public bool RequiresNA { get; set; }
        public bool Archived { get; set; }
    }
}
