// Stands in for the maker's TransApplet80 library (VideoFinderInput80), which cannot be had.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Attrasoft.TransApplet80.Results_1N80;

namespace Attrasoft.TransApplet80.VideoFinderInput80
{
    public class VideoFinderInput80
    {
        static readonly string[] videoTypes = { ".avi", ".mpg", ".mpeg", ".wmv", ".mp4", ".mov", ".mkv" };

        public VideoFinderInput80(RichTextBox r) { }

        public string[] getSubDirList(string dir)
        {
            if (!Directory.Exists(dir)) return null;
            List<string> list = new List<string>();
            list.Add(Path.GetFullPath(dir));
            list.AddRange(Directory.GetDirectories(Path.GetFullPath(dir), "*", SearchOption.AllDirectories));
            return list.ToArray();
        }

        public Results_1N getList(string dir)
        {
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            Results_1N r = new Results_1N();
            foreach (string file in files)
            {
                if (Array.IndexOf(videoTypes, Path.GetExtension(file).ToLowerInvariant()) < 0) continue;
                r.addImageID(Path.GetFileNameWithoutExtension(file));
                r.addImageName(Path.GetFileName(file));
                r.addImagePath(Path.GetDirectoryName(file));
            }
            return r;
        }
    }
}
