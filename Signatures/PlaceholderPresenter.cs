/*
 * An empty class with only a parameterless constructor.
 */
namespace App.Signatures
{
    public class PlaceholderPresenter
    {
        public PlaceholderPresenter()
        {
        }
    }
}
