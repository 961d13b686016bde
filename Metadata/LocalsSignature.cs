namespace App.Metadata
{
	using App.Signatures;

	public class LocalsSignature : SignatureBase
	{
		public int LocalCount;
		public TypeSignature LeadingType;
		public ParameterSignature[] LocalVariables;
		public bool IsPinned = false;

		public LocalsSignature(ImageReader reader)
		{
			if (reader != null)
			{
				byte callingConvention = reader.ReadByte();
				if ((callingConvention & 0x80) != 0)
				{
					this.IsPinned = true;
				}

				this.Kind = callingConvention;
				this.LocalCount = reader.ReadCompressedInteger();
				this.LeadingType = SignatureBase.ReadType(reader);
				this.LocalVariables = new ParameterSignature[this.LocalCount];
				for (int index = 0; index < this.LocalCount; index++)
				{
					this.LocalVariables[index] = new ParameterSignature(reader, false);
				}
			}
		}
	}

}
