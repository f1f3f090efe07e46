// Stand-in for the Windows registry keys that Windows always has and Mono's file-based
// registry lacks until created: the Run and Uninstall keys the programs open, under HKLM and
// HKCU in both views. Run once per machine and user with Mono's script runner:
//   csharp stubs/registry/create-keys.cs      (HKLM lives in /etc/mono/registry: run it as root)
using Microsoft.Win32;

foreach (var hive in new[] { RegistryHive.LocalMachine, RegistryHive.CurrentUser })
    foreach (var view in new[] { RegistryView.Registry32, RegistryView.Registry64 })
        foreach (var key in new[] { @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall" })
            RegistryKey.OpenBaseKey(hive, view).CreateSubKey(key).Close();
