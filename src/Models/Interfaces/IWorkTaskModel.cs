using System.Collections.Generic;

namespace HelperLibrary.Models.Interfaces;

public interface IWorkTaskModel
{
    int Id { get; set; }
    string TaskName { get; set; }
    bool BlockInfo { get; set; }
    BillingUnit DefaultBillingUnit { get; set; }
    BillingType DefaultBillingType { get; set; }
    bool Archived { get; set; }
    List<WorkTaskItemModel> DefaultWorkItems { get; set; }
}
