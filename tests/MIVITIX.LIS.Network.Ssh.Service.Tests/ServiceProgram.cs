using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace MIVITIX.LIS.Network.Ssh.Service.Tests
{
    /// <summary>
    /// The service program as its user starts it: mono MIVITIX.LIS.Network.Ssh.Service.exe run
    /// -profile:&lt;guid&gt; -configuration:&lt;json&gt;, with its console output collected.
    /// </summary>
    public sealed class ServiceProgram : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        public ServiceProgram(string profile, string configuration)
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(ServiceProgram).Assembly.CodeBase).LocalPath);
            string exe = Path.Combine(folder, "MIVITIX.LIS.Network.Ssh.Service.exe");
            var startInfo = new ProcessStartInfo("mono", $"\"{exe}\" run \"-profile:{profile}\" \"-configuration:{configuration.Replace("\"", "\\\"")}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = folder
            };
            _process = Process.Start(startInfo);
            _process.OutputDataReceived += Collect;
            _process.ErrorDataReceived += Collect;
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public string Output
        {
            get { lock (_output) { return _output.ToString(); } }
        }

        public bool WaitForExit(TimeSpan timeout)
        {
            if (!_process.WaitForExit((int)timeout.TotalMilliseconds))
            {
                return false;
            }
            _process.WaitForExit();
            return true;
        }

        /// <summary>
        /// What Ctrl+C does in a terminal.
        /// </summary>
        public void Interrupt()
        {
            using (var kill = Process.Start(new ProcessStartInfo("kill", "-INT " + _process.Id) { UseShellExecute = false }))
            {
                kill.WaitForExit();
            }
        }

        private void Collect(object sender, DataReceivedEventArgs args)
        {
            if (args.Data != null)
            {
                lock (_output) { _output.AppendLine(args.Data); }
            }
        }

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                _process.Kill();
            }
            _process.Dispose();
        }
    }
}
