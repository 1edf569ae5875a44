// Stands in for the installer tool (InstallUtil): Mono's installutil calls Install again for /u
// instead of Uninstall.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace InstallTool
{
    /// <summary>
    /// InstallTool.exe [/u] path/to/assembly.dll: runs Install, or with /u Uninstall, of each
    /// public installer class marked RunInstaller(true), as the installer tool does.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            bool uninstall = args[0] == "/u";
            foreach (Type type in Assembly.LoadFrom(args[args.Length - 1]).GetExportedTypes())
            {
                RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (!type.IsAbstract && typeof(Installer).IsAssignableFrom(type) && run != null && run.RunInstaller)
                {
                    Installer installer = (Installer)Activator.CreateInstance(type);
                    if (uninstall)
                    {
                        installer.Uninstall(new Hashtable());
                    }
                    else
                    {
                        installer.Install(new Hashtable());
                    }
                    Console.WriteLine((uninstall ? "Uninstalled " : "Installed ") + type.FullName);
                }
            }
        }
    }
}
