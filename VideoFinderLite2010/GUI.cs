/*
 * Lets the user pick key and source material and shows the first frame of the chosen video in the
 * form's picture boxes. A single key image is loaded directly into pictureBox1. Key and source
 * folders go through the form's list helpers in order: getList, setInput, getStatus, setLists,
 * then Button_First. After that, displayKeyImage or displaySourceImage rebuilds a VideoInput80
 * object, opens the current file and fetches the frame at the start second. The folder and display
 * methods catch exceptions, write them to the form and return false. bMapKey is shared by all
 * three display methods.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Attrasoft.TransApplet80.Helper80;

using Attrasoft.TransApplet80.HarrSegment;
using Attrasoft.TransApplet80.PictureBoxHelper;
using Attrasoft.TransApplet80.VideoFinderInput80;

namespace VideoFinderLite2010
{
    class GUI
    {
        /// <summary>
        /// Owning form; its dialogs, text boxes, picture boxes and list or video helpers are read
        /// and replaced here.
        /// </summary>
        protected MainForm f;
        /// <summary>
        /// Filled by searchSource2 from getSubDirList; a null or empty array stops source loading.
        /// No other code here reads it.
        /// </summary>
        internal string[] imageAbsolutePath;

        /// <summary>
        /// Built once in the constructor around the form's rich text box; this class uses it only
        /// to list the source folder.
        /// </summary>
        Attrasoft.TransApplet80.VideoFinderInput80.VideoFinderInput80 videoFinderInput80;
        /// <summary>
        /// Receives the most recent frame from any display method, so it refers to whichever
        /// picture box was refreshed last.
        /// </summary>
        Bitmap bMapKey;
        Bitmap aJpg;
        /// <summary>
        /// After Button_Key this points at the copy shown in pictureBox1; bTrain1 is only ever
        /// cleared here.
        /// </summary>
        internal Bitmap bTrain;
        internal Bitmap bTrain1;

        public GUI(MainForm f1)
        {
            this.f = f1;
            videoFinderInput80= new Attrasoft.TransApplet80.VideoFinderInput80.VideoFinderInput80(f.richTextBox1);
        }
  

        #region Handle GUI

        public bool Button_Key()
        {
            f.setStatus("Select Key", "");
            // If the dialog is cancelled, this returns false and leaves the current key and
            // textBox1 unchanged.
            if (f.openFileDialog1.ShowDialog() != DialogResult.OK) return false;
            return Button_Key(f.openFileDialog1.FileName);
        }

        public bool Button_Key(string fileName)
        {
            try
            {
                // Cleared before loading, so a failed load leaves these references null and does
                // not keep the previous key.
                bTrain = null;
                bTrain1 = null;
                aJpg = null;
                // The displayed image is a separate copy made with new Bitmap(aJpg), so it stays
                // usable after aJpg is disposed at the end of the using block.
                using (aJpg = new Bitmap(fileName))
                {
                    f.pictureBox1.Image = new Bitmap(aJpg);
                    bTrain = (Bitmap)f.pictureBox1.Image;
                }
                // The path is shown and logged only after the image loads.
                this.f.textBox1.Text = fileName;
                this.f.appendText("Display Key Segment:\n " + fileName + "\n");
            }
            catch
            {
                // Any load failure, such as a missing or non-image file, ends up here.
                f.appendText("Invalid key image !\n");
                return false;
            }

            return true;
        }

        // Test Source 
        internal bool Button_Source()
        {
            try
            {
                // If the dialog is cancelled, this returns false before textBox2 changes;
                // otherwise the list is loaded first and its current entry is displayed.
                if (f.folderBrowserDialog2.ShowDialog() != DialogResult.OK) return false;
                string cDir = f.folderBrowserDialog2.SelectedPath;
                f.textBox2.Text = cDir;
                if (!searchSource2(cDir)) return false;
                return displaySourceImage();
            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }

        }
        internal bool Button_Source(string cDir)
        {
            try
            {
                // textBox2 is set before loading, so it shows the folder even if loading then
                // fails.
                f.textBox2.Text = cDir;
                if (!searchSource2(cDir)) return false;
                return displaySourceImage();
            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }

        }


        /// <summary>
        /// The folder is read twice: getSubDirList only checks that something was found, while
        /// inputModuleSource.getList supplies the entries that guiSource actually holds.
        /// </summary>
        private bool searchSource2(string cDir)
        {
            try
            {
                imageAbsolutePath = videoFinderInput80.getSubDirList(cDir);
                if (imageAbsolutePath == null)
                {
                    f.appendText("Data Source fails!\n");
                    return false;
                }
                // An empty array gets the same message and result as null.
                if (imageAbsolutePath.Length == 0)
                {
                    f.appendText("Data Source fails!\n");
                    return false;
                }
                f.guiSource.setInput(f.inputModuleSource.getList(cDir));
                if (!f.guiSource.getStatus())
                {
                    f.appendText("Data Source fails!\n");
                    return false;
                }
                // setLists runs only after getStatus reports the input as accepted.
                f.guiSource.setLists();
            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }

            // This result decides whether Button_Source goes on to call displaySourceImage.
            return f.guiSource.Button_First(false);
        }

        // Key library 

        public bool Button_Keys()
        {
            try
            {
                // Follows the same steps as Button_Source, but for guiKey and pictureBox1, and
                // skips the getSubDirList check.
                if (f.folderBrowserDialog1.ShowDialog() != DialogResult.OK) return false;
                string cDir = f.folderBrowserDialog1.SelectedPath;
                f.textBox1.Text = cDir;
                if (!librarySource2(cDir)) return false;
                return displayKeyImage();

            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }
        }

        public bool Button_Keys(string cDir)
        {
            try
            {
                // As in the source variant, textBox1 is updated before loading, whatever the
                // outcome.
                f.textBox1.Text = cDir;
                if (!librarySource2(cDir)) return false;
                return displayKeyImage();

            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }
        }

        private bool librarySource2(string cDir)
        {
            try
            {
                // The steps are the same as in searchSource2, but on the key-side helpers.
                f.guiKey.setInput(f.inputModuleKey.getList(cDir));
                if (!f.guiKey.getStatus())
                {
                    f.appendText("Data Source fails!\n");
                    return false;
                }
                f.guiKey.setLists();
            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }

            return f.guiKey.Button_First(false);
        }

        /// <summary>
        /// Keeps the start, end and step values and the output folder, discards the old key video
        /// object, then builds a new one with those settings restored. Each key file is therefore
        /// opened on a new object.
        /// </summary>
        private void freshVideoKey()
        {

            float s = f.guiVideoKey.getSeconds_Start();
            float e = f.guiVideoKey.getSeconds_End();
            float step = f.guiVideoKey.getSeconds_Step();
            string dir = f.guiVideoKey.getVideoToImagesDir();

            f.guiVideoKey = null;
            // The collection runs after the old reference is cleared, so that object can be
            // reclaimed before its replacement is built.
            System.GC.Collect();

            f.guiVideoKey = new Attrasoft.TransApplet80.VideoInput80.VideoInput80();
            f.guiVideoKey.setSeconds_Start(s);
            f.guiVideoKey.setSeconds_End(e);
            f.guiVideoKey.setSeconds_Step(step);
            f.guiVideoKey.setVideoToImagesDir(dir);
        }

        public bool displayKeyImage()
        {
            try
            {
                // The path must be read before freshVideoKey, because afterwards the video object
                // is new while guiKey still holds the position.
                string imageFile = f.guiKey.getCurrentImagePath();

                freshVideoKey();
                f.guiVideoKey.setVideoFile(imageFile);
                // If the file cannot be opened as video, this returns before any frame is
                // requested and pictureBox1 is left as it was.
                if (!f.guiVideoKey.getVideoFileStatus())
                {
                    f.setText("Invalid Video File, " + imageFile + "!\n");
                    return false;
                }

                float s = f.guiVideoKey.getSeconds_Start();

                bMapKey = null;
                bMapKey = f.guiVideoKey.getBitmap_Noleak(s);
                // A null frame returns false without writing a message, unlike displayResultImage.
                if (bMapKey == null)
                {
                    return false;
                }
                f.pictureBox1.Image = bMapKey;
            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does for the source video object what freshVideoKey does for the key one.
        /// </summary>
        private void freshVideoSource()
        {
            float s = f.guiVideoSource.getSeconds_Start();
            float e = f.guiVideoSource.getSeconds_End();
            float step = f.guiVideoSource.getSeconds_Step();
            string dir = f.guiVideoSource.getVideoToImagesDir();

            f.guiVideoSource = null;
            System.GC.Collect();

            f.guiVideoSource = new Attrasoft.TransApplet80.VideoInput80.VideoInput80();
            f.guiVideoSource.setSeconds_Start(s);
            f.guiVideoSource.setSeconds_End(e);
            f.guiVideoSource.setSeconds_Step(step);
            f.guiVideoSource.setVideoToImagesDir(dir);
        }

        public bool displaySourceImage()
        {
            try
            {
                string imageFile = f.guiSource.getCurrentImagePath();

                freshVideoSource();
                // The source path comes from guiSource, which searchSource2 or another caller must
                // have filled first.
                f.guiVideoSource.setVideoFile(imageFile);
                if (!f.guiVideoSource.getVideoFileStatus())
                {
                    f.setText("Invalid Video File, " + imageFile + "!\n");
                    return false;
                }

                float s = f.guiVideoSource.getSeconds_Start();

                bMapKey = null;
                bMapKey = f.guiVideoSource.getBitmap_Noleak(s);
                if (bMapKey == null)
                {
                    return false;
                }
                // pictureBox2 is set only when a frame was returned.
                f.pictureBox2.Image = bMapKey;
            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The start, end and step values are copied from guiVideoSource, not from the old results
        /// object; only the output folder comes from guiVideoResults. Result frames therefore
        /// follow the source timing settings.
        /// </summary>
        private void freshVideoResults()
        {
            float s = f.guiVideoSource.getSeconds_Start();
            float e = f.guiVideoSource.getSeconds_End();
            float step = f.guiVideoSource.getSeconds_Step();
            string dir = f.guiVideoResults.getVideoToImagesDir();

            f.guiVideoResults = null;
            System.GC.Collect();

            f.guiVideoResults = new Attrasoft.TransApplet80.VideoInput80.VideoInput80();
            f.guiVideoResults.setSeconds_Start(s);
            f.guiVideoResults.setSeconds_End(e);
            f.guiVideoResults.setSeconds_Step(step);
            f.guiVideoResults.setVideoToImagesDir(dir);
        }

        public bool displayResultImage()
        {
            try
            {
                // Works like the key and source display methods, but reads guiResults and writes
                // to pictureBox3.
                string imageFile = f.guiResults.getCurrentImagePath();

                freshVideoResults();
                f.guiVideoResults.setVideoFile(imageFile);
                if (!f.guiVideoResults.getVideoFileStatus())
                {
                    f.setText("Invalid Video File, " + imageFile + "!\n");
                    return false;
                }
                float s = f.guiVideoResults.getSeconds_Start();

                bMapKey = null;
                bMapKey = f.guiVideoResults.getBitmap_Noleak(s);
                if (bMapKey == null)
                {
                    // This is the only display method that reports a null frame to the user.
                    f.appendText("Get result video picture fails!\n");
                    return false;
                }
                f.pictureBox3.Image = bMapKey;
            }
            catch (Exception e)
            {
                f.appendText(e + "\n");
                return false;
            }

            return true;
        }

        #endregion
    }
}
