/*
 * Describes one vehicle inspection: the operator, the date, the odometer readings, the answered
 * checklist items and optional damage details. ChecklistItems has no initializer, so it is null
 * until assigned.
 */
namespace HelperLibrary.Models;

public class VehicleCheckListModel
{
    public int Id { get; set; }
    public VehicleModel Vehicle { get; set; }
    public string OperatorId { get; set; }
    public DateTime InspectionDate { get; set; }
    public int Kms { get; set; }
    public int NextServiceKms { get; set; }
    public List<CompletedCheckListItemModel> ChecklistItems { get; set; }
    public string? Comments { get; set; }
    public string? DamageDescription { get; set; }
    public string? DamageReportedTo { get; set; }
    public string? DamagePhotoPath { get; set; }
}
