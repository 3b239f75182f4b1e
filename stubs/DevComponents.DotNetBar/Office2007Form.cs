// Stand-in for DevComponents DotNetBar, a commercial WinForms library that no registry here serves:
// only the members this project calls. Office2007Form is a plain Form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class Office2007Form : Form
	{
	}

	/// <summary>
	/// The background settings of a control; it keeps what is set.
	/// </summary>
	public class ElementStyle
	{
		public eCornerType CornerType { get; set; }
	}

	public enum eCornerType
	{
		Square,
	}

	public enum eCircularProgressType
	{
		Pie,
	}

	public enum eDotNetBarStyle
	{
		OfficeXP,
	}
}
