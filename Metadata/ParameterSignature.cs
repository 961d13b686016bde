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
				int position = reader.azl;
				CustomModifierSignature item = null;
				int count = 0;
				code = reader.xb();
				if (!LookForSentinel && (code == 0x41))
				{
					this.IsSentinelStart = true;
					return;
				}

				if (LookForSentinel && (code == 0x41))
				{
					this.IsSentinelStart = true;
					position = reader.azl;
				}
				else
				{
					reader.azl = position;
				}

				for (code = reader.xb(); (code == 0x20) || (code == 0x1f); code = reader.xb())
				{
					count++;
					reader.azl = position;
					item = new CustomModifierSignature(reader);
					this.CustomModifiers.Add(count, item);
					position = reader.azl;
				}

				reader.azl = position;
				code = reader.xb();
				if (code == 0x10)
				{
					this.IsByRef = true;
					this.ParamType = SignatureBase.aif(reader);
				}
				else if (code == 0x16)
				{
					this.IsSentinel = true;
					this.ParamType = null;
				}
				else
				{
					reader.azl = position;
					this.ParamType = SignatureBase.aif(reader);
				}
			}
		}
	}

}
