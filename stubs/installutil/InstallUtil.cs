// Stand-in for the Windows installer host that runs an assembly's [RunInstaller(true)] installers
// (installutil, or Windows Installer's custom actions). Mono's installutil 6.8 creates them without
// a Context (so Context.Parameters["assemblypath"] throws) and refuses /key=value options, and
// Mono's Installer.Install/Uninstall do not raise the installer's events; this host does both:
//   mono installutil.exe [/u] [/key=value ...] Assembly.dll    (the assembly last)
// It hands the installer a Context holding assemblypath and each /key=value, then calls
// OnBeforeInstall and OnAfterInstall (with /u: OnBeforeUninstall and OnAfterUninstall).
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;

static class InstallUtil
{
    static int Main(string[] args)
    {
        bool uninstall = args.Any(a => a == "/u" || a == "/uninstall");
        string assemblyPath = Path.GetFullPath(args.Last());
        var context = new InstallContext();
        context.Parameters["assemblypath"] = assemblyPath;
        foreach (var option in args.Take(args.Length - 1).Where(a => a.StartsWith("/") && a.Contains("=")))
        {
            int equals = option.IndexOf('=');
            context.Parameters[option.Substring(1, equals - 1)] = option.Substring(equals + 1);
        }

        var steps = uninstall ? new[] { "OnBeforeUninstall", "OnAfterUninstall" } : new[] { "OnBeforeInstall", "OnAfterInstall" };
        var installers = Assembly.LoadFrom(assemblyPath).GetTypes()
            .Where(t => t.IsSubclassOf(typeof(Installer)) && t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(r => r.RunInstaller));
        try
        {
            foreach (var type in installers)
            {
                var installer = (Installer)Activator.CreateInstance(type);
                installer.Context = context;
                var state = new Hashtable();
                foreach (var step in steps)
                {
                    Console.WriteLine($"{type.FullName}: {step}");
                    typeof(Installer).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { state });
                }
            }
        }
        catch (TargetInvocationException ex)
        {
            Console.Error.WriteLine(ex.InnerException);
            return 1;
        }
        Console.WriteLine(uninstall ? "Desinstalação concluída." : "Instalação concluída.");
        return 0;
    }
}
