/*
 * Starts the WinForms app as a single instance. It installs handlers that log unhandled
 * exceptions, then looks for another process with the same name started from the same executable
 * file. If there is none, it runs the main form here. If one exists and a window with a fixed
 * title is found, that window is restored and brought to the front and this process exits. If no
 * such window is found, a new form is started anyway. Startup errors and errors escaping the
 * form's message loop are logged, not rethrown.
 */
using Velnera.Utils;
using log4net;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace SpTools
{
    internal static class Program
    {
        // 为了进行Windows激活，声明了三个API函数
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        static extern bool ShowWindowAsync(int hWnd, int cmdShow); //枚举windows窗体
        /// <summary>
        /// Returns the window handle as an int, or 0 when nothing matches; Main treats any positive
        /// value as a found window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        static extern int FindWindow(string lpClassName, string lpWindowName);//查找windows窗口
        [System.Runtime.InteropServices.DllImport("User32")]
        static extern int SetForegroundWindow(int hwnd); //将windows窗口提到最前端

        //为了进行Windows激活，声明了一个常量
        private const int SW_NORMAL = 1;//显示窗口，并用最近的大小和位置显示

        /// <summary>
        /// Shared by Main, runMe and both crash handlers; every failure path here logs and carries
        /// on instead of rethrowing.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(Program));

        /// <summary>
        /// Assigned only in runMe, just before the message loop starts, so in a copy that exits
        /// early it is still null.
        /// </summary>
        private static frmProduct _frmProduct = null;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            try
            {
                //Catch A Winform Crash
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                //WinForm Exception
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                //UI Exception
                System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                
                Application.EnableVisualStyles();
                // Both calls must come before the first window is created, which is why they
                // precede the instance check and runMe.
                Application.SetCompatibleTextRenderingDefault(false);

                // 当程序启动时需要检查，程序是否已经运行，如果已经运行，就把已经运行的程序激活。

                Process instance = RunningInstance();
                // Null means no other process with this name is running from the same file.
                if (instance == null)
                {
                    runMe(Args);
                }
                else
                {
                    // A null class name makes the lookup match by window title alone.
                    int hwnd = FindWindow(null, "     ");//已经运行的应用程序的窗口
                    // If the other process has no window with that title, this copy starts its own
                    // form, so two copies can then run.
                    if (hwnd > 0)
                        //有已经打开的实例 不需再次打开
                    {
                        ShowWindowAsync(hwnd, SW_NORMAL);//显示 如果窗口被最小化，激活它
                        SetForegroundWindow(hwnd);//设置窗口焦点

                        // The form belongs to the first copy, which keeps its server; none is made here.
                        _frmProduct?.InitWinnerServer();
                        // Ends the process with exit code 0 without ever starting a message loop.
                        Environment.Exit(0);
                    }
                    else
                    {
                        runMe(Args);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private static void runMe(string[] Args)
        {
            try
            {
                _frmProduct = new frmProduct(Args); //Show WinForm.
                // Blocks until the form closes, so runMe returns only when the application is
                // shutting down.
                Application.Run(_frmProduct);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Returns the first other process whose main module path equals this assembly's location
        /// with forward slashes turned into backslashes. The comparison is an exact, case-sensitive
        /// string match, and the current process is skipped by Id.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            //遍历正在有相同名字运行的例程

            foreach (Process process in processes)
            {
                //忽略现有的例程
                if (process.Id != current.Id)
                {
                    //确保例程从EXE文件运行
                    if (System.Reflection.Assembly.GetExecutingAssembly().Location.Replace("/", "\\") ==
                        process.MainModule.FileName)
                    {
                        //返回另一个例程实例
                        return process;
                    }
                }
            }
            //没有其他的进程存在
            return null;
        }
        #region Catch A Winform Crash
        /// <summary>
        /// With CatchException mode set, UI-thread exceptions arrive here; logging them lets the
        /// message loop keep running.
        /// </summary>
        static void Application_ThreadException( object sender, ThreadExceptionEventArgs e )
        {
            log.Error(e.Exception);
        }

        /// <summary>
        /// Raised for exceptions no code caught on any thread; logging does not stop the runtime
        /// from ending the process afterwards.
        /// </summary>
        static void CurrentDomain_UnhandledException( object sender, UnhandledExceptionEventArgs e )
        {
            log.Error((Exception) e.ExceptionObject);
        }
        #endregion
    }
}
