using System.Collections.Generic;

namespace HelperLibrary.Models
{
    /// <summary>
    /// One booking from the booking service; the lowercase names match its JSON fields.
    /// </summary>
    public class BookingItem
    {
        public int booking_id { get; set; }
        public string status_name { get; set; }
        public string customer_name { get; set; }
        public List<BookingLineItem> items { get; set; }
        public CustomerDetail customer { get; set; }
    }
}
