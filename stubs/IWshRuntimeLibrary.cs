// Stands in for IWshRuntimeLibrary, the COM interop of Windows Script Host, which only Windows
// can generate. Only the members TConfigFile.cs calls; Save hands the work on to the real
// WScript.Shell COM object, late bound.
using System;
using System.Reflection;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>Returns a shortcut for the .lnk file at path; nothing is written until Save.</summary>
        public object CreateShortcut(string path)
        {
            return new Shortcut { Path = path };
        }

        class Shortcut : IWshShortcut
        {
            public string Path;
            public string TargetPath { get; set; }
            public string Description { get; set; }

            public void Save()
            {
                object shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
                object link = Invoke(shell, "CreateShortcut", BindingFlags.InvokeMethod, Path);
                Invoke(link, "TargetPath", BindingFlags.SetProperty, TargetPath ?? "");
                Invoke(link, "Description", BindingFlags.SetProperty, Description ?? "");
                Invoke(link, "Save", BindingFlags.InvokeMethod);
            }

            static object Invoke(object target, string name, BindingFlags flags, params object[] args)
            {
                return target.GetType().InvokeMember(name, flags, null, target, args);
            }
        }
    }
}
