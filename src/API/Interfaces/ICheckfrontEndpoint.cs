/*
 * Declares booking queries that each take a category and a start and end DateTime, returning
 * bookings, calendar items, booking-fee checks or calendar booking lists, plus campsites for a
 * user Id, where includeArchived defaults to false.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface ICheckfrontEndpoint
    {
        Task<List<BookingItem>> GetBookings(int category, DateTime start, DateTime end);

        Task<List<BookingCalendarItem>> GetCalendarItems(int category, DateTime start, DateTime end);

        Task<List<BookingItem>> CheckBookingFee(int categoryId, DateTime start, DateTime end);

        Task<List<CustomerBookingList>> GetBookingsForCalendar(int category, DateTime start, DateTime end);

        Task<List<CampsiteModel>> GetCampsitesForUser(string userId, bool includeArchived = false);
    }
}
