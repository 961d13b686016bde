namespace App.Metadata
{
	using System;

	public class ArraySignature : TypeSignature
	{
		public TypeSignature ElementSignature;
		public ArrayShape Shape;

		public ArraySignature(ImageReader reader) : base(ElementType.Array)
		{
			this.ElementSignature = SignatureBase.ReadType(reader);
			this.Shape = new ArrayShape(reader);
		}

		public class ArrayShape
		{
			public int Rank;
			public int NumSizes;
			public int[] Sizes;
			public int NumLowerBounds;
			public int[] LowerBounds;

			public ArrayShape()
			{
				this.Rank = 1;
				this.NumSizes = 0;
				this.Sizes = null;
				this.NumLowerBounds = 0;
				this.LowerBounds = null;
			}

			public ArrayShape(ImageReader reader)
			{
				if (reader != null)
				{
					this.Rank = reader.ReadCompressedInteger();
					this.NumSizes = reader.ReadCompressedInteger();
					if (this.NumSizes != 0)
					{
						this.Sizes = new int[this.NumSizes];
						for (int i = 0; i < this.NumSizes; i++)
						{
							this.Sizes[i] = reader.ReadCompressedInteger();
						}
					}

					this.NumLowerBounds = reader.ReadCompressedInteger();
					if (this.NumLowerBounds != 0)
					{
						this.LowerBounds = new int[this.NumLowerBounds];
						for (int i = 0; i < this.NumLowerBounds; i++)
						{
							this.LowerBounds[i] = reader.ReadCompressedInteger();
						}
					}
				}
			}
		}
	}

}
