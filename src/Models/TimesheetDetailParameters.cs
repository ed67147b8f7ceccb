using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace HelperLibrary.Models;

/// <summary>
/// Filters for timesheet detail queries. A filter left at 0, null or empty matches any value.
/// </summary>
public class TimesheetDetailParameters : QueryStringParameters
{
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public int ClientId { get; set; }
    public int WorkTaskId { get; set; }
    public int WorkSiteId { get; set; }
    public string CrewLeadId { get; set; }
    public string CrewMemberId { get; set; }
    public bool GetPersonalVehicle { get; set; }

    /// <summary>
    /// The query string ("?Name=value&amp;...") of the filters and paging values, with null values
    /// left out and every value escaped.
    /// </summary>
    public override string ToString()
    {
        var values = new Dictionary<string, object>
        {
            [nameof(StartDate)] = StartDate?.ToString("s", CultureInfo.InvariantCulture),
            [nameof(EndDate)] = EndDate?.ToString("s", CultureInfo.InvariantCulture),
            [nameof(ClientId)] = ClientId,
            [nameof(WorkTaskId)] = WorkTaskId,
            [nameof(WorkSiteId)] = WorkSiteId,
            [nameof(CrewLeadId)] = CrewLeadId,
            [nameof(CrewMemberId)] = CrewMemberId,
            [nameof(GetPersonalVehicle)] = GetPersonalVehicle,
            [nameof(PageNumber)] = PageNumber,
            [nameof(PageSize)] = PageSize
        };

        return "?" + string.Join("&", values.Where(v => v.Value != null)
            .Select(v => v.Key + "=" + Uri.EscapeDataString(Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
    }
}
