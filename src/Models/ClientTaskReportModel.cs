/*
 * Carries one row of a client task report with hours, hectare, item, vehicle and display-flag
 * data. Three comparers decide which rows count as the same: TaskComparer splits a task into
 * priced and unpriced rows, TaskBlockComparer keys on task and worksite, and TaskRoleComparer on
 * role alone. Each hash uses a field that Equals also matches, so equal rows hash alike.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace HelperLibrary.Models
{
	public class ClientTaskReportModel
	{
		public int Id { get; set; }
		public string Client { get; set; }
		public string WorkTask { get; set; }
		public string WorkSite { get; set; }
		public DateTime Date { get; set; }
		public decimal TotalHours { get; set; }
		public decimal Ha { get; set; }
		public decimal HaPrice { get; set; }
		public int Items { get; set; }
		public int Vehicles { get; set; }
		public int ItemHourRate { get; set; }
		public string ItemType { get; set; }
		public decimal ItemPrice { get; set; }
		public decimal ItemHours { get; set; }
		public int ItemCount { get; set; }
		public decimal? VehicleDays { get; set; }
		public decimal? DayRate { get; set; }
		public int? VehicleKm { get; set; }
		public decimal? KmRate { get; set; }
		public bool Selected { get; set; }
		public bool Invoiced { get; set; }
		public bool ShowTaskDetails { get; set; }
		public bool ShowBlockDetails { get; set; }
		public bool ShowRoleDetails { get; set; }
		public bool PieceRate { get; set; }
		public int TimesheetDetailId { get; set; }
		public List<int> TimesheetDetailIds { get; set; }
		public string Role { get; set; }
	}

	public class TaskComparer : IEqualityComparer<ClientTaskReportModel>
	{
		public bool Equals([AllowNull] ClientTaskReportModel x, [AllowNull] ClientTaskReportModel y)
		{
			// A row counts as priced when HaPrice or ItemPrice is above zero. Task "Spray" with
			// ItemPrice 5 is therefore not equal to "Spray" with both prices 0. Both x and y are
			// read before any null check, so neither may be null.
			var xHasPrice = x.HaPrice > 0 || x.ItemPrice > 0;
			var yHasPrice = y.HaPrice > 0 || y.ItemPrice > 0;
			return x?.WorkTask == y?.WorkTask && xHasPrice == yHasPrice;
		}

		public int GetHashCode([DisallowNull] ClientTaskReportModel obj)
		{
			return obj.WorkTask.GetHashCode();
		}
	}

	/// <summary>
	/// Rows match when task and worksite both agree; hashing by WorkTask needs it non-null.
	/// </summary>
	public class TaskBlockComparer : IEqualityComparer<ClientTaskReportModel>
	{
		public bool Equals([AllowNull] ClientTaskReportModel x, [AllowNull] ClientTaskReportModel y)
		{
			return x?.WorkTask == y?.WorkTask && x?.WorkSite == y?.WorkSite;
		}

		public int GetHashCode([DisallowNull] ClientTaskReportModel obj)
		{
			return obj.WorkTask.GetHashCode();
		}
	}

	public class TaskRoleComparer : IEqualityComparer<ClientTaskReportModel>
	{
		public bool Equals([AllowNull] ClientTaskReportModel x, [AllowNull] ClientTaskReportModel y)
		{
			return x?.Role == y?.Role;
		}

		public int GetHashCode([DisallowNull] ClientTaskReportModel obj)
		{
			// A null Role hashes to 0 instead of throwing, so rows without a role group together.
			return obj.Role?.GetHashCode() ?? 0;
		}
	}
}
