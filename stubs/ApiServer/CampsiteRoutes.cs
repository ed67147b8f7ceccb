// Stand-in for the company's web service, which can't be had here: campsite job applications and
// the campsite booking routes, answered from the applications and bookings in seed.json.
using System.Globalization;
using System.Text;
using HelperLibrary.Models;

public static partial class StubServer
{
    private static void MapCampsites(WebApplication app, Store store)
    {
        app.MapPost("/api/JobApplicatons/DownloadFileAsync", (FileBody body) =>
            store.ApplicationFiles.TryGetValue(body.Id, out var files) && files.TryGetValue(body.Filetype ?? "", out var text)
                ? Results.Json(Encoding.UTF8.GetBytes(text))
                : Results.NotFound());

        app.MapPost("/Checkfront/GetCampsites", (CampsitesBody body) =>
        {
            var assigned = AssignmentsOf(store, body.UserId).Select(a => a.CampsiteId).ToHashSet();
            return store.All<CampsiteModel>().Where(c =>
                (string.IsNullOrEmpty(body.UserId) || assigned.Contains(c.Id)) && (body.IncludeArchived || !c.Archived));
        });

        app.MapPost("/Checkfront/GetBookings", (BookingRangeBody body) => Bookings(store, body));
        app.MapPost("/Checkfront/GetBookingsForCalendar", (BookingRangeBody body) => Bookings(store, body)
            .SelectMany(b => b.items.Where(i => Overlaps(i, body)).Select(i => (i.Name, Booking: b)))
            .GroupBy(x => x.Name)
            .Select(g => new CustomerBookingList { sitename = g.Key, bookingList = g.Select(x => x.Booking).Distinct().ToList() }));
        app.MapPost("/Checkfront/CheckBookingFee", (BookingRangeBody body) =>
            Bookings(store, body).Where(b => b.items.Any(i => i.sku?.StartsWith("fee") == true)));

        app.MapPost("/Checkfront/GetItemCalendar", (BookingRangeBody body) =>
        {
            var items = store.Seed.Bookings.GetValueOrDefault(body.CategoryId, new()).SelectMany(b => b.items).ToList();
            var days = Enumerable.Range(0, (body.End.Date - body.Start.Date).Days + 1).Select(n => body.Start.Date.AddDays(n)).ToList();
            return items.Select(i => i.Name).Distinct().Select(site => new BookingCalendarItem
            {
                name = site,
                details = days.Select(day => items.Any(i => i.Name == site && Day(i.start) <= day && day <= Day(i.end))
                    ? new BookingCalendarItemDetail { date = day, available = 0, status = "Booked" }
                    : new BookingCalendarItemDetail { date = day, available = 1, status = "Available" }).ToList()
            });
        });
    }

    /// <summary>
    /// The seeded bookings of the category that have a line item in the range.
    /// </summary>
    private static IEnumerable<BookingItem> Bookings(Store store, BookingRangeBody range) =>
        store.Seed.Bookings.GetValueOrDefault(range.CategoryId, new()).Where(b => b.items.Any(i => Overlaps(i, range)));

    private static bool Overlaps(BookingLineItem item, BookingRangeBody range) =>
        Day(item.start) <= range.End.Date && Day(item.end) >= range.Start.Date;

    private static DateTime Day(string date) => DateTime.Parse(date, CultureInfo.InvariantCulture).Date;

    public record FileBody(int Id, string Filetype);

    public record CampsitesBody(string UserId, bool IncludeArchived);

    public record BookingRangeBody(int CategoryId, DateTime Start, DateTime End);
}
