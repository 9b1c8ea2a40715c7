/*
 * Program entry point: it sets up WinForms visual styles, stores the executable's directory in
 * ExeDir and loads PubVars before the main form is created. It then hands a new MainFormMix to
 * SingleApplication.Run and ignores a false result.
 */
using System;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;
using SelvaRa.Scanner;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Common;
using SelvaRa.Common.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa;

namespace SelvaRa
    {
        static class Program
        {
            public static string ExeDir = "";
            public static string Debug = "";
            public static bool Debuging = false;

            [STAThread]
            static void Main()
            {
                Application.EnableVisualStyles();
                // WinForms requires this before any window is created.
                Application.SetCompatibleTextRenderingDefault(false);
                ExeDir = Application.ExecutablePath;
                ExeDir = System.IO.Path.GetDirectoryName(ExeDir);
                PubFuncs.LoadPubVars();
                if (!SingleApplication.Run(new MainFormMix()))
                {
                }
            }

        }
    }
