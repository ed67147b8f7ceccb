/*
 * One availability period for an item: a parsed start date, an end date kept as text, a status and
 * an available count.
 */
using System;

namespace HelperLibrary.Models.checkfront
{
    public class ItemAvailability
    {
        public DateTime startDate { get; set; }

        public string endDate { get; set; }

        public string status { get; set; }

        public int availableInventory { get; set; }
    }
}
