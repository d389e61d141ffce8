using System.Collections;
using System.Windows.Forms;

namespace Paloma
{
	/// <summary>
	/// Provides sorting of listviews
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{  
		/// <summary>  
		/// Specifies the column to be sorted  
		/// </summary>  
		int  ColumnToSort;  
		
		/// <summary>  
		/// Specifies the order in which to sort (ie. 'Ascending').  
		/// </summary>  
		SortOrder OrderOfSort;  
		
		/// <summary>  
		/// Case insensitive comparer object  
		/// </summary> 
		 CaseInsensitiveComparer ObjectCompare; 
 
		/// <summary>  
		/// Class constructor.  Initializes various elements  
		/// </summary> 
		 public ListViewColumnSorter() 
		{
			// Initialize the column to 0
			ColumnToSort = 0;
				
			// Initialize the sort order to 'none'
			OrderOfSort = SortOrder.None;
				
			// Initialize the CaseInsensitiveComparer object
			ObjectCompare = new CaseInsensitiveComparer();

		}

		/// <summary>  
		/// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
        /// </summary> 
		/// <param name="x">First object to be compared</param>  
		/// <param name="y">Second object to be compared</param>  
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
 
		 public int Compare(object x, object y) 
		{
			// Both arguments must be ListViewItem instances with a subitem at ColumnToSort,
			// otherwise the cast or the SubItems index throws.
			int CompareResult;
			ListViewItem listviewX, listviewY;
				
			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem)x;
			// Text is compared case-insensitively in the current culture, so numbers and dates
			// sort as text. Example: "10" sorts before "9".
			listviewY = (ListViewItem)y;
				
			// Compare the two items
			CompareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
				
			// Calculate correct return value based on object comparison
			if (OrderOfSort == SortOrder.Ascending)
			{
				// Ascending sort is selected, return normal result of compare operation
				return CompareResult;
			}
			else if (OrderOfSort == SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
				return (-CompareResult);
			}
			else
			{
				// Return '0' to indicate they are equal
				return 0;
			}

		}  

		/// <summary>  
		/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
		/// </summary> 
		 public int SortColumn 
		{
			// No range check; setting a column the items lack only fails later, when Compare runs
			// during a sort.
			set 
			{
				ColumnToSort = value;
			}

			get 
			{
				return ColumnToSort;
			}

		}  

		/// <summary>  
		/// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
		/// </summary> 
		 public SortOrder Order 
		{

			// With SortOrder.None every pair compares equal, so sorting leaves no defined order
			// rather than restoring the original one.
			set 
			{
				OrderOfSort = value;
			}
			get 
			{
				return OrderOfSort;
			}

		}
	}
}
