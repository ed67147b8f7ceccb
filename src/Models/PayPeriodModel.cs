namespace HelperLibrary.Models;

/// <summary>
/// A pay period from its first to its last day.
/// </summary>
public class PayPeriodModel
{
    public int Id { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}
