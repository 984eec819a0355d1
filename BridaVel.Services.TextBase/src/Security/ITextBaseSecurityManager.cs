/*
 * Security and language lookup service. It returns a session envelope from a token or from user
 * and password, and an integer access value per token and text base path. It maps between language
 * ISO codes and int codes, and reads or writes metadata, placeables, exclude lists and CDATA
 * stored by tag.
 */
using System.Collections.Generic;

namespace BridaVel.Services.TextBase.Security
{
    public interface ITextBaseSecurityManager
    {
        string getCDataByTag(string tag);

        string getExcludeList(string langIso);

        string getLangIsoByCode(int code);

        string[] getLXLanguages();

        string getMetadata();

        string getPlaceables();

        int getServerIDSeed();

        ITextBaseSecurityEnvelope getSessionSecurity(string token);

        ITextBaseSecurityEnvelope getSessionSecurity(string user, string password);

        int getTextBaseAccess(string token, string textBasePath);

        string getTMMetadata();

        string getUserName(string token);

        IList<int> mapLangIsoCodes(string isoCodes);

        string mapLangIsoCode(int langCode);

        void setCDataByTag(string tag, string value);

        void setMetadata(string value);

        string getExcludeListPath(string languageResourceFolder, string langIso);
    }
}
