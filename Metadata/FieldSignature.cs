namespace App.Metadata
{
	using App.Signatures;

	public class FieldSignature : SignatureBase
	{
		public System.Collections.SortedList CustomModifiers;
		public TypeSignature FieldType;
		public bool HasModifiers = false;

		public FieldSignature(ImageReader reader)
		{
			if (reader != null)
			{
				if (this.CustomModifiers == null)
				{
					this.CustomModifiers = new System.Collections.SortedList();
				}

				byte callingConvention = reader.ReadByte();
				if ((callingConvention & 6) != 0)
				{
					this.HasModifiers = true;
				}

				if (this.HasModifiers)
				{
					this.Kind = callingConvention;
					int position = reader.Position;
					CustomModifierSignature item = null;
					int key = 0;
					for (int code = reader.ReadCompressedInteger(); (code == (int)ElementType.CModOpt) || (code == (int)ElementType.CModReqd); code = reader.ReadCompressedInteger())
					{
						key++;
						reader.Position = position;
						item = new CustomModifierSignature(reader);
						this.CustomModifiers.Add(key, item);
						position = reader.Position;
					}

					reader.Position = position;
					this.FieldType = SignatureBase.ReadType(reader);
				}
			}
		}
	}

}
