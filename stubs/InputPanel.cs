// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the device's on-screen keyboard: it only holds Enabled.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}
