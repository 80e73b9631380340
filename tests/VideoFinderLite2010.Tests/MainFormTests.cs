/*
 * These tests drive MainForm through its GUI helper, the same way its buttons do, on media made
 * with ffmpeg. The static constructor builds a fresh folder under the system temp path once for
 * the class. It holds a 4-second video that is black for 2 s and then shows a test pattern, an
 * identical copy of that video in a second folder, an empty folder, a key cropped from the pattern
 * half, a plain grey image, and a text file with a .png name. Each test makes its own MainForm and
 * checks the controls, the log box and the results.
 */
using System.Diagnostics;
using System.IO;
using Attrasoft.TransApplet80.Results_1N80;
using Xunit;

namespace VideoFinderLite2010.Tests
{
    // Drives the main window as its buttons do, on videos and images made with ffmpeg.
    public class MainFormTests
    {
        static readonly string dir = Path.Combine(Path.GetTempPath(), "VideoFinderLite2010.Tests");
        static readonly string hits = Path.Combine(dir, "hits"), misses = Path.Combine(dir, "misses"), empty = Path.Combine(dir, "empty");

        static MainFormTests()
        {
            // Deleting the folder from a previous run first keeps old files from changing what the
            // tests find.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(hits);
            Directory.CreateDirectory(misses);
            Directory.CreateDirectory(empty);
            // 2 s of black, then 2 s of testsrc
            ffmpeg("-f lavfi -i color=c=black:s=320x240:d=2:r=10 -f lavfi -i testsrc=s=320x240:d=2:r=10 -filter_complex [0][1]concat=n=2:v=1 -pix_fmt yuv420p " + Path.Combine(hits, "hit.mp4"));
            // The misses folder holds the same video as hits, so the key image is what turns that
            // search into a miss.
            File.Copy(Path.Combine(hits, "hit.mp4"), Path.Combine(misses, "miss.mp4"));
            // Seeking to 2.5 s lands in the test-pattern half. The crop cuts a 120x90 patch with
            // its top-left corner at (15, 30), which is why later tests expect a key 120 pixels
            // wide and a match at X 15, Y 30.
            ffmpeg("-ss 2.5 -i " + Path.Combine(hits, "hit.mp4") + " -frames:v 1 -vf crop=120:90:15:30 " + Path.Combine(dir, "key.png"));
            ffmpeg("-f lavfi -i color=c=gray:s=320x240 -frames:v 1 " + Path.Combine(dir, "grey.png"));
            File.WriteAllText(Path.Combine(dir, "notimage.png"), "no image");
        }

        static void ffmpeg(string arguments)
        {
            // -y overwrites existing outputs and -v error limits ffmpeg to error messages. A
            // non-zero exit code fails the setup.
            using (Process p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y " + arguments) { UseShellExecute = false }))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void KeyImageIsShownAndANonImageRefused()
        {
            MainForm f = new MainForm();
            string key = Path.Combine(dir, "key.png");
            Assert.True(f.gui.Button_Key(key));
            // 120 is the crop width used when key.png was made.
            Assert.Equal(120, f.pictureBox1.Image.Width);
            Assert.Equal(key, f.textBox1.Text);

            Assert.False(f.gui.Button_Key(Path.Combine(dir, "notimage.png")));
            Assert.Contains("Invalid key image !", f.richTextBox1.Text);
        }

        [Fact]
        public void KeyVideosShowTheFirstFrameAndAFolderWithoutVideoFails()
        {
            MainForm f = new MainForm();
            Assert.True(f.gui.Button_Keys(hits));
            // 320 is the frame width of hit.mp4, so a video frame is shown here and not the key.
            Assert.Equal(320, f.pictureBox1.Image.Width);

            Assert.False(f.gui.Button_Keys(empty));
            Assert.Contains("Data Source fails!", f.richTextBox1.Text);
        }

        [Fact]
        public void SearchFolderShowsTheFirstFrameAndMissingOrEmptyFoldersFail()
        {
            MainForm f = new MainForm();
            Assert.True(f.gui.Button_Source(hits));
            Assert.Equal(320, f.pictureBox2.Image.Width);
            Assert.Equal(hits, f.textBox2.Text);

            Assert.False(f.gui.Button_Source(empty));
            Assert.False(f.gui.Button_Source(Path.Combine(dir, "none")));
            // Equal is used rather than Contains, so the box must hold exactly two failure lines.
            // That means choosing hits wrote nothing to it, and an empty folder and a missing one
            // fail the same way.
            Assert.Equal("Data Source fails!\nData Source fails!\n", f.richTextBox1.Text);
        }

        [Fact]
        public void SearchSavesAndListsTheMatchingFramesOnlyThenShowsTheResultVideo()
        {
            MainForm f = new MainForm();
            f.gui.Button_Key(Path.Combine(dir, "key.png"));
            f.gui.Button_Source(hits);
            Assert.True(f.Search());

            Results_1N r = f.mainMenuToAPI_Object.script.results_1N;
            // Exactly two matches are expected, and the first must sit at the crop offset (15, 30)
            // used to make the key.
            Assert.Equal(2, r.getNumberOfMatches());
            Assert.Equal("15", r.getX(0));
            Assert.Equal("30", r.getY(0));
            foreach (string id in new[] { "hit_000002", "hit_000003" })
            {
                Assert.Contains(id + "  hit.mp4", f.richTextBox1.Text);
                // Each matching frame must be saved in the temp folder that the form's constructor
                // creates, as a .jpg named after its id.
                Assert.True(File.Exists(Path.Combine(f.softwareDir, "temp", id + ".jpg")));
            }
            // A width of 320 shows that pictureBox3 holds a full frame of the result video.
            Assert.Equal(320, f.pictureBox3.Image.Width);
        }

        [Fact]
        public void SearchWithAKeyThatMatchesNoFrameGivesNoResult()
        {
            MainForm f = new MainForm();
            f.gui.Button_Key(Path.Combine(dir, "grey.png"));
            f.gui.Button_Source(misses);
            // The return value is not checked here. Only the result count, the saved files and the
            // result picture box are.
            f.Search();
            Assert.Equal(0, f.mainMenuToAPI_Object.script.results_1N.getNumberOfMatches());
            // With no match, no frame from miss.mp4 may be saved and no result image may be shown.
            Assert.Empty(Directory.GetFiles(Path.Combine(f.softwareDir, "temp"), "miss_*"));
            Assert.Null(f.pictureBox3.Image);
        }

        [Fact]
        public void SearchBeforeASearchFolderIsChosenAsksForOne()
        {
            MainForm f = new MainForm();
            f.gui.Button_Key(Path.Combine(dir, "key.png"));
            // With a key chosen but no search folder, Search must return false and ask for a
            // folder.
            Assert.False(f.Search());
            Assert.Contains("Please Select A Search Folder!", f.richTextBox1.Text);
        }
    }
}
