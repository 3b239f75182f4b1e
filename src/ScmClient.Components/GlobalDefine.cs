using System.Drawing;

namespace ScmClient.Components
{
	/// <summary>
	/// What the SCM client shows of itself and where it keeps its settings.
	/// </summary>
	public static class GlobalDefine
	{
		/// <summary>
		/// Under HKEY_CURRENT_USER.
		/// </summary>
		public const string c_RegistryKey = @"Software\Velnera\ScmClient";

		public const string Application_Name = "ExWinner";

		public const string Application_ExeName = "ExWinner.dll";

		public static readonly Image Application_Image = CreateImage();

		private static Image CreateImage()
		{
			Bitmap image = new Bitmap(48, 48);
			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.Clear(Color.SteelBlue);
			}
			return image;
		}
	}
}
