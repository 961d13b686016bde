namespace App.Metadata
{
	public class PointerSignature : TypeSignature
	{
		public TypeSignature PointeeType;

		public PointerSignature(ImageReader reader) : base(ElementType.Pointer)
		{
			this.PointeeType = SignatureBase.ReadType(reader);
		}
	}

}
