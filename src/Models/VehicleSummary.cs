namespace HelperLibrary.Models;

/// <summary>
/// Per-vehicle rollup. The two counts split corrective actions by completion state.
/// </summary>
public class VehicleSummary
{
    public int VehicleId { get; set; }
    public DateTime LastInspectionDate { get; set; }
    public int IncompleteCorrectiveActions { get; set; }
    public int CompleteCorrectiveActions { get; set; }
}
