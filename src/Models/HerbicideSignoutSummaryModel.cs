/*
 * Pairs a herbicide id and name with a litre amount.
 */
using HelperLibrary.API;

namespace HelperLibrary.Models;

public class HerbicideSignoutSummaryModel
{
    public int HerbicideId { get; set; }
    public string HerbicideName { get; set; }
    public decimal Litres { get; set; }
}
