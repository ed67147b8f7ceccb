/*
 * Describes a task with a required name and a default billing unit and type created on
 * construction. Its default work-item list starts null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using HelperLibrary.Models.Interfaces;

namespace HelperLibrary.Models;
public class WorkTaskModel : IWorkTaskModel
{
    public int Id { get; set; }

    [Required]
    public string TaskName { get; set; }

    public bool BlockInfo { get; set; }

    public BillingUnit DefaultBillingUnit { get; set; } = new();

    public BillingType DefaultBillingType { get; set; } = new();

    public bool Archived { get; set; }

    public List<WorkTaskItemModel> DefaultWorkItems { get; set; }
}
