/*
 * Holds the filters and lookup data for a herbicide signout query and extends
 * QueryStringParameters. The selected ids sit beside dictionaries that map int client ids and
 * string user ids to text. The date bounds are nullable, so either one can be absent.
 */
using HelperLibrary.API;
using System;
using System.Collections.Generic;

namespace HelperLibrary.Models;

public class HerbicideSignoutParameters : QueryStringParameters
{
    public string LoggedInUserId { get; set; }
    public List<SignoutTypes> SignoutTypes { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public int SelectedYear { get; set; }
    public List<int> RecordYears { get; set; }
    public List<int> ClientIds { get; set; }
    public List<string> UserIds { get; set; }
    public List<DateTime?> DateList { get; set; }
    public Dictionary<int, string> ClientList { get; set; }
    public Dictionary<string, string> UserList { get; set; }
    public List<SignoutTypes> SignoutTypeList { get; set; }
    public int CountRecords { get; set; } = 0;
}
