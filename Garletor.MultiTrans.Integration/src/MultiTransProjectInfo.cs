using System.IO;

namespace Garletor.MultiTrans.Integration
{
    /// <summary>
    /// What the host shows for a project opened from a MultiTrans package.
    /// </summary>
    public class MultiTransProjectInfo
    {
        public string IconPath => Path.Combine(Path.GetDirectoryName(typeof(MultiTransProjectInfo).Assembly.Location), "Resources", "MultiTrans.ico");
    }
}
