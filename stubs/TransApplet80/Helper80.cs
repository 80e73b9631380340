// Stands in for the maker's TransApplet80 library (Helper80), which cannot be had.
using System.IO;

namespace Attrasoft.TransApplet80.Helper80
{
    public class Helper80
    {
        public string getDirectory(string file) { return Path.GetDirectoryName(file); }
        public string getFileName(string file) { return Path.GetFileName(file); }
        public string getIDFromFileName(string name) { return Path.GetFileNameWithoutExtension(name); }
    }
}
