// Stand-in for the commercial skin engine, which no registry serves: it keeps the two settings
// the forms write and restyles nothing.
namespace Sunisoft.IrisSkin
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class SkinEngine : Component
    {
        public SkinEngine(Control control)
        {
        }

        public string SerialNumber { get; set; }

        public string SkinFile { get; set; }
    }
}
