/*
 * Reuses the watch window unchanged except for its caption, tab label and icon, taken from an
 * embedded bitmap resource.
 */
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.Forms
{
    public class FormAutos : FormWatch
    {
        public FormAutos()
        {
            Text = "Autos";
            TabText = "Autos";
            Icon = Icon.FromHandle(Resources.autos.GetHicon());
        }
    }
}
