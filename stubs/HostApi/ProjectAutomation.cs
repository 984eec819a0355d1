// Stand-in for the Garletor Studio host API (the host is absent): projects kept as one JSON file
// holding the project's info, settings, termbases and translation provider cascade.
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.ProjectAutomation.Core;
using Newtonsoft.Json;

namespace Garletor.ProjectAutomation.Core
{
    public class ProjectInfo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public string LocalProjectFolder { get; set; }
        public Language SourceLanguage { get; set; }
        public Language[] TargetLanguages { get; set; }
        public bool IsCompleted { get; set; }
    }

    public class Termbase
    {
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public string SettingsXML { get; set; }
    }

    public class TermbaseConfiguration
    {
        public List<Termbase> Termbases { get; set; } = new List<Termbase>();
    }

    public class TranslationProviderReference
    {
        public Uri Uri { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class TranslationProviderCascadeEntry
    {
        public TranslationProviderReference MainTranslationProvider { get; set; }
    }

    public class TranslationProviderConfiguration
    {
        public List<TranslationProviderCascadeEntry> Entries { get; set; } = new List<TranslationProviderCascadeEntry>();
    }

    public interface IProject
    {
        ProjectInfo GetProjectInfo();
        ISettingsBundle GetSettings();
        void UpdateSettings(ISettingsBundle settings);
        TermbaseConfiguration GetTermbaseConfiguration();
    }
}

namespace Garletor.ProjectAutomation.FileBased
{
    public class FileBasedProject : IProject
    {
        [JsonProperty] private ProjectInfo _info;
        [JsonProperty] private SettingsBundle _settings = new SettingsBundle();
        [JsonProperty] private TermbaseConfiguration _termbases = new TermbaseConfiguration();
        [JsonProperty] private TranslationProviderConfiguration _providers = new TranslationProviderConfiguration();

        /// <summary>
        /// A new project in the info's folder.
        /// </summary>
        public FileBasedProject(ProjectInfo info)
        {
            _info = info;
            Directory.CreateDirectory(info.LocalProjectFolder);
            FilePath = Path.Combine(info.LocalProjectFolder, info.Name + ".proj");
        }

        /// <summary>
        /// The project saved at the path.
        /// </summary>
        public FileBasedProject(string projectFilePath)
        {
            JsonConvert.PopulateObject(File.ReadAllText(projectFilePath), this);
            FilePath = projectFilePath;
        }

        [JsonIgnore]
        public string FilePath { get; }

        public ProjectInfo GetProjectInfo() => _info;

        public ISettingsBundle GetSettings() => _settings;

        public void UpdateSettings(ISettingsBundle settings)
        {
            _settings = (SettingsBundle)settings;
        }

        public TermbaseConfiguration GetTermbaseConfiguration() => _termbases;

        public TranslationProviderConfiguration GetTranslationProviderConfiguration() => _providers;

        public void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        /// <summary>
        /// Marks the project completed and saves it.
        /// </summary>
        public void Complete()
        {
            _info.IsCompleted = true;
            Save();
        }
    }
}
