namespace App.Metadata
{
	using System;
	using App.Signatures;

	public class ReturnTypeSignature
	{
		public System.Collections.SortedList CustomModifiers = new System.Collections.SortedList();
		public TypeSignature ReturnType;
		public bool IsByRef = false;
		public bool IsTypedRef = false;
		public bool IsVoid = false;

		public ReturnTypeSignature(ImageReader reader)
		{
			if (reader != null)
			{
				int code;
				int position = reader.Position;
				CustomModifierSignature item = null;
				int count = 0;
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
					this.ReturnType = SignatureBase.ReadType(reader);
				}
				else if (code == (int)ElementType.TypedByRef)
				{
					this.IsTypedRef = true;
					this.ReturnType = null;
				}
				else if (code == (int)ElementType.Void)
				{
					this.IsVoid = true;
					this.ReturnType = new TypeSignature(ElementType.Void);
				}
				else
				{
					reader.Position = position;
					this.ReturnType = SignatureBase.ReadType(reader);
				}
			}
		}
	}

}
