/*
 * Keeps the registry as it was across the test run and gives each test its own pad in a separate
 * AppDomain. RegistryKeepingFramework's executor wraps xunit's message sink in SavedTrees, which
 * copies three registry trees when the run starts and writes them back when the assembly-finished
 * message passes. Pad sets process-wide environment variables and registry options before it
 * creates the domain and a PadHost proxy inside it, so tests run one at a time. PadHost turns
 * device events into text lines under one lock and reaches the capture form by reflection on the
 * form's thread. Connect must come before the other device calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalnoTro;
using Epic.ESignature.Interfaces;
using Microsoft.Win32;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestFramework("CalnoTro.Tests.RegistryKeepingFramework", "CalnoTro.Tests")]

namespace CalnoTro.Tests
{
    /// <summary>
    /// Runs the tests as xunit does, and when they end, before the run is reported finished, puts
    /// the registry trees that the device and the tests write back as they were before: keys and
    /// values that were not there are removed.
    /// </summary>
    public sealed class RegistryKeepingFramework : XunitTestFramework
    {
        public RegistryKeepingFramework(IMessageSink messageSink) : base(messageSink)
        {
        }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName) =>
            new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);

        private sealed class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink)
            {
            }

            /// <summary>
            /// SavedTrees is built here, as the run starts and before any test case executes, so
            /// its copy is the registry as it stood before the tests. Every execution message then
            /// passes through it on the way to xunit's own sink.
            /// </summary>
            protected override void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions) =>
                base.RunTestCases(testCases, new SavedTrees(executionMessageSink), executionOptions);
        }
    }

    /// <summary>
    /// Derives from xunit's LongLivedMarshalByRefObject so that xunit can hold it as a message sink
    /// across AppDomain boundaries.
    /// </summary>
    internal sealed class SavedTrees : LongLivedMarshalByRefObject, IMessageSink
    {
        /// <summary>
        /// A tree that is absent at the start is deleted whole at the end. The last tree holds the
        /// scratch keys that RuleTests writes through RegistryVars.
        /// </summary>
        private static readonly (RegistryKey Hive, string Path)[] s_trees =
        {
            (Registry.LocalMachine, "SOFTWARE\\Topaz"), (Registry.CurrentUser, "SOFTWARE\\Topaz"), (Registry.CurrentUser, "SOFTWARE\\CalnoTroTests"),
        };

        /// <summary>
        /// Holds one entry per key that existed, in the order Save visits them (parent before
        /// children), with each value's name, raw data and kind. A key with no values still gets an
        /// entry, so it comes back empty.
        /// </summary>
        private readonly List<(RegistryKey Hive, string Path, (string Name, object Value, RegistryValueKind Kind)[] Values)> _keys =
            new List<(RegistryKey, string, (string, object, RegistryValueKind)[])>();

        private readonly IMessageSink _sink;

        public SavedTrees(IMessageSink sink)
        {
            _sink = sink;
            foreach (var tree in s_trees)
            {
                Save(tree.Hive, tree.Path);
            }
        }

        private void Save(RegistryKey hive, string path)
        {
            using (RegistryKey key = hive.OpenSubKey(path))
            {
                if (key == null)
                {
                    return;
                }
                // DoNotExpandEnvironmentNames keeps expandable strings as stored, and GetValueKind
                // keeps each type. Restore therefore writes back the stored data, not expanded
                // text or a guessed kind.
                _keys.Add((hive, path, key.GetValueNames().Select(name =>
                    (name, key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames), key.GetValueKind(name))).ToArray()));
                foreach (string child in key.GetSubKeyNames())
                {
                    Save(hive, path + "\\" + child);
                }
            }
        }

        /// <summary>
        /// Restores before forwarding ITestAssemblyFinished, so the run is not reported done while
        /// test values remain. Every message is still forwarded, and the inner sink's answer is
        /// returned to xunit.
        /// </summary>
        public bool OnMessage(IMessageSinkMessage message)
        {
            if (message is ITestAssemblyFinished)
            {
                Restore();
            }
            return _sink.OnMessage(message);
        }

        /// <summary>
        /// Deleting each tree first removes every key and value added during the run. For example,
        /// a value a test added beside saved ones is gone and is not rewritten, while the saved
        /// keys are recreated with their values.
        /// </summary>
        private void Restore()
        {
            foreach (var tree in s_trees)
            {
                tree.Hive.DeleteSubKeyTree(tree.Path, false);
            }
            foreach (var saved in _keys)
            {
                using (RegistryKey key = saved.Hive.CreateSubKey(saved.Path))
                {
                    foreach (var value in saved.Values)
                    {
                        key.SetValue(value.Name, value.Value, value.Kind);
                    }
                    key.Flush();
                }
            }
        }
    }

    /// <summary>
    /// One pad on the stand-ins, with its own pen script, settings and registry values. Its
    /// PadDevice runs in an AppDomain of its own, so that Option is read afresh and the form's
    /// static state starts clean.
    /// </summary>
    internal sealed class Pad : IDisposable
    {
        public const string OptionKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Topaz\\SigToolEHDPad\\Properties";

        /// <summary>
        /// These defaults are written on every Pad as strings. Caller options replace them by name
        /// or add new ones.
        /// </summary>
        private static readonly Dictionary<string, string> s_defaultOptions = new Dictionary<string, string>
        {
            ["Accept"] = "CURRENT", ["AspectRatio"] = "4.72972972972973", ["Border"] = "10", ["Fingerprint"] = "0",
            ["HideCapWin"] = "1", ["LCDOK"] = "1", ["LCDCLR"] = "1", ["LCDPREVNEXT"] = "1", ["LCDSigLine"] = "0",
            ["LogEnabled"] = "0", ["PenWidth"] = "10", ["TabletComPort2"] = "0", ["TabletType2"] = "-1", ["TopWin"] = "0", ["Zoom"] = "0",
        };

        private readonly AppDomain _domain;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "pad-" + Guid.NewGuid().ToString("N"));
        public readonly PadHost Host;

        /// <summary>
        /// The order matters: the environment and the option values have to exist before the
        /// AppDomain and the PadHost are created.
        /// </summary>
        public Pad(string lcd = "320x240", bool unplugged = false, string fingerprintBmp = null,
                   Dictionary<string, string> options = null)
        {
            Directory.CreateDirectory(Dir);
            // Environment variables belong to the whole process, so each new Pad replaces the
            // previous pad's settings. Passing null removes a variable, so a plugged-in pad, or
            // one with no fingerprint image, does not inherit the earlier setting.
            Environment.SetEnvironmentVariable("SIGPLUS_TRACE", TracePath);
            Environment.SetEnvironmentVariable("SIGPLUS_LCD", lcd);
            Environment.SetEnvironmentVariable("SIGPLUS_UNPLUGGED", unplugged ? "1" : null);
            Environment.SetEnvironmentVariable("SIGIDP_BMP", fingerprintBmp);
            Environment.SetEnvironmentVariable("SIGPLUS_SCRIPT", ScriptPath);
            var values = new Dictionary<string, string>(s_defaultOptions) { ["LogFilePath"] = Path.Combine(Dir, "log") };
            foreach (var option in options ?? new Dictionary<string, string>())
            {
                values[option.Key] = option.Value;
            }
            // Everything up to the first backslash is cut off, so
            // "HKEY_LOCAL_MACHINE\SOFTWARE\..." becomes "SOFTWARE\..." under LocalMachine. Values
            // already in the key that are not in the dictionary stay there.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(OptionKey.Substring(OptionKey.IndexOf('\\') + 1)))
            {
                foreach (var value in values)
                {
                    key.SetValue(value.Key, value.Value, RegistryValueKind.String);
                }
                key.Flush();
            }
            // The new domain takes the current domain's setup. Shadow copying is off, so
            // assemblies load from where they are.
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            setup.ShadowCopyFiles = "false";
            _domain = AppDomain.CreateDomain(Dir, null, setup);
            // PadHost is a MarshalByRefObject, so it is built inside _domain and comes back as a
            // proxy.
            Host = (PadHost)_domain.CreateInstanceAndUnwrap(typeof(PadHost).Assembly.FullName, typeof(PadHost).FullName);
        }

        public string TracePath => Path.Combine(Dir, "trace.txt");

        public string ScriptPath => Path.Combine(Dir, "pen.txt");

        /// <summary>
        /// Plays a pen script on the pad from now on.
        /// The script is moved into place whole, so the pad never reads it half written.
        /// </summary>
        public void Play(string script)
        {
            // A "wait 100" step is placed before the caller's script. File.Move throws if a file
            // is already at ScriptPath.
            File.WriteAllText(ScriptPath + ".part", "wait 100\n" + script);
            File.Move(ScriptPath + ".part", ScriptPath);
        }

        /// <summary>
        /// Reads the pad's trace while leaving the pad free to append to it.
        /// </summary>
        public string[] Trace
        {
            get
            {
                if (!File.Exists(TracePath))
                {
                    return new string[0];
                }
                // FileShare.ReadWrite lets the file open while the pad still has it open for
                // writing.
                using (var stream = new FileStream(TracePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return new StreamReader(stream).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
        }

        public void Dispose()
        {
            // Disconnect runs first, in the pad's domain, while the device still exists. Unloading
            // then drops that domain's static state.
            Host.Disconnect();
            AppDomain.Unload(_domain);
        }

        /// <summary>
        /// Connects and activates a field, and waits for its Activated.
        /// </summary>
        public static Pad Activated(string text = "Please sign", bool next = false, bool previous = false, string script = null,
                                    string lcd = "320x240", string fingerprintBmp = null, Dictionary<string, string> options = null)
        {
            var pad = new Pad(lcd, false, fingerprintBmp, options);
            pad.Host.Connect(false);
            pad.Host.Activate(new SignatureFieldInfo(next, previous, 74, 350, text));
            if (script != null)
            {
                pad.Play(script);
            }
            return pad;
        }

        /// <summary>
        /// Names and values alternate: Options("Accept", "ALL") gives Accept=ALL. A repeated name
        /// keeps its last value, and an odd count throws IndexOutOfRangeException.
        /// </summary>
        public static Dictionary<string, string> Options(params string[] nameValues)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                options[nameValues[i]] = nameValues[i + 1];
            }
            return options;
        }

        public static int InkPixels(string imageEncoding) => Ink(imageEncoding, out Rectangle _);

        /// <summary>
        /// Counts the image's dark pixels and gives the box around them.
        /// </summary>
        public static int Ink(string imageEncoding, out Rectangle bounds)
        {
            using (var bitmap = new Bitmap(new MemoryStream(Convert.FromBase64String(imageEncoding))))
            {
                var dark = new List<Point>();
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5)
                        {
                            dark.Add(new Point(x, y));
                        }
                    }
                }
                // Right and bottom get +1 so the box includes the last dark pixel. Dark pixels at
                // (2,3) and (5,7) give FromLTRB(2,3,6,8), a 4-by-5 box. No dark pixels give
                // Rectangle.Empty and a count of 0.
                bounds = dark.Count == 0 ? Rectangle.Empty : Rectangle.FromLTRB(dark.Min(p => p.X), dark.Min(p => p.Y), dark.Max(p => p.X) + 1, dark.Max(p => p.Y) + 1);
                return dark.Count;
            }
        }
    }

    /// <summary>
    /// The host's part, inside the pad's AppDomain: drives the PadDevice and records what it hands
    /// over, one line each ("Status Connected", "Action Accept", "Signature").
    /// </summary>
    public sealed class PadHost : MarshalByRefObject
    {
        /// <summary>
        /// This lock also guards _signatures, so a line and the data recorded with it change
        /// together.
        /// </summary>
        private readonly List<string> _received = new List<string>();
        /// <summary>
        /// _device is null until Connect, so the members that use it throw before then; only
        /// Disconnect allows for the null.
        /// </summary>
        private PadDevice _device;

        private readonly List<SignatureData> _signatures = new List<SignatureData>();

        public SignatureData LastSignature => Signatures.Last();

        public SignatureData[] Signatures
        {
            get { lock (_received) { return _signatures.ToArray(); } }
        }

        public UserActionData LastAction { get; private set; }

        public DeviceStatus LastStatus { get; private set; }

        public string[] Received
        {
            get { lock (_received) { return _received.ToArray(); } }
        }

        public bool Active => _device.Active;

        public ConnectionState ConnectionState => _device.ConnectionState;

        public string PropRegKeyCurrentUser => _device.PropRegKeyCurrentUser;

        /// <summary>
        /// Setting alternate makes a PadDeviceAlt, used through the PadDevice type. Handlers are
        /// attached before Connect so that statuses raised while connecting are recorded.
        /// </summary>
        public void Connect(bool alternate)
        {
            _device = alternate ? new PadDeviceAlt() : new PadDevice();
            _device.NewDeviceStatus += (sender, status) => Record("Status " + status.ConnectionState +
                (status.DeviceException == null ? "" : " " + status.DeviceException.ExceptionClass), () => LastStatus = status);
            _device.NewUserAction += (sender, action) => Record("Action " + action.Action, () => LastAction = action);
            _device.NewSignatureData += (sender, data) => Record("Signature", () => _signatures.Add(data));
            _device.Connect();
        }

        public void Activate(SignatureFieldInfo field) => _device.Activate(field);

        public void Deactivate() => _device.Deactivate();

        public void Disconnect() => _device?.Disconnect();

        /// <summary>
        /// Waits until a line that starts with the given text has been received, the count-th
        /// such line when count is given.
        /// </summary>
        public bool WaitFor(string line, int count = 1, int timeoutMs = 15000)
        {
            // Polls every 50 ms. The budget counts sleeps, not elapsed time, so 15000 allows 300
            // checks. On timeout it returns false instead of throwing.
            for (int waited = 0; waited < timeoutMs; waited += 50)
            {
                if (Count(line) >= count)
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        public int Count(string line) => Received.Count(received => received.StartsWith(line));

        /// <summary>
        /// Clicks the form's button with the given text, on the form's thread.
        /// </summary>
        public void Click(string text) => OnButton(text, button => { button.PerformClick(); return 0; });

        public bool ButtonEnabled(string text) => OnButton(text, button => button.Enabled);

        public bool PictureShown => OnForm(form => form.Controls.OfType<PictureBox>().Single().Visible && form.Controls.OfType<PictureBox>().Single().Image != null);

        public Rectangle Bounds
        {
            get => OnForm(form => form.Bounds);
            set => OnForm(form => form.Bounds = value);
        }

        public Rectangle ButtonBounds(string text) => OnButton(text, button => button.Bounds);

        /// <summary>
        /// Closes the capture window as a user does, without waiting for it to close.
        /// </summary>
        public void CloseForm() => OnForm(form => form.BeginInvoke((MethodInvoker)form.Close));

        /// <summary>
        /// A value the form saved under PropRegKeyCurrentUser, written out for the next AppDomain.
        /// </summary>
        public string SavedWindowValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PropRegKeyCurrentUser.Substring(PropRegKeyCurrentUser.IndexOf('\\') + 1), true))
            {
                key.Flush();
                return key.GetValue(name)?.ToString();
            }
        }

        private T OnForm<T>(Func<Form, T> call)
        {
            // PadDevice's private _sigCaptureForm holds an object whose own private
            // _sigCaptureForm is the Form. Reading the field through typeof(PadDevice) also works
            // when _device is a PadDeviceAlt.
            object wrapper = typeof(PadDevice).GetField("_sigCaptureForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_device);
            var form = (Form)wrapper.GetType().GetField("_sigCaptureForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
            // Form.Invoke runs the call on the form's thread, with the form as its argument, and
            // blocks until it returns.
            return (T)form.Invoke(call, form);
        }

        /// <summary>
        /// Matches the exact button text; First throws InvalidOperationException when no button has
        /// that text.
        /// </summary>
        private T OnButton<T>(string text, Func<Button, T> call) =>
            OnForm(form => call(form.Controls.OfType<Button>().First(button => button.Text == text)));

        /// <summary>
        /// keep stores the data before the line is added, both under the lock. So once WaitFor sees
        /// a line, the matching LastStatus, LastAction or signature is already set.
        /// </summary>
        private void Record(string line, Action keep)
        {
            lock (_received)
            {
                keep();
                _received.Add(line);
            }
        }
    }
}
