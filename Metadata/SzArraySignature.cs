namespace App.Metadata
{
	public class SzArraySignature : TypeSignature
	{
		public TypeSignature ElementSignature;

		public SzArraySignature(ImageReader reader) : base(ElementType.SzArray)
		{
			this.ElementSignature = SignatureBase.ReadType(reader);
		}
	}

}
