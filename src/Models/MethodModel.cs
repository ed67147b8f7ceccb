/*
 * A method lookup with a required name and an archive flag.
 */
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models;

public class MethodModel
{
    public int Id { get; set; }
    [Required]
    public string MethodName { get; set; }
    public bool Archived { get; set; }
}
