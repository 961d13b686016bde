namespace App.Metadata
{
	using System;
	using App.Signatures;

	public class ValueTypeSignature : TypeSignature
	{
		public int TypeToken;

		public ValueTypeSignature(ImageReader reader) : base(ElementType.ValueType)
		{
			this.TypeToken = SignatureBase.ReadTypeDefOrRefToken(reader);
		}
	}

}
