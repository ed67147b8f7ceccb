/*
 * Describes a vehicle with its unit number, license, personal flag, rates and starting odometer.
 * UnitNumber and License are marked required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models;

public class VehicleModel
{
    public int Id { get; set; }

    [Required]
    public string UnitNumber { get; set; }

    [Required]
    public string License { get; set; }

    public bool Personal { get; set; }

    public string? User { get; set; }

    /// <summary>
    /// Both rate columns are stored as decimal(18,2): up to 18 digits, two of them after the point.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal KmRate { get; set; }

    [Column(TypeName = "decimal(18,2)")]
    public decimal DayRate { get; set; }

    public int StartKm { get; set; }

    public bool Archived { get; set; }
}
