namespace App.Metadata
{
	using App.Signatures;

	public class TypeSignature
	{
		public ElementType ElementType;

		public TypeSignature(ElementType element)
		{
			this.ElementType = element;
		}
	}

}
