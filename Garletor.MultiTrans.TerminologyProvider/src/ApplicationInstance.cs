/*
 * Sets up plugin-wide logging and captures connection credentials when the host starts the plugin.
 * Execute first configures NLog so that every logger writes Debug and above to a size-archived
 * file under the user's roaming application-data folder. It then subscribes to the host's
 * connection notification event. Credentials from that event are kept in the static
 * WorkflowCredentials property. TerminologyCredentials is filled from outside, by the terminology
 * provider's constructor.
 */
using System;
using System.Reflection;
using System.IO;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using NLog;
using NLog.Config;
using NLog.Targets;



namespace Garletor.MultiTrans.TerminologyProvider
{
    [ApplicationInitializer]
    internal class ApplicationInstance: IApplicationInitializer
    {
        /// <summary>
        /// Set only by OnConnectionNotificationEvent, so it stays null until a notification with
        /// the matching id and a non-empty user name arrives.
        /// </summary>
        internal static ICredentials WorkflowCredentials
        {
            get;
            private set;
        }

        /// <summary>
        /// Each new MultiTransTerminologyProvider overwrites this, so it holds the credentials of
        /// the most recently constructed provider.
        /// </summary>
        internal static ICredentials TerminologyCredentials { get; set; }

        public void Execute()
        {
            // Logging is configured before subscribing, so the start-up log line and anything
            // logged from later events reach the file target.
            Initialize();
            var eventAggregator = ApplicationHost<GarletorTradosStudioApplication>.Application.GetService<IStudioEventAggregator>();
            var connectionNotificationEventBroker = eventAggregator.GetEvent<IConnectionNotificationEvent>();
            // If the aggregator returns no event broker, nothing is subscribed and
            // WorkflowCredentials stays null.
            connectionNotificationEventBroker?.Subscribe(OnConnectionNotificationEvent);
        }

        public void Initialize()
        {
            var config = new LoggingConfiguration();
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            
            // Directory.CreateDirectory below also creates any missing parent folder, so one
            // existence check covers the whole path.
            var logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Contoso Plugins", @"Multitrans");

            if (!Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }
            // Once the log grows past 10,000,000 bytes, NLog moves it to an archive file named
            // after this assembly, with a date-based number in place of {#####}.
            var fileTarget = new FileTarget("MultitransLogs")
            {
                FileName = Path.Combine(logFolder, "MultitransLogs.txt"),
                ArchiveAboveSize = 10000000,
                ArchiveNumbering = ArchiveNumberingMode.Date,
                ArchiveFileName = logFolder + "/" +
                                  thisAssembly.GetName().Name +
                                  ".log.{#####}.txt"

            };
            config.AddTarget("file", fileTarget);
            // "*" matches every logger name, and the Debug minimum drops only Trace messages.
            var rule = new LoggingRule("*", LogLevel.Debug, fileTarget);
            config.LoggingRules.Add(rule);
            LogManager.Configuration = config;
            LogManager.GetCurrentClassLogger().Info("Plugin started");
        }

        /// <summary>
        /// The host's main window when it is open, otherwise null.
        /// </summary>
        internal static System.Windows.Forms.Form GetActiveForm()
        {
            foreach (System.Windows.Forms.Form openForm in System.Windows.Forms.Application.OpenForms)
            {
                // Forms are matched by Name, ignoring case, and the first match wins.
                if (string.Compare(openForm.Name, "StudioWindowForm", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return openForm;
                }
            }

            return null;
        }

        private static void OnConnectionNotificationEvent(IConnectionNotificationEvent connectionNotificationEvent)
        {
            // Events without a user name are ignored, so they cannot clear credentials stored
            // earlier.
            if (string.IsNullOrEmpty(connectionNotificationEvent.Credentials?.UserName))
            {
                return;
            }
            
            // The id comparison is exact and case-sensitive, and notifications for any other id
            // are dropped.
            if (connectionNotificationEvent.Id == "MultiTransWorkflow")
            {
                WorkflowCredentials = connectionNotificationEvent.Credentials;
            }            
        }
    }
}
