/*
 * A purpose lookup with a required name and an archive flag.
 */
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models;

public class PurposeModel
{
    public int Id { get; set; }
    [Required]
    public string PurposeName { get; set; }
    public bool Archived { get; set; }
}
