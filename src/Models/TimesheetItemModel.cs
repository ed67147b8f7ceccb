/*
 * One item line on a timesheet detail: item id, count, price (also kept as a string), group, name,
 * type, and hours with an hourly rate.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace HelperLibrary.Models;

public class TimesheetItemModel
{
    public int Id { get; set; }
    [Required]
    private int TimesheetDetailId { get; set; }
    public int ItemId { get; set; }
    public int ItemCount { get; set; }
    /// <summary>
    /// decimal(18,2) stores the price with two decimal places.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal ItemPrice { get; set; }
    public string ItemPriceString { get; set; }
    public string SelectedItemGroupId { get; set; }
    public string ItemName { get; set; }
    public int ItemTypeId { get; set; }
    public decimal ItemHours { get; set; }
    public int ItemHourRate { get; set; }

}
