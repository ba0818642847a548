using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CS_A220_ADJ;

namespace Tests
{
    /// <summary>
    /// A pty linked as Port by socat: the stand-in radio of stubs/, or a bare pty whose other end
    /// the test holds (radio-standin.sh itself waits for its link). Disposing ends socat, which
    /// removes the link.
    /// </summary>
    sealed class PtyLink : IDisposable
    {
        public const string Port = "/dev/ttyUSB20";
        public const string PeerFile = "/tmp/adj-test-peer";
        static readonly string Stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs");

        public string MemoryFile;
        string pid;

        PtyLink(string script)
        {
            pid = Shell(script).Trim();
        }

        /// <summary>Waits up to 5 s for the condition.</summary>
        static void WaitUntil(Func<bool> done)
        {
            for (int i = 0; (i < 100) && !done(); i++)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>The stand-in radio with the given memory file text.</summary>
        public static PtyLink StandIn(string memory)
        {
            string file = Path.Combine(Path.GetTempPath(), "adj-test-memory.txt");
            File.WriteAllText(file, memory);
            PtyLink link = new PtyLink("bash " + Stubs + "/radio-standin.sh " + Port + " " + file);
            link.MemoryFile = file;
            return link;
        }

        /// <summary>A pty that nothing answers on; the test reads and writes its other end at PeerFile.</summary>
        public static PtyLink Silent()
        {
            PtyLink link = new PtyLink("socat pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + PeerFile
                + " </dev/null >/dev/null 2>&1 & echo $!");
            WaitUntil(() => File.Exists(Port) && File.Exists(PeerFile));
            return link;
        }

        static string Shell(string command)
        {
            ProcessStartInfo info = new ProcessStartInfo("bash", "-c \"" + command + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info))
            {
                return p.StandardOutput.ReadToEnd();
            }
        }

        public void Dispose()
        {
            Shell("kill " + pid);
            WaitUntil(() => !File.Exists(Port));
        }

        /// <summary>
        /// Pumps the WinForms messages, so that RadioClass's timers tick, until an event with the
        /// given status arrives or the seconds run out; returns every event seen.
        /// </summary>
        public static List<RadioCommEventArgs> WaitFor(RadioClass radio, _EN_ADJ_COM_PORT_STATUS status, int seconds)
        {
            List<RadioCommEventArgs> events = new List<RadioCommEventArgs>();
            RadioCommEventHandler handler = (sender, e) => events.Add(e);
            radio.RadioCommEvent += handler;
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            while ((DateTime.Now < deadline) && !events.Exists(e => e.status == status))
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
            radio.RadioCommEvent -= handler;
            return events;
        }
    }
}
