using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using torneTec.SessionManager;
using Xunit;

// Items read process-wide state (environment variables, the temp folder, the registry).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torneTec.SupportManager.Tests
{
    /// <summary>
    /// A temp folder the test fills with files and host data; removed on dispose.
    /// </summary>
    internal sealed class TestFolder : IDisposable
    {
        public TestFolder()
        {
            this.Path = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SupportManagerTests-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public string Path { get; }

        public string File(string relativePath, string content = "", double ageInDays = 0)
        {
            var path = System.IO.Path.Combine(this.Path, relativePath);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, content);
            System.IO.File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddDays(-ageInDays));
            return path;
        }

        public void Executable(string relativePath, string content)
        {
            System.Diagnostics.Process.Start("chmod", "+x " + this.File(relativePath, content)).WaitForExit();
        }

        /// <summary>
        /// The text read, failing where the read has not ended within 30 seconds.
        /// </summary>
        public static string ReadWithin(Func<string> read)
        {
            var task = System.Threading.Tasks.Task.Run(read);
            Assert.True(task.Wait(TimeSpan.FromSeconds(30)), "The read did not end.");
            return task.Result;
        }

        /// <summary>
        /// A session manager read from host data with the given inner XML.
        /// </summary>
        public SupportManager Initialize(string hostXml)
        {
            var supportManager = new SupportManager();
            supportManager.Initialize(new XmlSessionManager(this.File("host.xml", "<Host>" + hostXml + "</Host>")));
            return supportManager;
        }

        public void Dispose()
        {
            Directory.Delete(this.Path, true);
        }
    }

    /// <summary>
    /// Creates a registry key and, on dispose, removes the first part of its path that was new.
    /// </summary>
    internal sealed class TestRegistryKey : IDisposable
    {
        private readonly RegistryKey baseKey;
        private readonly string createdPath;

        public TestRegistryKey(RegistryHive hive, string path)
        {
            this.baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
            var parts = path.Split('\\');
            this.createdPath = Enumerable.Range(1, parts.Length).Select(n => string.Join("\\", parts.Take(n))).First(p => this.baseKey.OpenSubKey(p) == null);
            this.Key = this.baseKey.CreateSubKey(path);
        }

        public RegistryKey Key { get; }

        public void Dispose()
        {
            this.Key.Dispose();
            this.baseKey.DeleteSubKeyTree(this.createdPath);
        }
    }

    /// <summary>
    /// Sets an environment variable and restores it on dispose.
    /// </summary>
    internal sealed class TestEnvironmentVariable : IDisposable
    {
        private readonly string name;
        private readonly string oldValue;

        public TestEnvironmentVariable(string name, string value)
        {
            this.name = name;
            this.oldValue = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(this.name, this.oldValue);
        }
    }
}
