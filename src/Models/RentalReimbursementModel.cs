/*
 * A rental or reimbursement line on a timesheet detail: task, user, crew, work item, category,
 * item, amounts and an optional receipt file. Two flags, both false by default, mark whether the
 * price or the crew was updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models
{
    public class RentalReimbursementModel
    {
        public int Id { get; set; }
        public int TimesheetDetailId { get; set; }
        public int TaskId { get; set; }
        public string UserId { get; set; }
        public List<CrewMemberModel> CrewMembers { get; set; }
        public int WorkItemId { get; set; }
        public string Category { get; set; }
        public int ItemId { get; set; }
        public decimal Units { get; set; }
        /// <summary>
        /// UnitsString and UnitAmountString are separate from the decimal Units and UnitAmount, and
        /// nothing here keeps them in step.
        /// </summary>
        public string UnitsString { get; set; }
        public decimal UnitAmount { get; set; }
        public decimal Amount { get; set; }
        public string UnitAmountString { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Receipt holds the raw file bytes, and ReceiptType and ReceiptName describe them.
        /// </summary>
        public byte[] Receipt { get; set; }
        public string ReceiptType { get; set; }
        public string ReceiptName { get; set; }
        public DateTime ReceiptModified { get; set; }
        public bool priceUpdated { get; set; } = false;
        public bool crewUpdated { get; set; } = false;
    }
}
