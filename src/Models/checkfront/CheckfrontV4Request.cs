/*
 * Envelope pairing a meta block with a list of bookings under data.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models.checkfront
{
    public class CheckfrontV4Request
    {
        public CheckfrontMeta meta { get; set; }
        public List<BookingItem> data { get; set; }
    }
}
