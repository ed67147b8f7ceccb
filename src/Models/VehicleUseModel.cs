/*
 * Records one use of a vehicle: the fraction of a day, the kilometres driven, the rates and the
 * day type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models;

public class VehicleUseModel
{
    public int Id { get; set; }

    public int VehicleId { get; set; }

    [Column(TypeName = "decimal(18,2)")]
    [RegularExpression(@"^(0(\.[0-9]+)?|1(\.0+)?)$", ErrorMessage = "Day Part must be between 0 and 1.")]
    //Must be between 0 and 1
    public decimal DayPart { get; set; }

    public int DailyKm { get; set; }

    public decimal DayRate { get; set; }

    public decimal KmRate { get; set; }

    public string DayType { get; set; }
}
