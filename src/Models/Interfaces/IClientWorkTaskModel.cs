namespace HelperLibrary.Models.Interfaces
{
    public interface IClientWorkTaskModel
    {
        int Id { get; set; }
        WorkTaskModel WorkTask { get; set; }
        int ClientId { get; set; }
    }
}
