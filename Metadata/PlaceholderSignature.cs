namespace App.Metadata
{
	public class PlaceholderSignature
	{
	}

}
