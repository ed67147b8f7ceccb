/*
 * Worksite type owned by one client, with the blocks assigned to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models
{
    public class BlockTypeModel
    {
        public int Id { get; set; }

        /// <summary>
        /// The pattern accepts only positive whole numbers without a leading zero, so the default
        /// ClientId of 0 fails with "Select Client".
        /// </summary>
        [Required]
        [RegularExpression("^[1-9][0-9]*$", ErrorMessage = "Select Client")]
        public int ClientId { get; set; }

        [Required]
        [Display(Name = "Worksite Type")]
        public string Name { get; set; }

        public bool Archived { get; set; }

        public virtual List<BlockModel> AssignedBlocks { get; set; }
    }
}
