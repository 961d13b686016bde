namespace App.Metadata
{
	using App.Signatures;

	public class MethodDefSignature : SignatureBase
	{
		public int ParamCount;
		public ReturnTypeSignature ReturnType;
		public ParameterSignature[] Parameters;
		public bool HasThis = false;
		public bool HasExplicitThis = false;
		public bool HasGenericParams = false;
		public bool HasSentinel = false;

		public MethodDefSignature(ImageReader reader)
		{
			if (reader != null)
			{
				byte callingConvention = reader.ReadByte();
				int convention = callingConvention & 15;
				if ((callingConvention & 0x20) != 0)
				{
					this.HasThis = true;
				}

				if ((callingConvention & 0x40) != 0)
				{
					this.HasExplicitThis = true;
				}

				if ((callingConvention & 0x10) != 0)
				{
					this.HasGenericParams = true;
				}

				if ((convention & 5) != 0)
				{
					this.HasSentinel = true;
				}

				this.Kind = callingConvention;
				// A generic method's signature holds its generic parameter count before ParamCount.
				if (this.HasGenericParams)
				{
					reader.ReadCompressedInteger();
				}

				this.ParamCount = reader.ReadCompressedInteger();
				this.ReturnType = new ReturnTypeSignature(reader);
				this.Parameters = new ParameterSignature[this.ParamCount];
				for (int i = 0; i < this.ParamCount; i++)
				{
					this.Parameters[i] = new ParameterSignature(reader, false);
				}
			}
		}
	}

}
