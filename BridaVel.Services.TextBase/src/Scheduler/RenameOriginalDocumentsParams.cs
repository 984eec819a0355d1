/*
 * Data contract with two plain string properties, Pattern and Value, both null until set and
 * visible to COM only through IRenameOriginalDocumentsParams.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8B81348B-F1EB-44B4-9E6C-1DE1177E6F8D")]
	public class RenameOriginalDocumentsParams: IRenameOriginalDocumentsParams
	{
		[DataMember]
		public string Pattern{ get; set;}

		[DataMember]
		public string Value{ get; set;}
	}
}
