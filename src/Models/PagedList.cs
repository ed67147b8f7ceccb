using System.Collections.Generic;

namespace HelperLibrary.Models;

/// <summary>
/// One page of a longer result, with the paging figures of the whole result.
/// </summary>
public class PagedList<T>
{
    public List<T> Items { get; set; } = new();
    public int CurrentPage { get; set; }
    public int TotalPages { get; set; }
    public int PageSize { get; set; }
    public int TotalCount { get; set; }
}
