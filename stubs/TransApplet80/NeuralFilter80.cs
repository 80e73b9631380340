// Stands in for the maker's TransApplet80 library (NeuralFilter80), which cannot be had.
namespace Attrasoft.TransApplet80.NeuralFilter80
{
    public class NeuralFilter
    {
        public long getThreshold() { return 900; }
    }

    public class ImageSignatureFilter
    {
    }
}
