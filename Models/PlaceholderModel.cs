/*
 * An empty class with only a parameterless constructor.
 */
namespace App.Models
{
	public class PlaceholderModel
	{
		public PlaceholderModel()
		{
		}
	}
}
