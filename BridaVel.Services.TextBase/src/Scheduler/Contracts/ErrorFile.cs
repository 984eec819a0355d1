/*
 * Records one failed file of a job: its tuple index, language code, path and error text, plus a
 * Language value that the constructor leaves null. Clone returns a memberwise copy. Every field is
 * an Int32 or an immutable string, so the copy can be changed without affecting the source.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1A636EA7-32CB-4BBC-91F6-8226EA514526")]
	[Serializable]
	public class ErrorFile: ICloneable, IErrorFile
	{
		public ErrorFile()
		{
		}

		public ErrorFile(
			Int32 tupleIdx,
			string isoCode,
			string path,
			string errorDetails)
		{
			mTupleIdx = tupleIdx;
			mIsoCode = isoCode;
			mPath = path;
			mErrorDetails = errorDetails;
		}

		/// <summary>
		/// Reached through ICloneable, so callers must cast the returned object back to ErrorFile.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		private Int32 mTupleIdx;

		[DataMember]
		public Int32 TupleIdx
		{
			get { return mTupleIdx; }
			set { mTupleIdx = value; }
		}

		private string mIsoCode;

		[DataMember]
		public string IsoCode
		{
			get { return mIsoCode; }
			set { mIsoCode = value; }
		}

		private string mPath;

		[DataMember]
		public string Path
		{
			get { return mPath; }
			set { mPath = value; }
		}

		private string mErrorDetails;

		[DataMember]
		public string ErrorDetails
		{
			get { return mErrorDetails; }
			set { mErrorDetails = value; }
		}

		private string mLanguage;

		[DataMember]
		public string Language
		{
			get { return mLanguage; }
			set { mLanguage = value; }
		}
	}
}
