// Stands in for the maker's TransApplet80 library (HarrSegment), which cannot be had.
// Its matching is a plain stand-in: the key's best place in the frame by grey difference.
using System;
using System.Drawing;
using System.Windows.Forms;
using Attrasoft.TransApplet80.NeuralFilter80;
using Attrasoft.TransApplet80.Results_1N80;

namespace Attrasoft.TransApplet80.HarrSegment
{
    public class HarrSegment
    {
        ImageSignatureFilter signatureFilter;
        NeuralFilter neuralFilter;

        public HarrSegment(RichTextBox r) { }
        public void setImageSignatureFilter(ImageSignatureFilter s) { signatureFilter = s; }
        public void setNeuralFilter(NeuralFilter n) { neuralFilter = n; }

        public Results_1N match11(Bitmap key, Bitmap frame, string id, string path, string name, PictureBox pb)
        {
            double fit = Math.Min(1.0, Math.Min((double)frame.Width / key.Width, (double)frame.Height / key.Height));
            double scale = Math.Min(1.0, 16.0 / (fit * Math.Max(key.Width, key.Height)));
            int[,] k = grey(key, fit * scale), g = grey(frame, scale);
            int kw = k.GetLength(0), kh = k.GetLength(1);
            long best = long.MaxValue;
            int bx = 0, by = 0;
            for (int x = 0; x + kw <= g.GetLength(0); x++)
            {
                for (int y = 0; y + kh <= g.GetLength(1); y++)
                {
                    long d = 0;
                    for (int i = 0; i < kw && d < best; i++)
                        for (int j = 0; j < kh; j++) d += Math.Abs(g[x + i, y + j] - k[i, j]);
                    if (d < best) { best = d; bx = x; by = y; }
                }
            }
            Rectangle place = new Rectangle((int)Math.Round(bx / scale), (int)Math.Round(by / scale),
                (int)Math.Round(kw / scale), (int)Math.Round(kh / scale));
            Bitmap shown = new Bitmap(frame);
            using (Graphics gr = Graphics.FromImage(shown)) gr.DrawRectangle(Pens.Red, place);
            pb.SizeMode = PictureBoxSizeMode.Zoom;
            pb.Image = shown;

            Results_1N r = new Results_1N();
            r.addImageID(id);
            r.addImageName(name);
            r.addImagePath(path);
            r.addScore("" + (long)Math.Round(1000 - 1000.0 * best / (kw * kh) / 255));
            r.addX("" + place.X);
            r.addY("" + place.Y);
            r.addW("" + place.Width);
            r.addH("" + place.Height);
            return r;
        }//---------------

        static int[,] grey(Bitmap b, double scale)
        {
            using (Bitmap s = new Bitmap(b, Math.Max(1, (int)Math.Round(b.Width * scale)), Math.Max(1, (int)Math.Round(b.Height * scale))))
            {
                int[,] g = new int[s.Width, s.Height];
                for (int x = 0; x < s.Width; x++)
                    for (int y = 0; y < s.Height; y++)
                    {
                        Color c = s.GetPixel(x, y);
                        g[x, y] = (c.R * 299 + c.G * 587 + c.B * 114) / 1000;
                    }
                return g;
            }
        }
    }
}
