// Stand-in for the MultiTrans server: the text base service (the tree of TMs and the languages of a
// TM). Only the operations the client calls are implemented.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using BridaVel.Services.TextBase.DataBroker.Contracts;
using BridaVel.Services.TextBase.Manager.Contracts;

namespace MultiTrans.Server
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        IncludeExceptionDetailInFaults = true)]
    public class TextBaseService : ITextBaseService
    {
        private readonly ServerData _data;

        public TextBaseService(ServerData data)
        {
            _data = data;
        }

        /// <summary>
        /// A root folder holding nested TextBaseFolder elements (from each TM's
        /// folder path, "A/B") and a TextBaseReference per TM, with MemoryType "TextBase" or
        /// "TranslationMemory".
        /// </summary>
        public string getTextBaseTreeXml(string userName, string sessionToken, string windowsUserId)
        {
            if (_data.CheckSession(sessionToken) != userName)
            {
                throw new FaultException("The session token belongs to another user.");
            }
            var root = new XElement("TextBaseFolder");
            foreach (var tm in _data.Tms)
            {
                var folder = root;
                foreach (var name in (tm.Folder ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var child = folder.Elements("TextBaseFolder").FirstOrDefault(e => (string)e.Attribute("name") == name);
                    if (child == null)
                    {
                        child = new XElement("TextBaseFolder", new XAttribute("name", name));
                        folder.Add(child);
                    }
                    folder = child;
                }
                folder.Add(new XElement("TextBaseReference",
                    new XAttribute("name", tm.Name),
                    new XAttribute("id", tm.Id),
                    new XAttribute("isOnline", "true"),
                    new XAttribute("MemoryType", tm.Type)));
            }
            return root.ToString();
        }

        /// <summary>
        /// The languages the TM's segments are written in.
        /// </summary>
        public IList<Language> getTextBaseLanguages(int textBaseId)
        {
            var tm = _data.FindTm(textBaseId) ?? throw new FaultException($"Unknown text base {textBaseId}.");
            var segments = tm.Documents.SelectMany(d => d.Segments).ToList();
            var languages = new List<Language>();
            foreach (var language in _data.Languages)
            {
                if (segments.Any(s => ServerData.SegmentText(s, language) != null))
                {
                    languages.Add(new Language { LangCode = language.Id, LangIsoCode = language.Code });
                }
            }
            return languages;
        }

        public int addTextBase(string folderPath, string physicalPath, bool putOnline, string windowsUserId, string userId)
        {
            throw new NotSupportedException();
        }

        public void removeTextBase(string textBasePath)
        {
            throw new NotSupportedException();
        }

        public void renameTextBase(int textBaseId, string newTextBaseName)
        {
            throw new NotSupportedException();
        }

        public int getTextBaseId(string textBasePath)
        {
            throw new NotSupportedException();
        }

        public string getTextBasePath(int textBaseId)
        {
            throw new NotSupportedException();
        }

        public string getTextBaseTreeOnlyXml(string userName, string sessionToken, string windowsUserId)
        {
            throw new NotSupportedException();
        }

        public TextBaseFolder getTextBaseTree(string userName, string sessionToken, string windowsUserId)
        {
            throw new NotSupportedException();
        }

        public TextBaseFolder getTextBaseTreeOnly(string userName, string sessionToken, string windowsUserId)
        {
            throw new NotSupportedException();
        }

        public IList<string> getTmLanguages()
        {
            throw new NotSupportedException();
        }

        public bool isTextBaseOnline(int textBaseId)
        {
            throw new NotSupportedException();
        }

        public void setLoggerParameters(SourceLevels logLevel, string traceFile, SourceLevels traceLevel)
        {
            throw new NotSupportedException();
        }

        public void getLoggerParameters(out SourceLevels logLevel, out string traceFile, out SourceLevels traceLevel)
        {
            throw new NotSupportedException();
        }

        public void unloadUserTextBases(string windowsUserId)
        {
            throw new NotSupportedException();
        }
    }
}
