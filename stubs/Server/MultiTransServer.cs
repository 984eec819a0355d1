// Stand-in for the MultiTrans server: starts and stops its four WCF services on https://localhost
// (port 443) and its workflow REST API on http://localhost:<port>, all working from one data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using BridaVel.Services.Directory.Contracts;
using BridaVel.Services.MultiTrans.Contracts;
using BridaVel.Services.TextBase.Manager.Contracts;
using BridaVel.Services.TextBase.Search.Contracts;
using BridaVel.Utilities.CSharp;

namespace MultiTrans.Server
{
    public class MultiTransServer
    {
        public const int DefaultRestPort = 8085;

        /// <summary>
        /// The service root the client adds to the server address for HTTPS.
        /// </summary>
        public const string ServiceRoot = "https://localhost/BridaVelServices/";

        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();
        private readonly WorkflowRestService _rest;

        /// <summary>
        /// dataPath null means data.json beside the program.
        /// </summary>
        public MultiTransServer(string dataPath = null, int restPort = DefaultRestPort)
        {
            Data = ServerData.Load(dataPath ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            _rest = new WorkflowRestService(Data, restPort);
        }

        public ServerData Data { get; }

        public string RestAddress => _rest.Address;

        public void Start()
        {
            try
            {
                // Mono's ServiceHost needs absolute endpoint addresses with a custom binding.
                AddHost(new DirectorySessionService(Data), typeof(IDirectorySessionService), "DirectorySession/Service.svc");
                AddHost(new MultiTransSearchService(Data), typeof(IMultiTransSearchService), "MultiTrans/SearchService/Service.svc");
                AddHost(new TextBaseService(Data), typeof(ITextBaseService), "TextBase/TextBaseService/Service.svc");
                AddHost(new TextBaseSearchService(Data), typeof(ITextBaseSearchService), "TextBase/SearchService/Service.svc");
                _rest.Start();
            }
            catch
            {
                Stop();
                throw;
            }
        }

        public void Stop()
        {
            foreach (var host in _hosts)
            {
                try
                {
                    host.Close();
                }
                catch (Exception)
                {
                    host.Abort();
                }
            }
            _hosts.Clear();
            _rest.Stop();
        }

        private void AddHost(object service, Type contract, string path)
        {
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, WcfUtils.createBinding(ConnectionType.HTTPS), new Uri(ServiceRoot + path));
            _hosts.Add(host);
            host.Open();
        }
    }
}
