namespace App.Metadata
{
	using App.Signatures;

	public partial class SignatureBase
	{
		public int Kind;
	}

}
