/*
 * Proxy for the text base service at TextBase/TextBaseService/Service.svc. ClientSession uses it
 * to fetch the TM tree as XML and the languages of a single TM, opening a new instance for each
 * call.
 */
namespace MultiTrans.SearchAPI.WCF {
    using System.Collections.Generic;
    using BridaVel.Services.TextBase.DataBroker.Contracts;
    using BridaVel.Services.TextBase.Manager.Contracts;
    using BridaVel.Utilities.CSharp;
    using BridaVel.Utilities.CSharp.Common.WCF;

    class TMServiceClient : ServiceProxy<ITextBaseService> {
        public TMServiceClient(ConnectionType connType, string serverAddress, string servicePath) : base(connType, serverAddress, servicePath) {
        }

        public string getTMTree(string userName, string sessionToken, string windowsUserId) {
            // The user name and session token select the tree, and the XML is returned raw for
            // TMTreeParser.
            return WcfCall(channel => channel.getTextBaseTreeXml(userName, sessionToken, windowsUserId), 2);
        }

        public IList<Language> GetTMLanguages(int tmId) {
            return WcfCall(channel => channel.getTextBaseLanguages(tmId), 2);
        }

        protected override string getServiceAddress() {
            return "TextBase/TextBaseService/Service.svc";
        }
    }
}
