/*
 * Tests the job application and campsite booking endpoints against the shared service of the
 * "service" collection. Applications come from seeded data, and their stored files are downloaded
 * as bytes. Bookings are filtered by campsite category, by a user's campsite assignment and by
 * date range, then shaped into lists, calendar rows and per-day availability.
 */
using System.Text;

namespace HelperLibrary.Tests;

/// <summary>
/// Campsite job applications and bookings.
/// </summary>
[Collection("service")]
public class CampsiteTests(ServiceFixture service)
{
    [Fact]
    public async Task JobApplicationsHandOutTheirFiles()
    {
        var applications = new JobApplicationsEndpoint(service.Api);
        var all = await applications.GetAll();
        Assert.Equal(new[] { "Rita", "Tom" }, all.Select(a => a.FirstName));
        Assert.True((await applications.GetById(all[0].Id)).Camper);

        // The seed holds each file as text, so its UTF-8 bytes are the expected download; asking
        // for a file name the application does not have makes DownloadFiles throw.
        var seeded = Store.LoadSeed().JobApplications[0].Files["resume"];
        Assert.Equal(Encoding.UTF8.GetBytes(seeded), await applications.DownloadFiles(all[0].Id, "resume"));
        await Assert.ThrowsAsync<Exception>(() => applications.DownloadFiles(all[0].Id, "coverletter"));
    }

    [Fact]
    public async Task BookingsAreListedByCategoryAndRange()
    {
        var bookings = new CheckfrontEndpoint(service.Api);
        var user = await service.NewUser("Host");
        var campsites = await new UserEndpoint(service.Api).GetAllCampsiteCategories();
        await new UserEndpoint(service.Api).SaveCampsiteAssignment(new() { new CampsiteUserAssignment { CampsiteId = campsites[1].Id } }, user.Id);

        // With an empty user id the list holds 2 categories and passing true gives 3, while the
        // new user, assigned only to campsites[1], gets back just that one campsite.
        Assert.Equal(2, (await bookings.GetCampsitesForUser("")).Count);
        Assert.Equal(3, (await bookings.GetCampsitesForUser("", true)).Count);
        Assert.Equal("Riverbend", Assert.Single(await bookings.GetCampsitesForUser(user.Id)).CampsiteName);

        DateTime start = new(2027, 7, 1), end = new(2027, 7, 4);
        Assert.Equal(new[] { 1001, 1002 }, (await bookings.GetBookings(11, start, end)).Select(b => b.booking_id));
        // Of the two bookings in 1 to 4 July 2027, CheckBookingFee returns only 1002, and a range
        // with no bookings gives an empty list.
        Assert.Equal(1002, Assert.Single(await bookings.CheckBookingFee(11, start, end)).booking_id);
        Assert.Empty(await bookings.CheckBookingFee(11, new DateTime(2027, 7, 10), new DateTime(2027, 7, 12)));

        var calendar = await bookings.GetBookingsForCalendar(11, start, end);
        Assert.Equal(new[] { "Site 1", "Site 2", "Day fee" }, calendar.Select(c => c.sitename));
        Assert.Equal("Jo Banks", Assert.Single(calendar[0].bookingList).customer_name);

        var site1 = (await bookings.GetCalendarItems(11, start, end)).Single(i => i.name == "Site 1");
        // Site 1 gets four day entries for 1 to 4 July, so both ends of the range count; each
        // "Booked" day pairs with available 0 and the free day with 1.
        Assert.Equal(new[] { "Booked", "Booked", "Booked", "Available" }, site1.details.Select(d => d.status));
        Assert.Equal(new[] { 0, 0, 0, 1 }, site1.details.Select(d => d.available));
    }
}
