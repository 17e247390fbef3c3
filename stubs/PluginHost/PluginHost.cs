// Stand-in for the ERP shell that hosts the plug-in screens: PluginHost.exe <full form class name> finds
// that IPlugin form among the assemblies beside it, creates it and runs it, reporting an exception on the
// UI thread in the ExceptionHelper dialog. Nothing more of the shell is stood in for.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PluginManager;
using Torvoza.Controls;

namespace PluginHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Type type = Directory.GetFiles(folder, "*.exe").Concat(Directory.GetFiles(folder, "*.dll"))
                .Select(file => Assembly.LoadFrom(file).GetType(args[0]))
                .First(found => found != null && typeof(IPlugin).IsAssignableFrom(found));
            Application.ThreadException += (sender, e) => ExceptionHelper.ShowMessage(e.Exception.Message, "Error", e.Exception.ToString());
            Application.EnableVisualStyles();
            Application.Run((System.Windows.Forms.Form)Activator.CreateInstance(type));
        }
    }
}
