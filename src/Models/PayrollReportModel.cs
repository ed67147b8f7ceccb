/*
 * Payroll totals for one employee. The rental, GST, total and kilometre figures are nullable, so a
 * null value is distinct from zero.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models;

public class PayrollReportModel
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public decimal TotalHours { get; set; }
    public string UserId { get; set; }
    public decimal? TotalRental { get; set; }
    public decimal? TotalGST { get; set; }
    public decimal? Total { get; set; }
    public int? TotalKMs { get; set; }
}
