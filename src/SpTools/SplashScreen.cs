using System.Threading;
using System.Windows.Forms;
namespace SpTools {
  /// <summary>
  /// Holds at most one splash form: showing again does nothing, closing waits for the splash being
  /// shown and then resets it, and updates are ignored until it has a handle to be marshalled to.
  /// </summary>
  public static class SplashScreen {
    private static frmSplash sf;
    private static readonly ManualResetEvent shown = new ManualResetEvent(false);

    public static void ShowSplashScreen() {
      if(sf == null) {
        frmSplash splash = new frmSplash();
        splash.HandleCreated += delegate { sf = splash; shown.Set(); };
        splash.ShowSplashScreen();
      }
    }
    public static void CloseSplashScreen() {
      shown.WaitOne();
      if(sf != null) {
        sf.CloseSplashScreen();
        sf = null;
        shown.Reset();
      }
    }
    public static void UpdateStatusText(string Text) {
      if(sf != null) {
        sf.UpdateStatusText(Text);
      }
    }
    public static void UpdateStatusTextWithStatus(string Text, TypeOfMessage tom) {
      if(sf != null) {
        sf.UpdateStatusTextWithStatus(Text, tom);
      }
    }
  }
}
