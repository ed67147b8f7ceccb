/*
 * Counters and sums for a timesheet summary, plus id-to-name dictionaries and the id rows behind
 * it. The counters cover dates, clients, tasks, blocks, crew, leads, hours, Ha, items, truck days,
 * kilometres, rentals and ops.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models;

public class TimesheetSummaryModel
{
    /// <summary>
    /// Every counter and sum starts at 0, so an empty summary reports zeros.
    /// </summary>
    public int CountDates { get; set; } = 0;
    public int CountClients { get; set; } = 0;
    public int CountTasks { get; set; } = 0;
    public int CountBlocks { get; set; } = 0;
    public int CountCrew { get; set; } = 0;
    public int CountLeads { get; set; } = 0;
    public decimal SumHours { get; set; } = 0;
    public decimal SumHa { get; set; } = 0;
    public decimal SumHaPrice { get; set; } = 0;
    public int SumItems { get; set; } = 0;
    public decimal SumItemPrice { get; set; } = 0;
    public decimal SumTruckDays { get; set; } = 0;
    public int SumKm { get; set; } = 0;
    public int CountRecords { get; set; } = 0;
    public decimal SumRental { get; set; } = 0;
    public decimal SumOps { get; set; } = 0;

    /// <summary>
    /// None of the dictionaries is initialized, so each stays null until assigned. The crew and
    /// lead lists use string keys, and the rest use int keys.
    /// </summary>
    public Dictionary<int, string> TaskList { get; set; }
    public Dictionary<int, string> BlockList { get; set; }
    public Dictionary<int, string> ClientList { get; set; }
    public Dictionary<string, string> CrewMemberList { get; set; }
    public Dictionary<string, string> LeadList { get; set; }
    public Dictionary<int, string> VehicleList { get; set; }
    public Dictionary<int, string> ItemList { get; set; }
    public Dictionary<int, string> RentaList { get; set; }
    /// <summary>
    /// Each OpsList entry maps an int key to a pair of an int and a string.
    /// </summary>
    public Dictionary<int, KeyValuePair<int, string>> OpsList { get; set; }
    /// <summary>
    /// This list is also null until assigned, and each entry holds one row's ids.
    /// </summary>
    public List<TimesheetSummaryDetails> TimesheetSummaryDetails { get; set; }
}
