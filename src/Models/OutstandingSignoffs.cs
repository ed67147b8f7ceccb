/*
 * A pending sign-off, with the employee name and creation time.
 */
using System;

namespace HelperLibrary.Models;

public class OutstandingSignoffs
{
    public string EmployeeName { get; set; }
    public DateTime Created { get; set; }
}
