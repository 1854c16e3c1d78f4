using System.Windows.Forms;

namespace ixraRa
{
	internal partial class frmExclusions
	{
	}
}
