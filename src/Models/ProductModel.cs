namespace HelperLibrary.Models;

/// <summary>
/// A container size in which a herbicide is supplied.
/// </summary>
public class ProductModel
{
    public int Id { get; set; }
    public int HerbicideId { get; set; }
    public string HerbicideName { get; set; }
    public decimal ContainerVolume { get; set; }
    public bool Archived { get; set; }
}
