/*
 * The main window links its four buttons to a GUI helper and runs a search of videos for a key
 * image. The constructor builds the designer controls, then creates a temp folder under the
 * program's base directory, then makes the two input modules and the helper objects, and these
 * modules write to richTextBox1. Search takes the key from pictureBox1 and gives the shared script
 * a new, empty result set. It then runs myVideoMatchingObject.match1N, prints the results, loads
 * them into guiResults and shows the first one. Each step that fails returns false and skips the
 * steps after it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Attrasoft.TransApplet80.VideoInput80;
using Attrasoft.TransApplet80.VideoFinderInput80;
using Attrasoft.TransApplet80.VideoGUI;
using Attrasoft.TransApplet80.Results_1N80;

namespace VideoFinderLite2010
{
    partial class MainForm : Form
    {
        internal string softwareDir = AppDomain.CurrentDomain.BaseDirectory;
        internal MainMenuToAPI mainMenuToAPI_Object = new MainMenuToAPI();

        internal VideoInput80 guiVideoKey = new VideoInput80();
        internal VideoInput80 guiVideoSource = new VideoInput80();
        internal VideoInput80 guiVideoResults = new VideoInput80();
        internal GUI_Key guiKey = new GUI_Key();
        internal GUI_Key guiSource = new GUI_Key();
        internal GUI_Key guiResults = new GUI_Key();
        internal VideoFinderInput80 inputModuleKey;
        internal VideoFinderInput80 inputModuleSource;

        internal GUI gui;
        internal MyVideoMatchingObject myVideoMatchingObject;

        public MainForm()
        {
            // This call has to come first, because richTextBox1 stays null until it runs and the
            // input modules below are given that box.
            InitializeComponent();
            Directory.CreateDirectory(Path.Combine(softwareDir, "temp"));
            inputModuleKey = new VideoFinderInput80(richTextBox1);
            inputModuleSource = new VideoFinderInput80(richTextBox1);
            gui = new GUI(this);
            myVideoMatchingObject = new MyVideoMatchingObject(this);
        }

        internal void setStatus(string s1, string s2)
        {
            toolStripStatusLabel1.Text = s1;
            toolStripStatusLabel2.Text = s2;
        }

        internal void appendText(string s) { richTextBox1.AppendText(s); }
        internal void setText(string s) { richTextBox1.Text = s; }

        internal bool Search()
        {
            // The key is read from the picture box when the search starts, so whatever image is
            // shown there is what gets matched. The cast gives null if no image is shown.
            mainMenuToAPI_Object.bKey = (Bitmap)pictureBox1.Image;
            // A new Results_1N replaces the result object from the last search before matching
            // begins.
            mainMenuToAPI_Object.script.results_1N = new Results_1N();
            if (!myVideoMatchingObject.match1N()) return false;
            appendText(mainMenuToAPI_Object.script.results_1N.toStringNN());

            guiResults.setInput(mainMenuToAPI_Object.script.results_1N);
            guiResults.setLists();
            // If guiResults cannot move to a first entry, Search stops here and no result image is
            // displayed.
            if (!guiResults.Button_First(false)) return false;
            return gui.displayResultImage();
        }

        private void buttonKey_Click(object sender, EventArgs e) { gui.Button_Key(); }
        private void buttonKeys_Click(object sender, EventArgs e) { gui.Button_Keys(); }
        private void buttonSource_Click(object sender, EventArgs e) { gui.Button_Source(); }
        private void buttonSearch_Click(object sender, EventArgs e) { Search(); }
    }
}
