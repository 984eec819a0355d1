using System;
using System.Collections;
using System.Windows.Forms;
   
namespace BridaVel.Utilities.CSharp.Common
{
   /// <summary>
   /// This class is an implementation of the 'IComparer' interface.
   /// </summary>
   public class ListViewColumnSorter : IComparer
   {
      /// <summary>
      /// Specifies the column to be sorted
      /// </summary>
      private int ColumnToSort;
      /// <summary>
      /// Specifies the order in which to sort (i.e. 'Ascending').
      /// </summary>
      private SortOrder OrderOfSort;
      /// <summary>
      /// Case insensitive comparer object
      /// </summary>
      private CaseInsensitiveComparer ObjectCompare;

      /// <summary>
      /// Class constructor.  Initializes various elements
      /// </summary>
      public ListViewColumnSorter()
      {
         // Initialize the column to '0'
         ColumnToSort = 0;

         // Initialize the sort order to 'None'
         OrderOfSort = SortOrder.None;

         // Initialize the ObjectCompary with 'case insensitive'
         ObjectCompare = new CaseInsensitiveComparer();   
      }

      /// <summary>
      /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
      /// </summary>
      /// <param name="x">First object to be compared (all items in the sortable columns must implement IComparable).</param>
      /// <param name="y">Second object to be compared (all items in the sortable columns must implement IComparable).</param>
      /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and 
      /// positive if 'x' is greater than 'y'.</returns>
      public int Compare(object x, object y)
      {
         // Items must be ListViewItem, or the casts throw. Each item needs a subitem at
         // SortColumn. Text is compared case-insensitively under the current culture, so numbers
         // sort as text: "10" before "9".
         int compareResult;

         // Cast the objects to be compared to ListViewItem objects
         var listviewX = (ListViewItem)x;
         var listviewY = (ListViewItem)y;
         
         // Compare the two items
         compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

         // Calculate correct return value based on object comparison
         if (OrderOfSort == SortOrder.Ascending)
         {                 
            return compareResult;   // Ascending sort is selected.

         }
         else if (OrderOfSort == SortOrder.Descending)
         {
            return (-compareResult);   // Descending sort is selected.
         }
         else
         {
            // Order None makes every pair compare equal, so no ordering is imposed. This is the
            // state after construction.
            return 0;   // Return '0' to indicate they are equal.
         }
      }
      
      /// <summary>
      /// The value is not checked. An index past an item's subitems fails only when Compare runs.
      /// </summary>
      public int SortColumn    // Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
      {
         get
         {
            return ColumnToSort;
         }
         set
         {
            ColumnToSort = value;
         }
      }

      /// <summary>
      /// Changing this or SortColumn does not re-sort; the ListView has to sort again.
      /// </summary>
      public SortOrder Order   // Gets or sets the ListView sort order (ascending or descending).
      {
         get
         {
            return OrderOfSort;
         }
         set
         {
            OrderOfSort = value;
         }
      }
      
   }
}
