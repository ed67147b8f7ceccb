/*
 * Records a campsite job application's answers beyond the JobApplication base fields, all as flat
 * flags: suitable regions, offseason availability, the unit type (with a free-text Other) and the
 * equipment held.
 */
using HelperLibrary.API;
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models;

public class CampSiteJobApplication : JobApplication
{
    public bool SouthIsland { get; set; }
    public bool CentralIsland { get; set; }
    public bool NorthIsland { get; set; }

    /// <summary>
    /// The three offseason answers are independent flags, and nothing in this class keeps them
    /// mutually exclusive.
    /// </summary>
    public bool OffseasonYes { get; set; }
    public bool OffseasonNo { get; set; }
    public bool OffseasonMaybe { get; set; }

    public bool MotorHome { get; set; }
    public bool Camper { get; set; }
    public bool FifthWheel { get; set; }
    public bool Trailer { get; set; }
    public string Other { get; set; }

    public bool Generator { get; set; }
    public bool WaterPump { get; set; }
    public bool CellPhone { get; set; }
    public bool Laptop { get; set; }
    public bool Printer { get; set; }
}
