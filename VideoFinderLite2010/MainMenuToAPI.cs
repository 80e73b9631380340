/*
 * Holds the state that the form and the matching code share: the key bitmap, a helper, and a
 * Script that groups both filters with the current result set.
 */
using System.Drawing;

using Attrasoft.TransApplet80.Helper80;
using Attrasoft.TransApplet80.NeuralFilter80;
using Attrasoft.TransApplet80.Results_1N80;

namespace VideoFinderLite2010
{
    class MainMenuToAPI
    {
        internal Script script = new Script();
        internal Helper80 h70 = new Helper80();
        internal Bitmap bKey;
    }

    class Script
    {
        internal ImageSignatureFilter signatureFilter = new ImageSignatureFilter();
        internal NeuralFilter neuralFilter = new NeuralFilter();
        internal Results_1N results_1N = new Results_1N();
    }
}
