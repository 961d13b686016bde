namespace App.Metadata
{
	using App.Signatures;

	public class ParameterSignature
	{
		public System.Collections.SortedList CustomModifiers = new System.Collections.SortedList();
		public TypeSignature ParamType;
		public bool IsByRef = false;
		public bool IsSentinel = false;
		public bool IsSentinelStart = false;

		public ParameterSignature(ImageReader reader, bool LookForSentinel)
		{
			if (reader != null)
			{
				int code;
				int position = reader.Position;
				CustomModifierSignature item = null;
				int count = 0;
				code = reader.ReadCompressedInteger();
				if (!LookForSentinel && (code == (int)ElementType.Sentinel))
				{
					this.IsSentinelStart = true;
					return;
				}

				if (LookForSentinel && (code == (int)ElementType.Sentinel))
				{
					this.IsSentinelStart = true;
					position = reader.Position;
				}
				else
				{
					reader.Position = position;
				}

				for (code = reader.ReadCompressedInteger(); (code == (int)ElementType.CModOpt) || (code == (int)ElementType.CModReqd); code = reader.ReadCompressedInteger())
				{
					count++;
					reader.Position = position;
					item = new CustomModifierSignature(reader);
					this.CustomModifiers.Add(count, item);
					position = reader.Position;
				}

				reader.Position = position;
				code = reader.ReadCompressedInteger();
				if (code == (int)ElementType.ByRef)
				{
					this.IsByRef = true;
					this.ParamType = SignatureBase.ReadType(reader);
				}
				else if (code == (int)ElementType.TypedByRef)
				{
					this.IsSentinel = true;
					this.ParamType = null;
				}
				else
				{
					reader.Position = position;
					this.ParamType = SignatureBase.ReadType(reader);
				}
			}
		}
	}

}
