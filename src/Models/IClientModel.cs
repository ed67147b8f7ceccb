using System.Collections.Generic;

namespace HelperLibrary.Models
{
    public interface IClientModel
    {
        int Id { get; set; }
        string ClientName { get; set; }
        List<ClientWorkTaskModel> DefaultWorkTasks { get; set; }
        bool Archived { get; set; }
    }
}
