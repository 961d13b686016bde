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
				if (!LookForSentinel && (code == 0x41))
				{
					this.IsSentinelStart = true;
					return;
				}

				if (LookForSentinel && (code == 0x41))
				{
					this.IsSentinelStart = true;
					position = reader.Position;
				}
				else
				{
					reader.Position = position;
				}

				for (code = reader.ReadCompressedInteger(); (code == 0x20) || (code == 0x1f); code = reader.ReadCompressedInteger())
				{
					count++;
					reader.Position = position;
					item = new CustomModifierSignature(reader);
					this.CustomModifiers.Add(count, item);
					position = reader.Position;
				}

				reader.Position = position;
				code = reader.ReadCompressedInteger();
				if (code == 0x10)
				{
					this.IsByRef = true;
					this.ParamType = SignatureBase.ReadType(reader);
				}
				else if (code == 0x16)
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
