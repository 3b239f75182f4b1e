using System.Windows.Forms;

namespace Velnera.Utils
{
	public static class MyMessageBox
	{
		/// <summary>
		/// Shows text in a modal information box over owner.
		/// </summary>
		public static DialogResult MessageBoxShowInformation(IWin32Window owner, string text)
		{
			return MessageBox.Show(owner, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
