/*
 * A client with a required name, its default work tasks and an archive flag.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models
{
    public class ClientModel : IClientModel
    {
        public int Id { get; set; }

        [Required]
        public string ClientName { get; set; }

        public virtual List<ClientWorkTaskModel> DefaultWorkTasks { get; set; }

        public bool Archived { get; set; }
    }
}
