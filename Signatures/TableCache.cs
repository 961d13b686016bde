namespace App.Signatures
{
	using System.Collections;
	using App.Signatures;

	public class TableCache
	{
		private System.Collections.SortedList tables = new System.Collections.SortedList();
		private MetadataDataSet dataSet = null;

		public TableCache(ref MetadataDataSet dataSet)
		{
			this.dataSet = dataSet;
		}
	}

}
