namespace HelperLibrary.Models
{
    /// <summary>
    /// A worksite (block) of a client, with its area, price and status flags.
    /// </summary>
    public class BlockModel
    {
        public int Id { get; set; }
        public int ClientId { get; set; }
        public string BlockName { get; set; }
        public decimal BlockHa { get; set; }
        public decimal BlockPrice { get; set; }
        public decimal RemainingHa { get; set; }
        public int BlockTypeId { get; set; }
        public int ActiveYear { get; set; }
        public bool Complete { get; set; }
        public bool Map { get; set; }
        public bool Invoiced { get; set; }
        public bool Archived { get; set; }
    }
}
