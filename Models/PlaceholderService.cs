/*
 * An empty class with only a parameterless constructor.
 */
namespace App.Models
{
    public class PlaceholderService
    {
        public PlaceholderService()
        {
        }
    }
}
