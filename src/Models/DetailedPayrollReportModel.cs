/*
 * Carries per-person payroll report rows and a comparer that treats rows with the same UserId as
 * one person. It also defines a CSV export subclass with its CsvHelper map.
 * DetailedPayrollCSVExportModel adds RegularHours and TotalReimbursement to the report fields.
 * DetailedPayrollCSVMap writes sixteen fields, in call order, under readable headers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CsvHelper.Configuration;

namespace HelperLibrary.Models
{
    public class DetailedPayrollReportModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int TaskId { get; set; }
        public string TaskName { get; set; }
        public decimal TotalHours { get; set; }
        public decimal Ha { get; set; }
        public decimal HaPrice { get; set; }
        public List<TimesheetItemModel> Items { get; set; }
        /// <summary>
        /// Each reimbursement is paired with a string key; a list of pairs allows repeated keys,
        /// unlike a dictionary.
        /// </summary>
        public List<KeyValuePair<string, RentalReimbursementModel>> RentalReimbursements { get; set; }
        public int ItemHourRate { get; set; }
        public string ItemType { get; set; }
        public decimal ItemPrice { get; set; }
        public decimal ItemHours { get; set; }
        public int ItemCount { get; set; }
        public string UserId { get; set; }
        public decimal? TotalRental { get; set; }
        public decimal? TotalGST { get; set; }
        public decimal? Total { get; set; }
        public int? TotalKMs { get; set; }
        public string Notes { get; set; }
        public bool ShowDetails { get; set; }
        public List<int> DetailIds { get; set; }
    }

    public class PayrollListComparer : IEqualityComparer<DetailedPayrollReportModel>
    {
        /// <summary>
        /// Rows are equal when they share a UserId, and two rows with a null UserId also match.
        /// GetHashCode then throws, so hash-based use needs UserId set.
        /// </summary>
        public bool Equals([AllowNull] DetailedPayrollReportModel x, [AllowNull] DetailedPayrollReportModel y)
        {
            return x?.UserId == y?.UserId;
        }

        public int GetHashCode([DisallowNull] DetailedPayrollReportModel obj)
        {
            return obj.UserId.GetHashCode();
        }
    }

    public class DetailedPayrollCSVExportModel : DetailedPayrollReportModel
    {
        public decimal RegularHours { get; set; }
        public decimal TotalReimbursement { get; set; }
    }

    /// <summary>
    /// This mapping configures the export format for the detailed payroll report
    /// </summary>
    public class DetailedPayrollCSVMap : ClassMap<DetailedPayrollCSVExportModel>
    {
        public DetailedPayrollCSVMap()
        {
            // TaskId, Items, RentalReimbursements, UserId, TotalKMs, Notes, ShowDetails and
            // DetailIds have no Map call and are left out of the file.
            Map(m => m.FirstName).Name("First Name");
            Map(m => m.LastName).Name("Last Name");
            Map(m => m.TaskName).Name("Task Name");
            Map(m => m.TotalHours).Name("Total Hours");
            Map(m => m.RegularHours).Name("Regular Hours");
            Map(m => m.Ha).Name("Ha");
            Map(m => m.HaPrice).Name("Ha Price");
            Map(m => m.ItemType).Name("Item Type");
            Map(m => m.ItemCount).Name("Item Count");
            Map(m => m.ItemPrice).Name("Item Price");
            Map(m => m.ItemHours).Name("Item Hours");
            Map(m => m.ItemHourRate).Name("Item Hour Rate");
            // TotalRental, TotalGST and Total are nullable decimals, so rows without them get an
            // empty field.
            Map(m => m.TotalRental).Name("Total Rental");
            Map(m => m.TotalGST).Name("Total GST");
            Map(m => m.Total).Name("Total");
            Map(m => m.TotalReimbursement).Name("Total Reimbursement");
        }
    }
}
