/*
 * An employee's safety orientation, with the employee's and supervisor's signatures and dates plus
 * created and updated times. DateTime is not nullable, so unset dates stay DateTime.MinValue.
 */
using System;
using HelperLibrary.API;

namespace HelperLibrary.Models;

public class SafetyOrientation
{
    public int Id { get; set; }
    public UserAccount Employee { get; set; }

    public DateTime EmployeeSignatureDate { get; set; }
    public string EmployeeSignature { get; set; }

    public UserAccount Supervisor { get; set; }
    public string SupervisorSignature { get; set; }
    public DateTime SupervisorSignatureDate { get; set; }

    public DateTime CreatedDate { get; set; }
    public DateTime LastUpdatedDate { get; set; }
}
