namespace App.Metadata
{
	using App.Signatures;

	public class MethodRefSignature : SignatureBase
	{
		public int ParamCount;
		public ReturnTypeSignature ReturnType;
		public ParameterSignature[] Parameters;
		public ParameterSignature[] SentinelParameters;
		public bool HasThis = false;
		public bool HasExplicitThis = false;
		public bool HasDefaultCall = false;
		public bool IsGeneric = false;
		public bool HasSentinel = false;

		public MethodRefSignature(ImageReader reader)
		{
			if (reader != null)
			{
				byte callingConvention = reader.ReadByte();
				int convention = callingConvention & 15;
				if ((callingConvention & 0x20) != 0)
				{
					this.HasThis = true;
				}

				if ((callingConvention & 0x40) != 0)
				{
					this.HasExplicitThis = true;
				}

				if (convention == 0)
				{
					this.HasDefaultCall = true;
				}

				if ((callingConvention & 0x10) != 0)
				{
					this.IsGeneric = true;
				}

				this.Kind = callingConvention;
				// A generic method's signature holds its generic parameter count before ParamCount.
				if (this.IsGeneric)
				{
					reader.ReadCompressedInteger();
				}

				this.ParamCount = reader.ReadCompressedInteger();
				this.ReturnType = new ReturnTypeSignature(reader);
				this.Parameters = new ParameterSignature[this.ParamCount];
				int sentinelIndex = 0;
				for (int i = 0; i < this.ParamCount; i++)
				{
					if (!this.HasSentinel)
					{
						ParameterSignature item = new ParameterSignature(reader, true);
						if (item.IsSentinelStart)
						{
							this.HasSentinel = true;
							ParameterSignature[] array = new ParameterSignature[i];
							for (int j = 0; j < i; j++)
							{
								array[j] = this.Parameters[j];
							}

							this.Parameters = array;
							array = null;
							this.SentinelParameters = new ParameterSignature[this.ParamCount - i];
							sentinelIndex = i;
							this.SentinelParameters[i - sentinelIndex] = item;
						}
						else
						{
							this.Parameters[i] = item;
						}
					}
					else
					{
						this.SentinelParameters[i - sentinelIndex] = new ParameterSignature(reader, false);
					}
				}
			}
		}
	}

}
