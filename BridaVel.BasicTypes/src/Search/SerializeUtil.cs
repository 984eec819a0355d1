/*
 * Writes a string as an Int32 length followed by its characters; null and empty both write length
 * 0 and nothing else.
 */
using System.IO;
using System.Runtime.InteropServices;


namespace BridaVel.BasicTypes.Search
{
  [ClassInterface(ClassInterfaceType.None)]
  public class SerializeUtil
  {
    public static void writeString(BinaryWriter writer, string value)
    {
      int length = string.IsNullOrEmpty(value) ? 0 : value.Length;
      writer.Write(length);
      if (length > 0)
        writer.Write(value.ToCharArray());
    }
  }
}
