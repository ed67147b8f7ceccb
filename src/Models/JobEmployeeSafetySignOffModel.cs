/*
 * Records which duties an employee has been signed off for, with one flag per duty and a free-text
 * Other. It also holds the employee's and supervisor's signatures and signing dates, plus created
 * and last-updated dates.
 */
using System;
using HelperLibrary.API;

namespace HelperLibrary.Models;

public class JobEmployeeSafetySignOffModel
{
    public int Id { get; set; }
    public UserAccount Employee { get; set; }
    public bool GeneralShedDuties { get; set; }
    public bool GeneralFieldDuties { get; set; }

    public bool TreePlanting { get; set; }
    public bool SummerStudent { get; set; }
    public bool Technician { get; set; }
    public bool FireResponse { get; set; }
    public bool CampsiteHost { get; set; }
    public bool TruckWash { get; set; }

    public bool ManualBrushing { get; set; }
    public bool ChemicalBrushing { get; set; }
    public bool GrassSeeding { get; set; }
    public bool FoliarTruck { get; set; }
    public bool HazzardAbatement { get; set; }
    public bool CampsiteMaintenance { get; set; }
    public bool PileBurning { get; set; }

    /// <summary>
    /// OtherText goes with the Other flag, but nothing here requires it when Other is set.
    /// </summary>
    public bool Other { get; set; }
    public string OtherText { get; set; }

    /// <summary>
    /// DateTime is not nullable, so a date that was never set reads as DateTime.MinValue rather
    /// than null.
    /// </summary>
    public DateTime EmployeeSignatureDate { get; set; }
    public string EmployeeSignature { get; set; }

    public UserAccount Supervisor { get; set; }
    public string SupervisorSignature { get; set; }
    public DateTime SupervisorSignatureDate { get; set; }

    public DateTime CreatedDate { get; set; }
    public DateTime LastUpdatedDate { get; set; }
}
