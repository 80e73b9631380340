// Stands in for the maker's TransApplet80 library (VideoGUI), which cannot be had.
using System.IO;
using Attrasoft.TransApplet80.Results_1N80;

namespace Attrasoft.TransApplet80.VideoGUI
{
    public class GUI_Key
    {
        Results_1N input;
        string[] paths = new string[0];
        int current;

        public void setInput(Results_1N r) { input = r; }
        public bool getStatus() { return input != null && input.getNumberOfMatches() > 0; }

        public void setLists()
        {
            paths = new string[input.getNumberOfMatches()];
            for (int i = 0; i < paths.Length; i++)
            {
                paths[i] = Path.Combine(input.getImagePath(i), input.getImageName(i));
            }
        }

        public bool Button_First(bool display)
        {
            current = 0;
            return paths.Length > 0;
        }

        public string getCurrentImagePath() { return paths[current]; }
    }
}
