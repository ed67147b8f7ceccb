/*
 * Defines a flat export row of daily crew work and the CsvHelper ClassMap that names its columns.
 * When EmployeeCsvExportMap is registered, CsvHelper writes only the mapped properties, under the
 * given headers, in the order of the Map calls.
 */
using System;
using CsvHelper.Configuration;

namespace HelperLibrary.Models
{
    public class CsvExportModel
    {
        /// <summary>
        /// Date is a string, so it is written exactly as it was formatted before export.
        /// </summary>
        public string Date { get; set; }
        public string CrewLead { get; set; }
        public string Client { get; set; }
        public string Worksite { get; set; }
        public string CrewMember { get; set; }
        public string Task { get; set; }
        public decimal DailyHa { get; set; }
        public decimal HaPrice { get; set; }
        public decimal DailyHours { get; set; }
        public string ItemDescription { get; set; }
        public int ItemCount { get; set; }
        public decimal ItemHourRate { get; set; }
        public decimal ItemPrice { get; set; }
        public string VehicleUnit { get; set; }
        public decimal VehicleDays { get; set; }
        public decimal DayRate { get; set; }
        public int VehicleKm { get; set; }
        public decimal KmRate { get; set; }
        public decimal Reimbursement { get; set; }
        public string Notes { get; set; }
        public bool MapSubmitted { get; set; }
        public bool Invoiced { get; set; }
    }

    public class EmployeeCsvExportMap : ClassMap<CsvExportModel>
    {
        /// <summary>
        /// Configure the ClassMap in the constructor
        /// </summary>
        public EmployeeCsvExportMap()
        {
            // Columns come out in call order, so "Hours" precedes "Daily Ha" even though DailyHa
            // is declared first.
            Map(m => m.Date).Name("Date");
            Map(m => m.CrewLead).Name("Crew Lead");
            Map(m => m.Client).Name("Client");
            Map(m => m.Worksite).Name("Worksite");
            Map(m => m.Task).Name("Task");
            Map(m => m.DailyHours).Name("Hours");
            Map(m => m.DailyHa).Name("Daily Ha");
            Map(m => m.HaPrice).Name("Ha Price");

            Map(m => m.ItemDescription).Name("Item Type");
            Map(m => m.ItemCount).Name("Item Count");
            Map(m => m.ItemPrice).Name("Item Price");
            Map(m => m.ItemHourRate).Name("Item Hour Rate");

            Map(m => m.VehicleUnit).Name("Vehicle Unit");
            Map(m => m.VehicleDays).Name("Vehicle Days");
            Map(m => m.DayRate).Name("Day Rate");
            // VehicleKm is headed "Km"; CrewMember, KmRate, MapSubmitted and Invoiced have no Map
            // call and produce no column.
            Map(m => m.VehicleKm).Name("Km");

            Map(m => m.Reimbursement).Name("Reimbursement");
            Map(m => m.Notes).Name("Notes");
        }
    }
}
