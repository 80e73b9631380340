// Stands in for the maker's TransApplet80 library (Results_1N80), which cannot be had.
using System.Collections.Generic;

namespace Attrasoft.TransApplet80.Results_1N80
{
    public class Results_1N
    {
        List<string> id = new List<string>(), name = new List<string>(), path = new List<string>();
        List<string> score = new List<string>(), x = new List<string>(), y = new List<string>();
        List<string> w = new List<string>(), h = new List<string>();

        public void addImageID(string s) { id.Add(s); }
        public void addImageName(string s) { name.Add(s); }
        public void addImagePath(string s) { path.Add(s); }
        public void addScore(string s) { score.Add(s); }
        public void addX(string s) { x.Add(s); }
        public void addY(string s) { y.Add(s); }
        public void addW(string s) { w.Add(s); }
        public void addH(string s) { h.Add(s); }

        public int getNumberOfMatches() { return id.Count; }
        public string getImageName(int i) { return name[i]; }
        public string getImagePath(int i) { return path[i]; }
        public string getScore(int i) { return score[i]; }
        public string getX(int i) { return x[i]; }
        public string getY(int i) { return y[i]; }
        public string getW(int i) { return w[i]; }
        public string getH(int i) { return h[i]; }

        public string toStringNN()
        {
            string s = "";
            for (int i = 0; i < id.Count; i++)
            {
                s += id[i] + "  " + name[i] + "  " + score[i] + "  (" + x[i] + ", " + y[i] + ", " + w[i] + ", " + h[i] + ")\n";
            }
            return s;
        }//---------------
    }
}
