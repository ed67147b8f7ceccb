/*
 * Pairs a CheckfrontV4Request envelope with a separate list of bookings.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models.checkfront
{
    public class BookingIndex
    {
        public CheckfrontV4Request RequestDetails { get; set; }
        public List<BookingItem> Bookings { get; set; }
    }
}
