// Stand-in for the GL renderer surface behind the preview control (not rebuilt): a plain WinForms
// surface that only shows the background colour. VisualizationUserControl hosts it, waits for its
// handle (rendering initialized) and turns its mouse clicks into item selection.
namespace VisualizationControl
{
    internal class OptimizedControl : System.Windows.Forms.Control
    {
    }
}
