/*
 * A pest lookup with a required name and an archive flag.
 */
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models;

public class PestModel
{
    public int Id { get; set; }
    [Required]
    public string PestName { get; set; }
    public bool Archived { get; set; }
}
