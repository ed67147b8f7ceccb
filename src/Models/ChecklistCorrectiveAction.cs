using System;
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models
{
    /// <summary>
    /// Records the problem and the fix for a checklist item that needed action.
    /// </summary>
    public class ChecklistCorrectiveAction
    {
        public int Id { get; set; }
        //The checklist this corrective action was generated for
        public int CheckListId { get; set; }
        //Id of the checklist item this corrective action is for
        public int CompletedChecklistItemId { get; set; }
        //Description of the problem
        [Required]
        public string ProblemDescription { get; set; }
        //Description of the action taken to resolve the issue
        [Required]
        public string ActionDescription { get; set; }
        /// <summary>
        /// Priority is free text. No fixed set of values is enforced here.
        /// </summary>
        [Required]
        public string Priority { get; set; }

        [Required]
        public string ActionTakenByUserId { get; set; }
        //Date the corrective action is due to be completed
        [Required]
        public DateTime? DueDate { get; set; }
        //Date the corrective action was completed
        public DateTime? DateCompleted { get; set; }
    }
}
