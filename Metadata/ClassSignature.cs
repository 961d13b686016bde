namespace App.Metadata
{
	using App.Signatures;

	public class ClassSignature : TypeSignature
	{
		public int TypeToken;

		public ClassSignature(ImageReader reader) : base(ElementType.Class)
		{
			this.TypeToken = SignatureBase.ReadTypeDefOrRefToken(reader);
		}
	}

}
