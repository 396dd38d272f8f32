/*
 * Holds app-wide state (the signed-in account and the app shell) and two helpers: one reads an
 * embedded JSON resource by file name, the other trims a navigation stack down to its top page.
 */
using Raltetor.Src.Model;
using System.Reflection;

namespace Raltetor
{
    public static class Global
    {
        public static Person account;
        public static IAppShell appShell;

        public static string ReadJsonStringFromResources(string filename)
        {
            // Embedded resource names join the default namespace and folder path with dots, so a
            // filename such as data.json resolves to Raltetor.Resources.Jsons.data.json.
            string jsonPath = $"Raltetor.Resources.Jsons.{filename}";
            string jsonContent = null;
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(jsonPath))
                {
                    if (stream != null)
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            jsonContent = reader.ReadToEnd();
                        }
                    }
                }
                // Null comes back both when no resource has that name and when reading throws.
                return jsonContent;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void ClearAllPreviousPagesFromNavigations(INavigation nav)
        {
            // Iterating a snapshot lets RemovePage change the live stack; every page except the
            // current top is removed.
            foreach (var page in nav.NavigationStack.ToList())
            {
                if (page != nav.NavigationStack.Last())
                {
                    if(page != null)
                        nav.RemovePage(page);
                }
            }
        }
    }
}
