using System.Runtime.Serialization;

namespace BridaVel.Services.Faults
{
    /// <summary>
    /// Fault detail of an operation that failed on the server.
    /// </summary>
    [DataContract]
    public class ApplicationFault
    {
    }

    /// <summary>
    /// Fault detail of an operation on a text base that does not exist.
    /// </summary>
    [DataContract]
    public class TextBaseNotFoundFault
    {
    }
}

namespace BridaVel.Services.Licensing
{
    /// <summary>
    /// Fault detail of an operation that the server's licence refused.
    /// </summary>
    [DataContract]
    public class LicensingFault
    {
    }
}

namespace BridaVel.Services.Data
{
    /// <summary>
    /// Fault detail of an operation that failed in the database.
    /// </summary>
    [DataContract]
    public class DatabaseFault
    {
    }
}
