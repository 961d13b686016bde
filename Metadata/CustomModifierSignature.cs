namespace App.Metadata
{
	using App.Signatures;

	public class CustomModifierSignature
	{
		public int ModifierType;
		public bool IsRequired = false;
		public bool IsOptional = false;

		public CustomModifierSignature(ImageReader reader)
		{
			if (reader != null)
			{
				int code = reader.ReadCompressedInteger();
				if (code == (int)ElementType.CModOpt)
				{
					this.IsRequired = true;
				}
				else if (code == (int)ElementType.CModReqd)
				{
					this.IsOptional = true;
				}

				this.ModifierType = SignatureBase.ReadTypeDefOrRefToken(reader);
			}
		}
	}

}
