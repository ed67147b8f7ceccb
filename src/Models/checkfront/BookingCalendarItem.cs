/*
 * A named item together with its list of availability entries.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models.checkfront
{
    public class BookingCalendarItem
    {
        public string name { get; set; }

        public List<ItemAvailability> availability { get; set; }
    }
}
