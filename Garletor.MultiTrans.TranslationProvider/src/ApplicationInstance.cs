/*
 * Sets up NLog file logging in a folder under the roaming application-data directory, then
 * subscribes to connection notifications from the studio event aggregator. Notifications whose
 * credentials have a user name and whose id is "MultiTransWorkflow" are kept in the static
 * WorkflowCredentials.
 */
using System;
using System.IO;
using System.Reflection;
using NLog;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

using NLog.Config;
using NLog.Targets;

namespace Garletor.MultiTrans.TranslationProvider
{
	[ApplicationInitializer]
	internal class ApplicationInstance : IApplicationInitializer
	{
		public void Execute()
		{
			Initialize();

			// Because of the null-conditional call, no subscription happens if the event is
			// unavailable, and WorkflowCredentials stays null.
			ApplicationHost<GarletorTradosStudioApplication>.Application.GetService<IStudioEventAggregator>()
						   .GetEvent<IConnectionNotificationEvent>()?
						   .Subscribe(OnConnectionNotificationEvent);
		}

		public void Initialize()
		{
			var config = new LoggingConfiguration();
			var thisAssembly = Assembly.GetExecutingAssembly();
			var folderPath =
				Path.Combine(
							 Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
							 "GARLETOR Community",
							 "Multitrans");

			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}

			// Past 10,000,000 bytes the log is archived; the doubled braces in the interpolated
			// string produce a literal {#####} placeholder.
			var fileTarget = new FileTarget("MultitransLogs")
			{
				FileName = Path.Combine(folderPath, "MultitransLogs.txt"),
				ArchiveAboveSize = 10000000,
				ArchiveNumbering = ArchiveNumberingMode.Date,
				ArchiveFileName = $"{folderPath}/{thisAssembly.GetName().Name}.log.{{#####}}.txt"
			};

			config.AddTarget("file", fileTarget);

			// Define rules
			var rule1 = new LoggingRule("*", LogLevel.Debug, fileTarget);
			config.LoggingRules.Add(rule1);

			// Activate the configuration
			LogManager.Configuration = config;

			LogManager.GetCurrentClassLogger().Info("Plugin started");
		}

		private static void OnConnectionNotificationEvent(IConnectionNotificationEvent connectionNotificationEvent)
		{
			// Ignoring empty notifications keeps previously stored credentials from being cleared.
			if (string.IsNullOrEmpty(connectionNotificationEvent.Credentials?.UserName))
			{
				// no valid credentials object in send
				return;
			}

			if (connectionNotificationEvent.Id == "MultiTransWorkflow")
			{
				WorkflowCredentials = connectionNotificationEvent.Credentials;
			}
		}

		/// <summary>
		/// Only the notification handler sets this value.
		/// </summary>
		internal static ICredentials WorkflowCredentials { get; private set; }

		internal static ICredentials TranslationCredentials { get; set; }
	}
}
