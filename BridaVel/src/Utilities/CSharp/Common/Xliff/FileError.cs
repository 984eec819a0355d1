/*
 * Records an error message with the index of the file it belongs to; ToString gives the index, a
 * period, two spaces and the message, such as "3.  Bad header".
 */
namespace BridaVel.Utilities.CSharp.Common.Xliff
{

    public class FileError : IFileError
    {
        private string mErrorMessage;
        private int mFileIndex;


        public int FileIndex
        {
            get { return mFileIndex; }
            set { mFileIndex = value; }
        }

        public string ErrorMessage
        {
            get { return mErrorMessage; }
            set { mErrorMessage = value; }
        }

        public override string ToString()
        {
            return string.Format("{0}.  {1}", mFileIndex, mErrorMessage);
        }
    }

}
