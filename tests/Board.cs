/*
 * Sets up the processes and helpers the window tests share. Board, shared by every test in the
 * "board" collection, links socat pseudo-terminal pairs, starts BoardStandIn on two of the lines
 * with an image path and two preset input registers, waits for it to be ready and writes
 * config.xml. Tests then drive it through Write, Read and PowerCycle. UI reaches MainForm's
 * private members by reflection and answers dialogs from a WinForms timer that ticks while a test
 * pumps messages in WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Modbus;
using Xunit;

namespace NemesisIIGUI.Tests
{
    /// <summary>
    /// Starts the board stand-in on a pseudo-terminal linked as /dev/ttyUSB0 (and a second line for
    /// the FTDI stand-in), points config.xml at it, and stops both by process id at the end.
    /// </summary>
    public sealed class Board : IDisposable
    {
        /// <summary>
        /// Its pair end, board0, is the first line BoardStandIn serves, so the bootloader runs here
        /// after PowerCycle.
        /// </summary>
        public const string Port = "/dev/ttyUSB0";
        /// <summary>
        /// Its pair end, board1, is served with Modbus only, never the bootloader.
        /// </summary>
        public const string FtdiLine = "/tmp/nemesis-test-ftdi";
        /// <summary>
        /// A line whose other end, FakeSlave, a test answers itself with crafted bytes.
        /// </summary>
        public const string Fake = "/tmp/nemesis-test-fake";
        public const string FakeSlave = "/tmp/nemesis-test-fake-slave";
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Image = Path.Combine(Dir, "image.bin");
        /// <summary>
        /// Every process Run starts, socat and BoardStandIn alike, so Dispose can kill them all.
        /// </summary>
        private readonly List<Process> processes = new List<Process>();
        private readonly Process standIn;
        private readonly ModbusTCP.Master tcp = new ModbusTCP.Master();

        public Board()
        {
            Link(Port, "/tmp/nemesis-test-board0");
            Link(FtdiLine, "/tmp/nemesis-test-board1");
            Link(Fake, FakeSlave);
            // Input registers 1 and 2 start at 0x0213 and 0x0042; every other register and coil
            // starts at 0. The image path is quoted so spaces in Dir survive.
            standIn = Run("mono", "\"" + Path.Combine(Dir, "BoardStandIn.exe") + "\" --serial /tmp/nemesis-test-board0 --serial /tmp/nemesis-test-board1 --image \"" + Image + "\" --input 1=0x0213 --input 2=0x0042");
            // The ready line is printed only after both serial lines are open and port 502
            // listens, so later Modbus calls do not race the start-up.
            while (standIn.StandardOutput.ReadLine() != "Board stand-in ready") { }
            // Tests switch to TCP with WriteConfig(true).
            WriteConfig(false);
        }

        private void Link(string a, string b)
        {
            // Two raw pseudo-terminals with echo off, named by symlinks; socat keeps running until
            // Dispose kills it.
            Run("socat", "pty,raw,echo=0,link=" + a + " pty,raw,echo=0,link=" + b);
            // Waits up to about 5 s (50 × 100 ms) for both links, then goes on either way.
            for (int i = 0; i < 50 && !(File.Exists(a) && File.Exists(b)); i++)
                Thread.Sleep(100);
        }

        public Process Run(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            info.UseShellExecute = false;
            // Input lets PowerCycle send a line; output lets the constructor read the ready line.
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            Process p = Process.Start(info);
            processes.Add(p);
            return p;
        }

        public static void WriteConfig(bool tcpip, string extra = "")
        {
            // A bool concatenates as True or False, which bool.TryParse reads back; extra is
            // placed as further sections inside the root.
            File.WriteAllText(Path.Combine(Dir, "config.xml"), "<Settings><Modbus><SerialPort>" + Port + "</SerialPort><IPAddress>127.0.0.1</IPAddress></Modbus>"
                + "<Connection><TCPIP>" + tcpip + "</TCPIP></Connection>" + extra + "</Settings>");
        }

        public void PowerCycle()
        {
            // Each line starts the bootloader on board0: it prompts '?' for up to 5 s, so a test
            // must send 'U' within that time or the line returns to Modbus.
            standIn.StandardInput.WriteLine();
        }

        public void Write(ushort address, params ushort[] values)
        {
            // Each value becomes two bytes, high first: 0x1234 gives 0x12, 0x34.
            byte[] data = values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v }).ToArray();
            lock (tcp)
            {
                if (!tcp.connected)
                    tcp.connect("127.0.0.1", 502);
                tcp.WriteMultipleRegister(1, address, values.Length, data);
            }
        }

        public ushort[] Read(ushort address, int count)
        {
            byte[] data = null;
            lock (tcp)
            {
                if (!tcp.connected)
                    tcp.connect("127.0.0.1", 502);
                // count is cast to a byte, so at most 255 registers. Holding register 32 reads
                // back what was written to 27.
                tcp.ReadHoldingRegister(1, address, (byte)count, ref data);
            }
            // Rebuilds each register from its byte pair: 0x02, 0x13 gives 0x0213.
            return Enumerable.Range(0, count).Select(i => (ushort)((data[2 * i] << 8) | data[2 * i + 1])).ToArray();
        }

        public void Dispose()
        {
            tcp.disconnect();
            foreach (Process p in processes)
            {
                // Kill throws InvalidOperationException for a process that has already exited; it
                // is ignored so the rest still get killed.
                try { p.Kill(); } catch (InvalidOperationException) { }
            }
            foreach (string link in new[] { Port, FtdiLine, Fake, "/tmp/nemesis-test-board0", "/tmp/nemesis-test-board1", FakeSlave })
                File.Delete(link);
        }
    }

    /// <summary>
    /// Tests marked [Collection("board")] share one Board and do not run in parallel.
    /// </summary>
    [CollectionDefinition("board")]
    public class BoardCollection : ICollectionFixture<Board>
    {
    }

    /// <summary>
    /// Reaches the window's private handlers and fields, answers its modal dialogs, and closes the
    /// links a window leaves open.
    /// </summary>
    public static class UI
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, Any);
            // A handler such as btnOK_Click called with no arguments gets a null sender and
            // EventArgs.Empty.
            if (args.Length == 0 && method.GetParameters().Length == 2)
                args = new object[] { null, EventArgs.Empty };
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception so tests can assert on its type.
                throw ex.InnerException;
            }
        }

        public static string Text(object form, string name)
        {
            return Get<Control>(form, name).Text;
        }

        /// <summary>
        /// The window as the program opens it: created, loaded from config.xml and shown.
        /// </summary>
        public static MainForm Open()
        {
            MainForm form = new MainForm();
            // Builds a delegate equal to the attached one, the same method on the same instance,
            // so the removal detaches it.
            form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, "MainForm_FormClosing");
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Close(MainForm form)
        {
            // Drops both Modbus links so the serial line and port are free for the next window.
            Get<ModbusRTU>(form, "modbus").disconnect();
            Get<ModbusTCP.Master>(form, "modbusTCP").disconnect();
            form.Dispose();
        }

        /// <summary>
        /// Once a form of type T is shown (modal or not), runs answer on it on the UI thread.
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            // A WinForms timer ticks on the UI thread, also inside a modal dialog's message loop,
            // so it can answer a dialog that ShowDialog blocks on.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                // MainForm is skipped so Answer<Form> finds a dialog rather than the window under
                // test.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.GetType().Name != "MainForm");
                if (form == null)
                    return;
                // Stopped before answer runs, so a tick during a modal loop that answer starts
                // cannot answer twice.
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next file dialog with path, as a user typing it and pressing Save or Open.
        /// </summary>
        public static void ChooseFile(string path)
        {
            Answer<Form>(f =>
            {
                // The second control whose type is exactly ComboBox gets the path; subclasses are
                // skipped.
                f.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static void Enter(string text)
        {
            Answer<InputForm>(f =>
            {
                f.setText(text);
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        /// <summary>
        /// Pumps the UI thread until done holds or the timeout passes.
        /// </summary>
        public static bool WaitFor(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The 10 ms sleep keeps the wait from spinning between DoEvents calls.
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checked once more so a condition met at the deadline still counts.
            return done();
        }
    }
}
