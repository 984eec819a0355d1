using System;
using System.IO;
using System.Xml;

using BridaVel.Utilities.CSharp.Common.Xliff.Enums;
using BridaVel.Utilities.CSharp.Common.Extensions;


namespace BridaVel.Utilities.CSharp.Common.Xliff
{
    public static class WpmlHelper
    {
        /// <summary>
        /// reads WPML content and follows xliff to try and detect wpml format
        /// checks if source and the next node is CDATA if it is then it's a WPML
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsWpml(String path)
        {
            try
            {
                using (var reader = XmlReader.Create(path))
                {

                    while (reader.Read())
                    {
                        if (reader.ReadToDescendant("source"))
                        {
                            // Moves to the first child of source; whitespace before the CDATA
                            // makes the result false.
                            reader.Read();
                            return reader.NodeType == XmlNodeType.CDATA;
                        }
                    }
                }
            }
            catch (XmlException)
            {
                return false;
            }
            catch
            {

            }
            return false;
        }
    }
}
