/*
 * Holds an entry as five auto-implemented string properties, with no JSON attributes or logic.
 */
namespace galbero.Models
{
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
        public string PublishDate { get; set; }
        public string BoxColor { get; set; }
    }
}
