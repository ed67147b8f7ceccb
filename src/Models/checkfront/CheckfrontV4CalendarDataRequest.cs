/*
 * Envelope whose data member holds exactly one BookingCalendarItem.
 */
namespace HelperLibrary.Models.checkfront
{
    public class CheckfrontV4CalendarDataRequest
    {
        public BookingCalendarItem data { get; set; }
    }
}
