namespace App.Metadata
{
	using App.Signatures;

	public class FunctionPointerSignature : TypeSignature
	{
		private bool isMethodDef = true;

		public MethodDefSignature MethodDef;

		public MethodRefSignature MethodRef;

		public FunctionPointerSignature(ImageReader reader) : base(ElementType.FunctionPointer)
		{
			byte callingConvention;
			callingConvention = reader.ReadByte();
			reader.Position -= 1;
			if ((callingConvention & 5) != 0)
			{
				this.isMethodDef = false;
				this.MethodRef = new MethodRefSignature(reader);
			}
			else
			{
				this.MethodDef = new MethodDefSignature(reader);
			}
		}
	}

}
