/*
 * Runs a terminology check of bilingual content against termbases on a MultiTrans server, as a
 * verifier inside the host's verification framework. The host has to call SetSharedObjects before
 * IsEnabled or Initialize, because both read the settings bundle from the shared objects.
 * Initialize takes the current project, or else the first selected one, and checks that this
 * verifier and a MultiTrans project termbase are both enabled. It then logs in to the server named
 * in that termbase's settings XML, limits the session to the project's termbases and builds a
 * SegmentVerifier. ProcessParagraphUnit passes segment pairs to that SegmentVerifier, and Complete
 * logs the session off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MultiTrans.SearchAPI.SearchResources;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.Desktop.IntegrationApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using Garletor.MultiTrans.TerminologyProvider.Core;
using Garletor.MultiTrans.TerminologyProvider.Model;
using Garletor.MultiTrans.TerminologyProvider.Services;
using Garletor.MultiTrans.TerminologyProvider.Verifier.Service;
using Garletor.MultiTrans.TerminologyProvider.Verifier.Settings;
using Garletor.ProjectAutomation.Core;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Garletor.Verification.Api;
using Garletor.Core.Globalization;

namespace Garletor.MultiTrans.TerminologyProvider.Verifier
{
    /// <summary>
    /// The attribute makes the class visible through the GlobalVerifierAttribute extension point,
    /// which is what GetVerifiers enumerates.
    /// </summary>
    [GlobalVerifier(
        "MultiTransVerifierId",
        "Verifier_Name",
        "Verifier_Description")]
    public class MultiTransVerifier : IGlobalVerifier, IBilingualVerifier
    {
        private readonly string _name;
        private readonly string _description;
        private readonly Icon _icon;
        private readonly string _settingsId;
        private readonly string _helpTopic;
        private readonly ProjectsController _projectsController;
        /// <summary>
        /// Stays null until SetSharedObjects runs, and IsEnabled and Initialize dereference it
        /// without a check.
        /// </summary>
        private ISharedObjects _sharedObjects;
        private IDocumentItemFactory _itemFactory;
        private IBilingualContentMessageReporter _messageReporter;
        private IDocumentProperties _documentProperties;
        private IFileProperties _fileInfo;
        /// <summary>
        /// Created by SetConnection during Initialize. It stays null if Initialize returns before
        /// that step, and Complete relies on that to decide whether there is a session to close.
        /// </summary>
        private ISessionConnection _connection;
        private IProject _currentProject;
        private ProjectInfo _currentProjectInfo;
        private TerminologyService _terminologyService;
        private SegmentVerifier _segmentVerifier;
        private MultiTransVerificationSettings _settings;
        /// <summary>
        /// When its Id is non-null, ProcessParagraphUnit verifies only the segment pair with this
        /// id.
        /// </summary>
        private SegmentId _currentSegmentId;
        /// <summary>
        /// Either language can be null when the document properties carry no language, and both are
        /// passed on as they are to the terminology service and the segment verifier.
        /// </summary>
        private System.Globalization.CultureInfo _sourceLanguage;
        private System.Globalization.CultureInfo _targetLanguage;

        public MultiTransVerifier()
        {
            _name = PluginResources.Verifier_Name;
            _description = PluginResources.Verifier_Description;
            // GetVerifiers uses this id both as the dictionary key and as the settings group name,
            // and IsEnabled looks up the same key, so the two must stay equal.
            _settingsId = "MultiTransVerifierSettings";
            _icon = PluginResources.Icon;
            _helpTopic = string.Empty;
            // The controller is fetched once at construction. Constructing the verifier therefore
            // needs the host application to be running, and this includes the extra instances that
            // GetVerifiers creates.
            var app = ApplicationHost<GarletorTradosStudioApplication>.Application;
            _projectsController = app.GetController<ProjectsController>();
        }

        #region IGlobalVerifier implementation
        public string Name => _name;

        public string Description => _description;

        public Icon Icon => _icon;

        public string SettingsId => _settingsId;

        public string HelpTopic => _helpTopic;
        #endregion IGlobalVerifier implementation

        #region IBilingualContentHandler

        public IDocumentItemFactory ItemFactory
        {
            get => _itemFactory;
            set => _itemFactory = value;
        }

        public IBilingualContentMessageReporter MessageReporter
        {
            get => _messageReporter;
            set => _messageReporter = value;
        }

        /// <summary>
        /// Returns true only when the bundle marks this verifier's group as enabled and the project
        /// has an enabled termbase whose name contains "MultiTrans". A missing bundle gives false.
        /// </summary>
        public bool IsEnabled(IProject project)
        {
            var sharedSettings = _sharedObjects.GetSharedObject<ISettingsBundle>("SettingsBundle");
            if (sharedSettings == null)
            {
                return false;
            }

            var verifierDictionary = GetVerifiers(sharedSettings);
            // ContainsKey covers a bundle with no entry for this verifier, which then counts as
            // disabled.
            var verifierEnabled = verifierDictionary.ContainsKey(SettingsId) && verifierDictionary[SettingsId];

            var anyMTTbEnabled = IsMultiTransTermbaseEnabled(project);
            
            return verifierEnabled && anyMTTbEnabled;
        }

        /// <summary>
        /// Set only by Initialize. While it is false, ProcessParagraphUnit ignores every paragraph
        /// unit.
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// The order of the steps matters. The languages must be read before SetTerminologyService
        /// calls SetLanguages, and the connection must exist before the service is built around it
        /// and before SetTermbases uses its ClientSession. Every early return leaves Enabled false.
        /// </summary>
        public void Initialize(IDocumentProperties documentInfo)
        {
            _documentProperties = documentInfo;

            // Becomes null when there is neither a current nor a selected project, and the null
            // check below then disables the verifier.
            _currentProject = _projectsController.CurrentProject ?? _projectsController.SelectedProjects.FirstOrDefault();
            _currentProjectInfo = _currentProject?.GetProjectInfo();

            if (_currentProjectInfo == null)
            {
                Enabled = false;
                return;
            }

            Enabled = IsEnabled(_currentProject);
            if (!Enabled)
            {
                return;
            }

            _sourceLanguage = _documentProperties.SourceLanguage?.CultureInfo;
            _targetLanguage = _documentProperties.TargetLanguage?.CultureInfo;

            var sharedSettings = _sharedObjects.GetSharedObject<ISettingsBundle>("SettingsBundle");
            if (sharedSettings == null)
            {
                Enabled = false;
                return;
            }

            _currentSegmentId = _sharedObjects.GetSharedObject<SegmentId>("CurrentlyVerifyingSegmentId");

            if (!SetConnection())
            {
                Enabled = false;
                return;
            }

            SetTerminologyService();

            if (!SetTermbases())
            {
                Enabled = false;
                return;
            }

            // The message service takes whatever reporter the host assigned before Initialize ran.
            // A reporter set afterwards does not reach it.
            var messageService = new MessageService(this)
            {
                MessageReporter = MessageReporter
            };

            // The check options come from the shared bundle, with the defaults from
            // MultiTransVerificationSettings wherever the bundle stores nothing.
            _settings = sharedSettings.GetSettingsGroup<MultiTransVerificationSettings>();
            _segmentVerifier = new SegmentVerifier(_settings, _terminologyService, messageService, _sourceLanguage, _targetLanguage);
            Enabled = true;
        }

        public IList<string> GetSettingsPageExtensionIds()
        {
            return new List<string>
            {
                "MultiTransVerifierSettingsId"
            };
        }

        /// <summary>
        /// Releases the server session only when Initialize got far enough to create a connection.
        /// The session is logged off first and then disposed.
        /// </summary>
        public void Complete()
        {
            if (_connection == null)
            {
                return;
            }

            _connection.ClientSession?.Logoff();
            _connection.ClientSession?.Dispose();
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileInfo = fileInfo;
        }

        /// <summary>
        /// No state is kept per file, so there is nothing to release here.
        /// </summary>
        public void FileComplete()
        {
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (!Enabled)
            {
                return;
            }

            // One visitor is created per paragraph unit and shared by all of that unit's segment
            // pairs.
            var segmentVisitor = new SegmentVisitor(true);

            if (paragraphUnit.SegmentPairs != null && paragraphUnit.SegmentPairs.Any())
            {
                foreach (var segmentPair in paragraphUnit.SegmentPairs)
                {
                    // Example: if the shared id names segment 5 of a unit with pairs 4, 5 and 6,
                    // only pair 5 is verified. If Id is null, all three are verified.
                    if (_currentSegmentId.Id != null)
                    {
                        if (!segmentPair.Properties.Id.Equals(_currentSegmentId))
                        {
                            continue;
                        }
                    }
                    _segmentVerifier.Verify(segmentPair.Source, segmentPair.Target, segmentVisitor);
                }
            }
        }
        #endregion IBilingualContentHandler

        public void SetSharedObjects(ISharedObjects sharedObjects)
        {
            _sharedObjects = sharedObjects;
        }

        /// <summary>
        /// Creates an instance of every registered global verifier and maps each SettingsId to the
        /// "Enabled" setting of the group with that name, which defaults to false. Returns null
        /// when the bundle or the extension point is missing.
        /// </summary>
        public static Dictionary<string, bool> GetVerifiers(ISettingsBundle settingsBundle)
        {
            if (settingsBundle == null)
            {
                return null;
            }

            var result = new Dictionary<string, bool>();
            var verifiersExtensionPoint = PluginManager.DefaultPluginRegistry.GetExtensionPoint<GlobalVerifierAttribute>();
            if (verifiersExtensionPoint == null)
            {
                return null;
            }

            foreach (var extension in verifiersExtensionPoint.Extensions)
            {
                var verifier = extension.CreateInstance() as IGlobalVerifier;
                if (verifier.SettingsId == null)
                {
                    continue;
                }

                var settings = settingsBundle.GetSettingsGroup(verifier.SettingsId);
                // Dictionary.Add throws ArgumentException if two registered verifiers report the
                // same SettingsId.
                result.Add(verifier.SettingsId, settings.GetSetting<bool>("Enabled", false).Value);
            }

            return result;
        }

        /// <summary>
        /// Skips forward to the first TermbaseSettings element and parses from there. Returns null
        /// if the XML has no such element.
        /// </summary>
        private static TermbaseSettings ReadTermbaseSettings(string settingsXml)
        {
            using (var xmlReader = System.Xml.XmlReader.Create(new System.IO.StringReader(settingsXml)))
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.Name == nameof(TermbaseSettings))
                    {
                        return ReadTermbaseSettings(xmlReader);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reads until the end of the document, not just to the closing tag of TermbaseSettings.
        /// Other nodes and unknown elements are stepped over with Read.
        /// </summary>
        private static TermbaseSettings ReadTermbaseSettings(System.Xml.XmlReader xmlReader)
        {
            var result = new TermbaseSettings();

            while (!xmlReader.EOF)
            {
                if (xmlReader.NodeType != System.Xml.XmlNodeType.Element)
                {
                    xmlReader.Read();
                    continue;
                }

                if (xmlReader.Name == "Path")
                {
                    // ReadInnerXml already moves the reader past the element, so these branches
                    // need no separate Read to avoid looping.
                    result.Path = xmlReader.ReadInnerXml();
                }
                else if (xmlReader.Name == "InputModel")
                {
                    result.InputModel = xmlReader.ReadInnerXml();
                }
                else if (xmlReader.Name == "TargetLanguage")
                {
                    result.TargetLanguage = xmlReader.ReadInnerXml();
                }
                else if (xmlReader.Name == "SourceLanguage")
                {
                    result.SourceLanguage = xmlReader.ReadInnerXml();
                }
                else if (xmlReader.Name == "IsOpen")
                {
                    // Text that does not parse counts as false, so "<IsOpen>yes</IsOpen>" gives
                    // false.
                    result.IsOpen = bool.TryParse(xmlReader.ReadInnerXml(), out var isOpen) && isOpen;
                }
                else if (xmlReader.Name == "Filter")
                {
                    // Text that does not parse gives 0, so "<Filter>abc</Filter>" stores 0.
                    result.Filter = int.TryParse(xmlReader.ReadInnerXml(), out var filter) ? filter : 0;
                }
                else if (xmlReader.Name == "FilterHighlight")
                {
                    result.FilterHighlight = bool.TryParse(xmlReader.ReadInnerXml(), out var filterHighlight) && filterHighlight;
                }
                else if (xmlReader.Name == "Layout")
                {
                    result.Layout = int.TryParse(xmlReader.ReadInnerXml(), out var layout) ? layout : 0;
                }
                else if (xmlReader.Name == "Local")
                {
                    result.Local = bool.TryParse(xmlReader.ReadInnerXml(), out var local) && local;
                }
                else if (xmlReader.Name == "IsCustom")
                {
                    result.IsCustom = bool.TryParse(xmlReader.ReadInnerXml(), out var isCustom) && isCustom;
                }
                else
                {
                    xmlReader.Read();
                }
            }

            return result;
        }

        private ISessionConnection GetConnection()
        {
            // The credentials cache is kept encrypted on disk, at the path resolved for this
            // identity name.
            var identityLocator = new IdentityLocator("MultiTransTerminologyProviderIdentityCredentials");

            var identityPath = identityLocator.GetPath();
            var identityCache = new EncryptedDisk<Identity>(identityPath);

            return new SessionConnection(identityCache, ConnectionType.Terminology);
        }

        /// <summary>
        /// Requires _connection and both languages to be set first, because the service is built
        /// around the connection and the languages are applied to it here.
        /// </summary>
        private void SetTerminologyService()
        {
            var terminologyResourceProvider = new TerminologyResourceProvider();
            var terminologyMapper = new MultiTransTerminologyMapper(terminologyResourceProvider);

            _terminologyService = new TerminologyService(_connection, terminologyMapper);
            _terminologyService.SetLanguages(_sourceLanguage, _targetLanguage);
        }

        private bool SetConnection()
        {
            var termbaseUri = GetTermbaseUri(_currentProject);

            _connection = GetConnection();

            // The login uses the project termbase's URI and the credentials held on
            // ApplicationInstance, which can be null on a first run.
            if (!_connection.EnsureLoggedIn(termbaseUri, ApplicationInstance.TerminologyCredentials, true))
            {
                Enabled = false;
                return false;
            }

            // The credentials are stored back so that the next Initialize passes them to
            // EnsureLoggedIn.
            ApplicationInstance.TerminologyCredentials = _connection.Credentials;

            return true;
        }

        /// <summary>
        /// Restricts the session to server termbases whose Id appears in the project's provider
        /// settings. Project ids the server does not return are ignored. Returns false when the
        /// project lists no termbases.
        /// </summary>
        private bool SetTermbases()
        {
            var projectTermbases = GetProjectTermbases(_currentProject);
            if (projectTermbases == null || projectTermbases.Count <= 0)
            {
                return false;
            }
          
            var allTermbases = _connection.ClientSession.GetTermBases();
            _connection.ClientSession.SetTermbases(allTermbases.Where(st => projectTermbases.Exists(a => a.Id == st.Id)));

            return true;
        }

        /// <summary>
        /// Returns null when the project has no MultiTransTerminologyProviderSettings group.
        /// </summary>
        private static List<ProjectTermbase> GetProjectTermbases(IProject project)
        {
            var settings = project.GetSettings();
            if (settings.ContainsSettingsGroup("MultiTransTerminologyProviderSettings"))
            {
                return settings.GetSettingsGroup<MultiTransTerminologyProviderSettings>().Termbases.Value;
            }

            return null;
        }

        private static Uri GetTermbaseUri(IProject project)
        {
            var mtProjectTb = project.GetTermbaseConfiguration().Termbases.FirstOrDefault(a => !string.IsNullOrEmpty(a.Name) && a.Name.IndexOf("MultiTrans", StringComparison.InvariantCultureIgnoreCase) >= 0);
            if (mtProjectTb != null && mtProjectTb.Enabled)
            {
                var termbaseSettings = ReadTermbaseSettings(mtProjectTb.SettingsXML);

                if (Uri.TryCreate(termbaseSettings?.Path, UriKind.Absolute, out var uri))
                {
                    return new Uri($"multitrans://{uri?.Host}");
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same name match as GetTermbaseUri, so both methods pick the same project
        /// termbase.
        /// </summary>
        private bool IsMultiTransTermbaseEnabled(IProject project)
        {
            var mtProjectTb = project.GetTermbaseConfiguration().Termbases.FirstOrDefault(a => !string.IsNullOrEmpty(a.Name) && a.Name.IndexOf("MultiTrans", StringComparison.InvariantCultureIgnoreCase) >= 0);
            return mtProjectTb != null && mtProjectTb.Enabled;
        }
    }
}
