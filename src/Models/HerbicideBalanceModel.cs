/*
 * Carries one herbicide's totals for signouts, returns, deliveries, inventory, ops records and net
 * transfer, with a list of signout rows.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models;

public class HerbicideBalanceModel
{
    public string HerbicideName { get; set; }
    public decimal Signouts { get; set; }
    public decimal Returns { get; set; }
    public decimal Deliveries { get; set; }
    public decimal Inventory { get; set; } = 0;
    public decimal CalculatedInventory { get; set; }
    public decimal OpsRecords { get; set; } = 0;
    public decimal NetTransfer { get; set; } = 0;
    /// <summary>
    /// This list is not initialized, so it stays null until a caller assigns it.
    /// </summary>
    public List<HerbicideSignoutModel> signoutList { get; set; }
}
