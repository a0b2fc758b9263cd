using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinRecorderStore.Tests
{
    /// <summary>
    /// Points the program's database folder at a fresh temporary folder, and gives it a setup
    /// in Celsius, as the program has after TConfigFile.Setup.Load.
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        protected readonly string Folder;

        protected TestFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            MyApplication.DatabasePath = Folder;
            TConfigFile.Setup = (TConfigFile)RuntimeHelpers.GetUninitializedObject(typeof(TConfigFile));
        }

        public void Dispose()
        {
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}
