// Stand-in for the MultiTrans server: its data (read from data.json) and the signed-in sessions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using BridaVel.BasicTypes.TermBase;
using BridaVel.Utilities.CSharp.Common.SecurityServices;
using Newtonsoft.Json;

namespace MultiTrans.Server
{
    public class UserData
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }

    public class LanguageData
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Culture { get; set; }
    }

    public class TmData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Folder { get; set; }
        /// <summary>
        /// "TextBase" or "TranslationMemory" (a team-server memory).
        /// </summary>
        public string Type { get; set; }
        public List<DocumentData> Documents { get; set; } = new List<DocumentData>();
    }

    public class DocumentData
    {
        /// <summary>
        /// Each segment maps a language code to its text.
        /// </summary>
        public List<Dictionary<string, string>> Segments { get; set; } = new List<Dictionary<string, string>>();
    }

    public class TermBaseData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<TermGroupData> Groups { get; set; } = new List<TermGroupData>();
    }

    public class TermGroupData
    {
        public int Id { get; set; }
        public List<TermData> Terms { get; set; } = new List<TermData>();
    }

    public class TermData
    {
        public int Id { get; set; }
        public string Language { get; set; }
        public string Text { get; set; }
        public string Status { get; set; }
    }

    public class ProjectData
    {
        [JsonProperty("projectID")]
        public string ProjectId { get; set; }
        public string ProjectNumber { get; set; }
    }

    public class TaskData
    {
        [JsonProperty("taskID")]
        public string TaskId { get; set; }
        [JsonProperty("projectID")]
        public string ProjectId { get; set; }
        public string Service { get; set; }
        public string Assignee { get; set; }
        public string Status { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string SourceLanguage { get; set; }
        public List<string> TargetLanguages { get; set; } = new List<string>();
        /// <summary>
        /// Package file, relative to the data file; null when the task has none.
        /// </summary>
        public string Package { get; set; }
    }

    public class ServerData
    {
        /// <summary>
        /// Term status names in the data file, in the order of the status codes the client reads
        /// (0 Accepted ... 4 Preferred).
        /// </summary>
        private static readonly string[] StatusNames = { "Accepted", "Temporary", "Refused", "Misspelled", "Preferred" };

        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();

        public List<UserData> Users { get; set; } = new List<UserData>();
        public List<LanguageData> Languages { get; set; } = new List<LanguageData>();
        public List<TmData> Tms { get; set; } = new List<TmData>();
        public List<TermBaseData> TermBases { get; set; } = new List<TermBaseData>();
        public List<ProjectData> Projects { get; set; } = new List<ProjectData>();
        public List<TaskData> Tasks { get; set; } = new List<TaskData>();

        [JsonIgnore]
        public string Folder { get; private set; }

        public static ServerData Load(string path)
        {
            var data = JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(path));
            data.Folder = Path.GetDirectoryName(Path.GetFullPath(path));
            return data;
        }

        /// <summary>
        /// Stored password hash of a user, made as the client makes it (SHA-256, Base64); null for an
        /// unknown user.
        /// </summary>
        public string StoredHash(string userName)
        {
            var user = Users.FirstOrDefault(u => u.Name == userName);
            return user == null ? null : new NewPasswordHasher().HashString(user.Password);
        }

        public string OpenSession(string userName)
        {
            var token = Guid.NewGuid().ToString("N");
            lock (_sessions)
            {
                _sessions[token] = userName;
            }
            return token;
        }

        public bool CloseSession(string token)
        {
            lock (_sessions)
            {
                return token != null && _sessions.Remove(token);
            }
        }

        /// <summary>
        /// User of a session, or null when the token is unknown or logged off.
        /// </summary>
        public string SessionUser(string token)
        {
            lock (_sessions)
            {
                return token != null && _sessions.TryGetValue(token, out var user) ? user : null;
            }
        }

        /// <summary>
        /// User of a session; an unknown or logged-off token is refused with a fault.
        /// </summary>
        public string CheckSession(string token)
        {
            return SessionUser(token) ?? throw new FaultException("Unknown or expired session token.");
        }

        /// <summary>
        /// Language by its 3-letter code or culture name, ignoring case; null when unknown.
        /// </summary>
        public LanguageData FindLanguage(string code)
        {
            return Languages.FirstOrDefault(l => string.Equals(l.Code, code, StringComparison.OrdinalIgnoreCase)
                                                 || string.Equals(l.Culture, code, StringComparison.OrdinalIgnoreCase));
        }

        public TmData FindTm(int id)
        {
            return Tms.FirstOrDefault(t => t.Id == id);
        }

        /// <summary>
        /// The segments of the known TMs among the ids, in TM and document order.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> Segments(IEnumerable<int> tmIds)
        {
            return tmIds.Select(FindTm).Where(t => t != null).SelectMany(t => t.Documents).SelectMany(d => d.Segments);
        }

        public TermBaseData FindTermBase(int id)
        {
            return TermBases.FirstOrDefault(t => t.Id == id) ?? throw new FaultException($"Unknown termbase {id}.");
        }

        public static int StatusCode(string status)
        {
            var index = Array.FindIndex(StatusNames, s => string.Equals(s, status, StringComparison.OrdinalIgnoreCase));
            return index < 0 ? Tags.Accepted : index;
        }

        /// <summary>
        /// Text of a segment in a language, or null when the segment has none.
        /// </summary>
        public static string SegmentText(Dictionary<string, string> segment, LanguageData language)
        {
            var pair = segment.FirstOrDefault(p => string.Equals(p.Key, language.Code, StringComparison.OrdinalIgnoreCase));
            return string.IsNullOrEmpty(pair.Value) ? null : pair.Value;
        }
    }
}
