/*
 * Carries one row of a block report and four equality comparers that treat rows as duplicates by
 * different keys. The row combines client, worksite, task, hours, hectare, item, product, vehicle
 * and display-flag data. Each comparer uses null-conditional access in Equals but hashes one
 * string key directly in GetHashCode. That key must therefore be non-null whenever a comparer is
 * handed to a hash-based consumer such as Distinct or a HashSet. Each hash uses a field that
 * Equals also requires to match, so equal rows always hash alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace HelperLibrary.Models
{
    public class BlockReportModel
    {
        public int Id { get; set; }
        public string Client { get; set; }
        public string WorkTask { get; set; }
        public string WorkSiteType { get; set; }
        public int WorkSiteTypeId { get; set; }
        public string WorkSite { get; set; }
        /// <summary>
        /// Schema mapping stores BlockHa and RemainingHa as decimal(18,4), up to 18 digits with
        /// four after the point; the other decimals here carry no column type.
        /// </summary>
        [Column(TypeName = "decimal(18,4)")]
        public decimal BlockHa { get; set; }
        [Column(TypeName = "decimal(18,4)")]
        public decimal RemainingHa { get; set; }
        public int WorkSiteId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public decimal TotalHours { get; set; }
        public decimal Ha { get; set; }
        public decimal HaPrice { get; set; }
        public int Items { get; set; }
        public int Vehicles { get; set; }
        public int ItemHourRate { get; set; }
        public string ItemName { get; set; }
        public decimal ItemPrice { get; set; }
        public decimal ItemHours { get; set; }
        public int ItemCount { get; set; }
        public string ProductName { get; set; }
        public decimal ProductLitres { get; set; }
        public string AdjuvantName { get; set; }
        public decimal AdjuvantLitres { get; set; }
        public decimal? VehicleDays { get; set; }
        public decimal? DayRate { get; set; }
        public int? VehicleKm { get; set; }
        public decimal? KmRate { get; set; }
        public bool Selected { get; set; }
        public bool Invoiced { get; set; }
        public bool ShowBlockDetails { get; set; }
        public bool ShowTaskDetails { get; set; }
        public bool ShowItems { get; set; }
        public bool ShowOps { get; set; }
        public bool BlockComplete { get; set; }
        public bool MapSubmitted { get; set; }
        public int TimesheetId { get; set; }
        public int TimesheetDetailId { get; set; }
        public List<int> TimesheetDetailIds { get; set; }
		public string Role { get; set; }
	}

    /// <summary>
    /// Rows with the same Client are equal; two null rows are equal, and a null row also equals a
    /// row whose Client is null.
    /// </summary>
    public class ClientComparer : IEqualityComparer<BlockReportModel>
    {
        public bool Equals([AllowNull] BlockReportModel x, [AllowNull] BlockReportModel y)
        {
            return x?.Client == y?.Client;
        }

        /// <summary>
        /// Calling GetHashCode on a null Client throws NullReferenceException, so every row
        /// reaching a hash-based consumer needs a Client.
        /// </summary>
        public int GetHashCode([DisallowNull] BlockReportModel obj)
        {
            return obj.Client.GetHashCode();
        }
    }

    /// <summary>
    /// Rows match only when WorkSite and WorkSiteType both agree: site "A" of type "X" and site "A"
    /// of type "Y" stay distinct.
    /// </summary>
    public class ClientBlockComparer : IEqualityComparer<BlockReportModel>
    {
        public bool Equals([AllowNull] BlockReportModel x, [AllowNull] BlockReportModel y)
        {
            return x?.WorkSite == y?.WorkSite && x?.WorkSiteType == y?.WorkSiteType;
        }

        /// <summary>
        /// Hashes WorkSite alone, so the two rows above share a bucket and are then told apart by
        /// Equals.
        /// </summary>
        public int GetHashCode([DisallowNull] BlockReportModel obj)
        {
            return obj.WorkSite.GetHashCode();
        }
    }

    /// <summary>
    /// Rows match when WorkTask and WorkSite both agree; the hash uses WorkTask only, so WorkTask
    /// must be non-null.
    /// </summary>
    public class BlockTaskComparer : IEqualityComparer<BlockReportModel>
    {
        public bool Equals([AllowNull] BlockReportModel x, [AllowNull] BlockReportModel y)
        {
            return x?.WorkTask == y?.WorkTask && x?.WorkSite == y?.WorkSite;
        }

        public int GetHashCode([DisallowNull] BlockReportModel obj)
        {
            return obj.WorkTask.GetHashCode();
        }
    }

    /// <summary>
    /// Groups rows by WorkSiteType alone; a null WorkSiteType throws in GetHashCode.
    /// </summary>
    public class WorksiteTypeComparer : IEqualityComparer<BlockReportModel>
    {
        public bool Equals([AllowNull] BlockReportModel x, [AllowNull] BlockReportModel y)
        {
            return x?.WorkSiteType == y?.WorkSiteType;
        }

        public int GetHashCode([DisallowNull] BlockReportModel obj)
        {
            return obj.WorkSiteType.GetHashCode();
        }
    }
}
