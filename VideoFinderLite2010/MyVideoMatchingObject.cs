/*
 * Steps through the selected video from its start time to its end time at a fixed interval,
 * grabbing one frame at each time and matching it 1:1 against the key image through a HarrSegment.
 * Each frame whose top score reaches the neural filter threshold is saved as a JPEG in the temp
 * folder under softwareDir, and its ID, name, directory, score and box are appended to the
 * script's results_1N. match1N drives the loop. neuralNet_Matching_11 leaves its result in the
 * field r80, which addResults then reads, so addResults is only meaningful right after a
 * successful match call. Progress and errors are written to the main form's text areas.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Attrasoft.TransApplet80.NeuralFilter80;
using Attrasoft.TransApplet80.Results_1N80;
using Attrasoft.TransApplet80.PictureBoxHelper;
using Attrasoft.TransApplet80.HarrSegment;

namespace VideoFinderLite2010
{
    class MyVideoMatchingObject
    {
        MainForm f;

        internal int N_myKeyList;

        //-------------------------------
        internal HarrSegment smallSegment;
        /// <summary>
        /// Latest 1:1 match result, shared between neuralNet_Matching_11, which sets it, and
        /// addResults, which reads entry 0.
        /// </summary>
        Results_1N r80;
        PictureBoxHelper ph80 = new PictureBoxHelper();
        /// <summary>
        /// Never assigned here, so it stays false and the numbered step trace messages stay off.
        /// </summary>
        bool canPrint;
        //-------------------------------

        //-------------------

        Bitmap bTempInitial = null;
        Bitmap bTemp = null;
        Bitmap bKeyTmp = null;



        /// <summary>
        /// The form's mainMenuToAPI_Object and its script must already exist, because their
        /// signature and neural filters are handed to the segment here.
        /// </summary>
        public MyVideoMatchingObject(MainForm f1)
        {
            f = f1;
            
            //-------------------
            smallSegment = new HarrSegment(f1.richTextBox1);
            smallSegment.setImageSignatureFilter(f.mainMenuToAPI_Object.script.signatureFilter);
            smallSegment.setNeuralFilter(f.mainMenuToAPI_Object.script.neuralFilter);
            //--------------------
        }//--------------------------

        internal bool match1N()
        {
            bool a;
            float k;
            try
            {
                if (canPrint)
                {
                    f.appendText("MainMenuToAPI: step 3_1, checking\n");
                }
                // No video file selected means there is nothing to scan, so the search ends with
                // false before any frame is read.
                if (f.guiVideoSource.getVideoFileStatus() == false)
                {
                    f.appendText("Please Select A Search Folder!\n");
                    return false;
                }

                if (canPrint)
                {
                    f.appendText("MainMenuToAPI: step 3_2, initialization\n");
                }



                float starttime = f.guiVideoSource.getSeconds_Start();
                float steptime = f.guiVideoSource.getSeconds_Step();
                float endtime = f.guiVideoSource.getSeconds_End();
                k = starttime;

                if (canPrint)
                {
                    f.appendText("MainMenuToAPI: step 3_3, main loop\n");
                }
                int pointer = 0;

                // The end time is excluded: start 0, step 2.5 and end 10 visit 0, 2.5, 5 and 7.5.
                while (k < endtime)
                {
                    if (canPrint)
                    {
                        f.appendText("MainMenuToAPI: step 3_31, main loop init\n");
                    }

                    f.setText("");
                    bTempInitial = null;
                    bTemp = null;
                    // Dropping the frame references and forcing a collection frees the previous
                    // frame's bitmaps before the next grab.
                    System.GC.Collect();

                    pointer++;
                    f.setStatus("", k + "");
                    f.appendText("Time " + k + " of " + endtime + " seconds, in " + f.guiVideoSource.getVideoFile() + "\n");
                    if (canPrint)
                    {
                        f.appendText("MainMenuToAPI: step 3_32, get image\n");
                    }

                    // A frame that cannot be grabbed stops the whole search with false. Results
                    // already added and JPEGs already saved from earlier times are kept.
                    bTempInitial = f.guiVideoSource.getBitmap(k);
                    if (bTempInitial == null)
                    {
                        f.appendText("match1N(): Frame grabing fails!\n");
                        return false;
                    }
                    
                    bTemp = bTempInitial;
                    ph80.setPictureBox(bTempInitial, f.pictureBox2);
                    if (canPrint)
                    {
                        f.appendText("MainMenuToAPIObject: step 3_33, 1:1 matching\n");
                    }
                    a = neuralNet_Matching_11(bTemp);

                    if (a == false)
                    {
                        f.appendText("No Match!\n");
                    }
                    else
                    {
                        if (canPrint)
                        {
                            f.appendText("MainMenuToAPI: step 3_34, 1:1 matching results\n");
                        }


                        string VideoName = f.guiVideoSource.getVideoFile();
                        string dir = f.mainMenuToAPI_Object.h70.getDirectory(VideoName);
                        string name = f.mainMenuToAPI_Object.h70.getFileName(VideoName);
                        string ID = f.mainMenuToAPI_Object.h70.getIDFromFileName(name);
                        // The result name joins the video's ID with the padded time stamp: ID "A"
                        // at 12.5 seconds gives "A_000012_50".
                        string newName = ID + "_" + getIDNumber(k);

                        if (canPrint)
                        {
                            f.appendText(dir + "\n" + newName + "\n" + name + "\n");
                        }

                        // A later frame with the same name overwrites this file.
                        string url0 = Path.Combine(f.softwareDir, "temp", newName + ".jpg");

                        // This check always passes, because bTemp was set from bTempInitial after
                        // the null check.
                        if (bTemp != null)
                        {
                            // save this frame to the temp folder
                            bTemp.Save(url0, ImageFormat.Jpeg);

                            // save the data to results
                            if (!addResults(newName, name, dir))
                            {
                                f.appendText("Adding Signature Fails!\n");
                                return false;
                            }
                        }//--------------------
                    }//----------
                    bTempInitial = null;
                    bTemp = null;
                    System.GC.Collect();
                    k += steptime;
                }//---------

            }
            catch (Exception e)
            {
                // Any exception in the loop, including a failed save, is printed and ends the
                // search with false.
                f.appendText(e + "\n");
                return false;
            }//---------------
            return true;
        }//---------------------

        /// <summary>
        /// Builds a time label for a frame. The whole seconds are zero-padded to six digits, and a
        /// nonzero fraction is truncated to hundredths and appended after an underscore. For
        /// example, 7.25 becomes "000007_25" and 3.0 becomes "000003". Values of 100000 or more are
        /// not padded.
        /// </summary>
        private string getIDNumber(float f)
        {
            string result = "";
            int i = (int)f;
            if (i < 10)
            {
                result = "00000" + i;
            }
            else if (i < 100)
            {
                result = "0000" + i;
            }
            else if (i < 1000)
            {
                result = "000" + i;
            }
            else if (i < 10000)
            {
                result = "00" + i;
            }
            else if (i < 100000)
            {
                result = "0" + i;
            }
            else
            {
                result = "" + i;
            }


            // Casting to int truncated the value, so s holds only the fractional part.
            float s = f - i;
            if (s > 0)
            {
                int s1 = (int)(s * 100);
                result += "_" + s1;
            }

            return result;
        }//-------------------

        /// <summary>
        /// Matches the shared key image against one frame and draws the match into pictureBox4. It
        /// returns false when the frame is null, when match11 returns null or finds no matches,
        /// when match11 throws, or when the best score is below the neural filter threshold.
        /// Otherwise r80 holds the result.
        /// </summary>
        public bool neuralNet_Matching_11(Bitmap right)
        {
            if (right == null)
            {
                f.setText("Search Image Source Fail!\nPlease specify search source!\n");
                return false;
            }
            try
            {
                r80 = null;
                bKeyTmp = null;

                // Cloning gives match11 its own copy of the shared key bitmap instead of the
                // object stored on mainMenuToAPI_Object.
                bKeyTmp = (Bitmap)f.mainMenuToAPI_Object.bKey.Clone();
                // The fixed "ID", "Path" and "Name" strings are labels only. The real identity of
                // the frame is attached later by addResults.
                r80 = smallSegment.match11(bKeyTmp, right, "ID", "Path", "Name", f.pictureBox4);

                if (r80 == null)
                {
                    f.appendText("NeuralFilter 1:1 Matching fails!\n");
                    return false;
                }
                if (r80.getNumberOfMatches() == 0)
                {
                    f.appendText("NeuralFilter 1:1 Matching fails!\n");
                    return false;
                }
            }
            catch (Exception e)
            {
                f.appendText("NeuralFilter 1:N Matching fails:\n" + e + "\n");
                return false;
            }//-----------------------


            f.setText(r80.toStringNN() + "\n");
            // The score comes back as a string and is parsed. Entry 0 is the match that is
            // compared and later recorded.
            long score = Int64.Parse(r80.getScore(0));
            long threshold = f.mainMenuToAPI_Object.script.neuralFilter.getThreshold();
            // With threshold 70, a score of 65 prints the two numbers and rejects the frame.
            if (score < threshold)
            {
                f.setText(" Score < threshold " + score + " " + threshold + "\nNo match!\n");
                return false;
            }//---
            return true;
        }//-----------------

        /// <summary>
        /// Appends the current r80 top match to the script's results. match1N passes the
        /// time-stamped name as ID, the video file name as Name and its directory as Path. A score
        /// below the threshold adds nothing but still returns true, so the caller does not report
        /// failure.
        /// </summary>
        public bool addResults(string ID, string Name, string Path)
        {
            long score = Int64.Parse(r80.getScore(0));
            long threshold = f.mainMenuToAPI_Object.script.neuralFilter.getThreshold();
            if (score < threshold)
            {
                return true;
            }
            // One entry is added to each of the eight parallel lists, which keeps all of them
            // aligned by index for each recorded match.
            f.mainMenuToAPI_Object.script.results_1N.addImageID(ID);
            f.mainMenuToAPI_Object.script.results_1N.addImageName(Name);
            f.mainMenuToAPI_Object.script.results_1N.addImagePath(Path);
            f.mainMenuToAPI_Object.script.results_1N.addScore(r80.getScore(0));
            f.mainMenuToAPI_Object.script.results_1N.addX(r80.getX(0));
            f.mainMenuToAPI_Object.script.results_1N.addY(r80.getY(0));
            f.mainMenuToAPI_Object.script.results_1N.addW(r80.getW(0));
            f.mainMenuToAPI_Object.script.results_1N.addH(r80.getH(0));
            return true;
        }//---------------
    }//---------------
}
