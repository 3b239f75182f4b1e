using System.Windows.Forms;
namespace SpTools {
  /// <summary>
  /// Holds at most one splash form: showing again does nothing, closing resets it, and updates are
  /// ignored while none is shown.
  /// </summary>
  public static class SplashScreen {
    private static frmSplash sf;

    public static void ShowSplashScreen() {
      if(sf == null) {
        sf = new frmSplash();
        sf.ShowSplashScreen();
      }
    }
    public static void CloseSplashScreen() {
      if(sf != null) {
        sf.CloseSplashScreen();
        sf = null;
      }
    }
    public static void UdpateStatusText(string Text) {
      if(sf != null) {
        sf.UdpateStatusText(Text);
      }
    }
    public static void UdpateStatusTextWithStatus(string Text, TypeOfMessage tom) {
      if(sf != null) {
        sf.UdpateStatusTextWithStatus(Text, tom);
      }
    }
  }
}
