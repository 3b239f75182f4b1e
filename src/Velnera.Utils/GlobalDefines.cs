namespace Velnera.Utils
{
	/// <summary>
	/// Settings shared by the company's programs.
	/// </summary>
	public static class GlobalDefines
	{
		/// <summary>
		/// Forms paint through a double buffer when this is true.
		/// </summary>
		public static bool IsUseDoubleBuffer = true;

		/// <summary>
		/// The program that a request to the SCM service comes from.
		/// </summary>
		public enum SoftwareSubmitFrom
		{
			SCM客户端,
		}
	}
}
