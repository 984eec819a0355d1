/*
 * Search resource types that each carry an Id and a Name. TM adds a folder Path and prints as
 * Path/Name (Id), for example "A/B/Mem (5)".
 */
using System;

namespace MultiTrans.SearchAPI.SearchResources
{
	public class SearchResource
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public override string ToString()
		{
			return $"{Name} ({Id})";
		}		
	}

	public class TermBase : SearchResource
	{
	}

	public class TM : SearchResource
	{
		public string Path { get; set; }
		public override string ToString()
		{
			return $"{Path}/{Name} ({Id})";
		}
	}
	public class TextBase:TM
	{
	}

	public class Memory:TM
	{		
	}
}
