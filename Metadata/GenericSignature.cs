namespace App.Metadata
{
	using App.Signatures;

	public class GenericSignature : SignatureBase
	{
		public TypeSignature InnerSignature;

		public GenericSignature(ImageReader reader)
		{
			this.InnerSignature = SignatureBase.ReadType(reader);
		}
	}

}
