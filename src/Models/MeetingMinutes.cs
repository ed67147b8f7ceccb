/*
 * Records a meeting's date, location, chair, topics and management user, with lists of employee
 * and guest sign-offs.
 */
using HelperLibrary.API;
using System;
using System.Collections.Generic;

namespace HelperLibrary.Models;

public class MeetingMinutes
{
    public int Id { get; set; }
    public string Name { get; set; }
    public DateTime MeetingDate { get; set; }
    public string Location { get; set; }
    public string ChairName { get; set; }
    public string Topics { get; set; }
    public UserAccount Management { get; set; }

    /// <summary>
    /// Neither list is initialized, so both stay null until assigned.
    /// </summary>
    public List<MeetingMinutesEmployeeSignoff> EmployeeSignoffs { get; set; }
    public List<MeetingMinutesGuestSignoff> GuestSignoffs { get; set; }
}
