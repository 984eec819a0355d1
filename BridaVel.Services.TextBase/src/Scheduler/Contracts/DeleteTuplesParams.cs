/*
 * Names a text base path and the list of tuple ids to delete from it. The two-argument constructor
 * keeps the caller's list itself, not a copy. Later changes through either reference, including
 * addFileTuple, are therefore seen by both.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DD597EBF-3A2C-4C3B-A611-D407A6302F21")]
	public class DeleteTuplesParams: IDeleteTuplesParams
	{
		public DeleteTuplesParams()
		{
			mFileTuples = new List<Int32>();
		}

		public DeleteTuplesParams(
			string textBasePath,
			List<Int32> fileTuples)
		{
			mFileTuples = fileTuples;
			mTextBasePath = textBasePath;
		}

		public DeleteTuplesParams intersectWith(
			DeleteTuplesParams operationParam)
		{
			return null;
		}

		private List<Int32> mFileTuples;

		[DataMember]
		public List<Int32> FileTuples
		{
			get { return mFileTuples; }
			set { mFileTuples = value; }
		}

		public void addFileTuple(
			int tupleId)
		{
			mFileTuples.Add(tupleId);
		}

		private string mTextBasePath;

		[DataMember]
		public string TextBasePath
		{
			get { return mTextBasePath; }
			set { mTextBasePath = value; }
		}

		public override System.String ToString()
		{
			// With path tb1 and tuples 3 and 7 this gives Textbase="tb1" Tuples="3, 7".
			return String.Format("Textbase=\"{0}\" Tuples=\"{1}\"", TextBasePath, String.Join(", ", FileTuples));
		}
	}
}
