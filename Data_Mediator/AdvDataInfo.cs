using System;
using System.Collections;

namespace Data_Mediator
{
	// Information gathered by DbHandler.BuildAdvancedDataInfo on the rows of the advanced operations
	public class AdvDataInfo
	{
		public int dim;
		public int rowCount;
		public int maxDimFound = -1;
		public int nofIncompleteRows;
		public int nofEmptyRows;
		public ArrayList indexMapping = new ArrayList();	// index values (strings), one per data dimension
		public ArrayList rowMapping = new ArrayList();		// first source row of each data row

		public void ResetAll()
		{
			dim = rowCount = nofIncompleteRows = nofEmptyRows = 0;
			maxDimFound = -1;
			indexMapping.Clear();
			rowMapping.Clear();
		}
	}

	// An index value and how often it occurs
	public class IndexItem
	{
		public int id;
		public int count;

		public IndexItem(int id, int count)
		{
			this.id = id;
			this.count = count;
		}
	}

	// Orders index items by how often they occur, most frequent first
	public class IndexItemSorter : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((IndexItem)y).count.CompareTo(((IndexItem)x).count);
		}
	}
}
