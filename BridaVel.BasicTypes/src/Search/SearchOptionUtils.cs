/*
 * Parses and compares the plain-text forms of search settings. setOptions splits a string of
 * name=value pairs on caller-given separators and applies each pair to a SearchOptions through its
 * setOption. parseIds turns a separated list of integers into an array, and loadOptions is
 * setOptions run on a new SearchOptions.
 */
using System;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
	[ClassInterface( ClassInterfaceType.None )]
	public static class SearchOptionUtils
	{
		public static bool matchIds( int[] ids1, int[] ids2 )
		{
			// The same reference, which covers both being null, returns true; one null array or
			// unequal lengths falls through to the last line and returns false.
			if ( ids1 != ids2 && ids1 != null && ids2 != null && ids1.Length == ids2.Length )
			{
				for ( int i = 0; i < ids1.Length; i++ )
				{
					if ( ids1[ i ] != ids2[ i ] )
						return false;
				}
				return true;
			}
			return ids1 == ids2;
		}

		public static void setOptions( SearchOptions options, string values, char[] separators )
		{
			if ( ! string.IsNullOrEmpty( values ) ) {
				string[] items = values.Split( separators, StringSplitOptions.RemoveEmptyEntries );
				if ( items != null ) {
					foreach ( string item in items ) {
						// Only the first '=' splits, so "A=x=y" gives name "A" and value "x=y";
						// items without '=' are skipped, and only the name is trimmed.
						int pos = item.IndexOf( '=' );
						if ( pos >= 0 ) {
							string name = item.Substring( 0, pos ).Trim();
							string value = item.Substring( pos + 1 );
							options.setOption( name, value );
						}
					}
				}
			}
		}
		
		public static SearchOptions loadOptions( string values, char[] separators )
		{
			SearchOptions options = new SearchOptions();
			setOptions( options, values, separators );
			return options;
		}

		public static int[] parseIds( string ids, char[] separators )
		{
			// Input that is null, empty or only separators yields null rather than an empty array.
			if ( string.IsNullOrEmpty( ids ) )
				return null;

			string[] items = ids.Split( separators, StringSplitOptions.RemoveEmptyEntries );
			if ( items != null && items.Length == 0 )
				return null;
			
			int[] result = new int[ items.Length ];
			for ( int i = 0; i < items.Length; i++ ) {
				// int.Parse throws on an item that is not an integer, e.g. "1;x" with ';'.
				result[ i ] = int.Parse( items[ i ] );
			}

			return result;
		}

	}
}
