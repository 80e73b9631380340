// Stands in for the maker's TransApplet80 library (VideoInput80), which cannot be had:
// lengths come from ffprobe and frames from ffmpeg.
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace Attrasoft.TransApplet80.VideoInput80
{
    public class VideoInput80
    {
        float start = 0, end = 0, step = 1, length = 0;
        string videoToImagesDir, videoFile;

        public void setSeconds_Start(float s) { start = s; }
        public void setSeconds_End(float s) { end = s; }
        public void setSeconds_Step(float s) { step = s; }
        public float getSeconds_Start() { return start; }
        public float getSeconds_End() { return end == 0 ? length : end; }
        public float getSeconds_Step() { return step; }
        public void setVideoToImagesDir(string dir) { videoToImagesDir = dir; }
        public string getVideoToImagesDir() { return videoToImagesDir; }
        public string getVideoFile() { return videoFile; }
        public bool getVideoFileStatus() { return length > 0; }

        public void setVideoFile(string file)
        {
            videoFile = file;
            string s;
            using (Stream o = run("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + file + "\""))
            {
                s = new StreamReader(o).ReadToEnd().Trim();
            }
            float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out length);
        }

        public Bitmap getBitmap(float s)
        {
            string t = s.ToString(CultureInfo.InvariantCulture);
            using (Stream o = run("ffmpeg", "-v error -ss " + t + " -i \"" + videoFile + "\" -frames:v 1 -f image2pipe -vcodec bmp -"))
            {
                if (o.Length == 0) return null;
                using (Bitmap b = new Bitmap(o)) return new Bitmap(b);
            }
        }

        public Bitmap getBitmap_Noleak(float s) { return getBitmap(s); }

        static Stream run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            MemoryStream m = new MemoryStream();
            using (Process p = Process.Start(info))
            {
                p.StandardOutput.BaseStream.CopyTo(m);
                p.WaitForExit();
            }
            m.Position = 0;
            return m;
        }
    }
}
