namespace HelperLibrary.Models;

/// <summary>
/// Paging input shared by the filtered queries; PageNumber counts from 1.
/// </summary>
public class QueryStringParameters
{
    public int PageNumber { get; set; } = 1;
    public int PageSize { get; set; } = 10;
}
