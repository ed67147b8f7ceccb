/*
 * A work item belonging to a client, with a required project name and with archive and rental
 * flags. Its virtual AssignedItems list is null until set.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models
{
    public class WorkItemModel
    {
        public int Id { get; set; }

        [Required]
        public string Project { get; set; }

        public int ClientId { get; set; }

        public bool Archived { get; set; }

        public virtual List<ItemModel> AssignedItems { get; set; }

        public bool IsRental { get; set; }
    }
}
