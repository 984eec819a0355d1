/*
 * Resolves a path separated by slashes or backslashes against a TextBaseFolder tree, ignoring case
 * in folder and text base names.
 */
namespace BridaVel.Services.Directory.Contracts
{
    public static class TextBaseFolderExtensions
    {
        public static bool TryGetTextBase(this TextBaseFolder root, string logicalPath, out TextBase textbase)
        {
            var currentFolder = root;
            textbase = null;

            var parts = logicalPath.Split(new [] { '\\', '/' });
            // Every segment but the last names a folder; for example "Legal/EU\Contracts" descends
            // Legal, then EU, then looks for the text base Contracts.
            for (var i = 0; i < parts.Length - 1; i++)
            {
                var part = parts[i];
                currentFolder = currentFolder.Folders.Find(subfolder =>
                    string.Equals(subfolder.Name, part, System.StringComparison.InvariantCultureIgnoreCase));
                // A missing folder ends the search, returning false with textbase null.
                if (currentFolder == null)
                    return false;
            }

            if (currentFolder != null)
            {
                // A path with one segment is looked up directly in root.
                var name = parts[parts.Length - 1];
                textbase = currentFolder.TextBases.Find(childTextbase =>
                    string.Equals(childTextbase.Name, name, System.StringComparison.InvariantCultureIgnoreCase));
            }
            return textbase != null;
        }
    }
}
