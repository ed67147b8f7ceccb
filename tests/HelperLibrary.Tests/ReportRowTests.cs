/*
 * Tests report helpers that need no service. Equality comparers are fed small row sets through
 * GroupBy or Distinct, and the resulting group counts show which fields each comparer treats as
 * its key. CsvHelper class maps are written to text to pin their header order, their defaults for
 * unset values and how a null is written. The display names of two sign-out types are checked as
 * well.
 */
using System.Globalization;
using CsvHelper;

namespace HelperLibrary.Tests;

/// <summary>
/// The comparers that group report rows, the CSV layouts and the display names of sign-out types.
/// </summary>
public class ReportRowTests
{
    [Fact]
    public void TaskComparerKeepsPricedAndUnpricedRowsOfATaskApart()
    {
        var rows = new[]
        {
            new ClientTaskReportModel { WorkTask = "Brushing", HaPrice = 120 },
            new ClientTaskReportModel { WorkTask = "Brushing", ItemPrice = 3 },
            new ClientTaskReportModel { WorkTask = "Brushing" },
            new ClientTaskReportModel { WorkTask = "Planting" }
        };

        // GroupBy keeps the order of first appearance, so the expected counts mean the first
        // Brushing row shares a group with one of the other two Brushing rows, while the remaining
        // Brushing row and Planting each stand alone.
        var groups = rows.GroupBy(r => r, new TaskComparer()).Select(g => g.Count()).ToList();

        Assert.Equal(new[] { 2, 1, 1 }, groups);
    }

    [Fact]
    public void TaskRoleComparerPutsRowsWithoutARoleInOneGroup()
    {
        var rows = new[]
        {
            new ClientTaskReportModel { Role = null },
            new ClientTaskReportModel { Role = "Lead" },
            new ClientTaskReportModel { Role = null }
        };

        var groups = rows.GroupBy(r => r, new TaskRoleComparer()).ToList();

        Assert.Equal(2, groups.Count);
        // The two rows with a null role compare equal and form one group.
        Assert.Equal(2, groups.Single(g => g.Key.Role == null).Count());
    }

    [Fact]
    public void BlockAndPayrollComparersGroupByTheirKeys()
    {
        var blocks = new[]
        {
            new BlockReportModel { Client = "A", WorkSite = "North", WorkSiteType = "Cutblock", WorkTask = "Spray" },
            new BlockReportModel { Client = "A", WorkSite = "North", WorkSiteType = "Road", WorkTask = "Spray" },
            new BlockReportModel { Client = "B", WorkSite = "South", WorkSiteType = "Road", WorkTask = "Spray" }
        };
        // Rows 0 and 1 differ only in WorkSiteType: ClientBlockComparer keeps them apart (3 rows),
        // BlockTaskComparer merges them (2), ClientComparer splits on client A or B (2) and
        // WorksiteTypeComparer on Cutblock or Road (2).
        Assert.Equal(2, blocks.Distinct(new ClientComparer()).Count());
        Assert.Equal(3, blocks.Distinct(new ClientBlockComparer()).Count());
        Assert.Equal(2, blocks.Distinct(new BlockTaskComparer()).Count());
        Assert.Equal(2, blocks.Distinct(new WorksiteTypeComparer()).Count());

        var payroll = new[]
        {
            new DetailedPayrollReportModel { UserId = "u1", TaskName = "Spray" },
            new DetailedPayrollReportModel { UserId = "u1", TaskName = "Brush" },
            new DetailedPayrollReportModel { UserId = "u2", TaskName = "Spray" }
        };
        // Two of the three rows compare equal, so user and task together cannot be the comparer's
        // whole key.
        Assert.Equal(2, payroll.Distinct(new PayrollListComparer()).Count());
    }

    [Fact]
    public void EmployeeCsvWritesItsColumnsInMapOrder()
    {
        var csv = Write<EmployeeCsvExportMap, CsvExportModel>(new CsvExportModel
        {
            Date = "2026-12-01", CrewLead = "Lee", Client = "Acme", Worksite = "North", CrewMember = "Sam", Task = "Spray",
            DailyHours = 8, DailyHa = 2.5m, HaPrice = 100, ItemCount = 3, VehicleKm = 40, Notes = "ok", KmRate = 9
        });

        // The header follows the map, which has no column for CrewMember or KmRate, so those
        // values are not written.
        Assert.Equal(
            "Date,Crew Lead,Client,Worksite,Task,Hours,Daily Ha,Ha Price,Item Type,Item Count,Item Price,Item Hour Rate,Vehicle Unit,Vehicle Days,Day Rate,Km,Reimbursement,Notes",
            csv[0]);
        // Unset numbers are written as 0 and unset strings as empty fields; under the invariant
        // culture 2.5 uses a dot.
        Assert.Equal("2026-12-01,Lee,Acme,North,Spray,8,2.5,100,,3,0,0,,0,0,40,0,ok", csv[1]);
    }

    [Fact]
    public void DetailedPayrollCsvWritesANullTotalAsAnEmptyField()
    {
        var csv = Write<DetailedPayrollCSVMap, DetailedPayrollCSVExportModel>(new DetailedPayrollCSVExportModel
        {
            FirstName = "Sam", LastName = "Reed", TaskName = "Spray", TotalHours = 10, RegularHours = 8,
            TotalRental = 12.5m, Total = null, TotalReimbursement = 4
        });

        Assert.Equal(
            "First Name,Last Name,Task Name,Total Hours,Regular Hours,Ha,Ha Price,Item Type,Item Count,Item Price,Item Hours,Item Hour Rate,Total Rental,Total GST,Total,Total Reimbursement",
            csv[0]);
        // TotalGST, left unset, and Total, set to null, are both written as empty fields rather
        // than 0.
        Assert.Equal("Sam,Reed,Spray,10,8,0,0,,0,0,0,0,12.5,,,4", csv[1]);
    }

    [Fact]
    public void SignoutTypesShowTheirDisplayNames()
    {
        Assert.Equal("Inventory Count", SignoutTypes.Inventory.GetDisplayName());
        // SignoutTypes.None displays as the "Select Type" prompt.
        Assert.Equal("Select Type", SignoutTypes.None.GetDisplayName());
    }

    /// <summary>
    /// Registers the map, writes a header and the one row, and splits the text into lines on
    /// CsvHelper's default \r\n line ending; the final empty piece is dropped.
    /// </summary>
    private static string[] Write<TMap, TRow>(TRow row) where TMap : CsvHelper.Configuration.ClassMap<TRow>
    {
        using var writer = new StringWriter();
        // The CsvWriter is disposed before ToString is called, so its buffered output has reached
        // the StringWriter.
        using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture))
        {
            csv.Context.RegisterClassMap<TMap>();
            csv.WriteRecords(new[] { row });
        }
        return writer.ToString().Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
    }
}
