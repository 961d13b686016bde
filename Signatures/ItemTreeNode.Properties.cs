namespace App.Signatures
{
	public partial class ItemTreeNode
	{
		/// <summary>
		/// The node's value, kept apart from its visible text.
		/// </summary>
		public string NodeValue
		{
			get { return this.valueText; }
		}

		public string NodeType
		{
			get { return this.typeText; }
			set { this.typeText = value; }
		}

		/// <summary>
		/// The key of the node, which is its value.
		/// </summary>
		public string GetKey()
		{
			return this.valueText;
		}
	}
}
