/*
 * Shapes booking data: customer details, booking line items, per-date availability for a calendar
 * item, and one site's list of bookings. Line item start and end are kept as strings, while
 * calendar details use DateTime. Renaming a lowercase property changes the member name that any
 * name-based serializer sees.
 */
using System;
using System.Collections.Generic;

namespace HelperLibrary.Models
{
    public class CustomerDetail
    {
        public string licenseplate { get; set; }
        public string number_of_adults { get; set; }
        public string occupant { get; set; }
    }

    public class BookingLineItem
    {
        public int id { get; set; }
        public string Name { get; set; }
        public string sku { get; set; }
        public string start { get; set; }
        public string end { get; set; }

    }

    public class BookingCalendarItem
    {
        public string name { get; set; }
        public List<BookingCalendarItemDetail> details { get; set; }
    }

    public class BookingCalendarItemDetail
    {
        public DateTime date { get; set; }
        public int available { get; set; }
        public string status { get; set; }
    }

    public class CustomerBookingList
    {
        public string sitename { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public List<BookingItem> bookingList { get; set; } = new();
    }

}
