/*
 * Links one work task model to a client through ClientId.
 */
using HelperLibrary.Models.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models
{
    public class ClientWorkTaskModel : IClientWorkTaskModel
    {
        public int Id { get; set; }

        public WorkTaskModel WorkTask { get; set; }

        public int ClientId { get; set; }
    }
}
