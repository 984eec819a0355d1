/*
 * COM-visible Pattern and Value strings used as parameters for renaming original documents.
 */
using System;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler
{
    [Guid("712C545E-D8ED-41A6-AD02-6FF65CAE279F")]
    public interface IRenameOriginalDocumentsParams
    {
        string Pattern { get; set; }

        string Value { get; set; }
    }
}
