namespace BrisaLix.Models
{
    /// <summary>
    /// Represents an item field.
    /// </summary>
    public class ItemField
    {
        /// <summary>
        /// Gets or sets the name of the item field.
        /// </summary>
        public string Name { get; set; }
    }
}
