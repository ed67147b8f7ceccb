/*
 * Describes a priced item tied to a work item, with display labels for its key and type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models;

public class ItemModel
{
    public int Id { get; set; }
    /// <summary>
    /// An int can never be null, so [Required] always passes here, even for 0.
    /// </summary>
    [Required]
    public int WorkItemId { get; set; }
    public string Description { get; set; }
    [Required]
    [Display(Name = "Label")]
    public string RequestKey { get; set; }
    [Required]
    [Display(Name = "Type")]
    public string Species { get; set; }
    public string Client { get; set; }
    public int ItemTypeId { get; set; }
    public bool Archived { get; set; }
    /// <summary>
    /// Stored as decimal(18,3), so prices keep three decimal places.
    /// </summary>
    [Column(TypeName = "decimal(18,3)")]
    public decimal Price { get; set; }
    public bool Personal { get; set; }
}
