using System;

namespace HelperLibrary.Models;

/// <summary>
/// One herbicide stock movement (sign-out, return, delivery, count or transfer) in containers and
/// litres.
/// </summary>
public class HerbicideSignoutModel
{
    public int Id { get; set; }
    public DateTime Date { get; set; }
    public int ClientId { get; set; }
    public string ClientName { get; set; }
    public string UserId { get; set; }
    public string UserName { get; set; }
    public string CrewLeadId { get; set; }
    public SignoutTypes SignoutType { get; set; }
    public int ProductId { get; set; }
    public int HerbicideId { get; set; }
    public string HerbicideName { get; set; }
    public int Containers { get; set; }
    public decimal Litres { get; set; }
    public bool Archived { get; set; }
}
