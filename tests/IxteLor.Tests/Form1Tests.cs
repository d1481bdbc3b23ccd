using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IxteLor.Properties;
using ObvoMex;
using Xunit;

namespace IxteLor.Tests
{
    public class Form1Tests : IDisposable
    {
        const string Server = "http://127.0.0.1:8766/";
        const string Support = "https://support.example/discord";
        const string Prompt = "Are you sure you want to Install Melvotix's RTX Preset?";
        static readonly Dictionary<string, byte[]> served = new Dictionary<string, byte[]>();
        static readonly string[] oldFiles = { "Chaosity's Ray Tracing Preset Dark.ini", "Chaosity's Ray Tracing Preset Universal.ini", "Chaosity's Ray Tracing Preset Light.ini", "ReShade.ini", "opengl32.dll", "reshade-shaders/a.fx" };
        readonly string folder = @"\IxteLorTests-" + Guid.NewGuid().ToString("N");
        readonly string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly List<string> messages = new List<string>();
        string roblox;

        static Form1Tests()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(Server);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body;
                    served.TryGetValue(context.Request.Url.AbsolutePath.Substring(1), out body);
                    context.Response.Close(body ?? new byte[0], false);
                }
            }) { IsBackground = true }.Start();
        }

        Form1 Run(string version, string answer, string server = Server)
        {
            roblox = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + folder.Replace('\\', '/');
            foreach (string file in oldFiles)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(roblox, file)));
                File.WriteAllText(Path.Combine(roblox, file), "old");
            }
            served["RobloxReshadeInstallerNumber.txt"] = Encoding.UTF8.GetBytes(version);
            served["RobloxLatestFilepath.txt"] = Encoding.UTF8.GetBytes(folder);
            served["RobloxReshadeDownload.txt"] = Encoding.UTF8.GetBytes(Server + "preset.zip");
            Settings.Default["ServerUrl"] = server;
            Environment.SetEnvironmentVariable("BROWSER_LOG", log);
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                    {
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null && box.Visible)
                        {
                            messages.Add((string)text.GetValue(box));
                            box.Controls.OfType<Button>().First(b => b.Text == answer || b.Text == "OK").PerformClick();
                        }
                    }
                };
                timer.Start();
                return new Form1();
            }
        }

        public void Dispose()
        {
            Directory.Delete(roblox, true);
            File.Delete(log);
        }

        void AssertOpened(params string[] pages)
        {
            string[] opened = new string[0];
            for (int i = 0; i < 50 && opened.Length < pages.Length; i++, Thread.Sleep(100))
            {
                opened = File.Exists(log) ? File.ReadAllLines(log) : opened;
            }
            Assert.Equal(pages.OrderBy(p => p), opened.OrderBy(p => p));
        }

        [Fact]
        public void YesCleansAndInstallsTheServedPreset()
        {
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(archive.CreateEntry("ReShade.ini").Open()))
            {
                writer.Write("served");
            }
            served["preset.zip"] = zip.ToArray();
            Run("0.0.1", "Yes");
            Assert.Equal(new[] { "ReShade.ini" }, Directory.GetFileSystemEntries(roblox).Select(Path.GetFileName));
            Assert.Equal("served", File.ReadAllText(Path.Combine(roblox, "ReShade.ini")));
            Assert.False(File.Exists(Application.StartupPath + "/MelvotixReshade.zip"));
            Assert.Equal(new[] { Prompt, "Melvotix's RTX Shaders successfully installed, open Roblox and Enjoy!" }, messages);
            AssertOpened(Support);
        }

        [Fact]
        public void NoCleansInstallsNothingAndLeavesTheDesignedWindow()
        {
            Form1 form = Run("0.0.1", "No");
            Assert.Empty(Directory.GetFileSystemEntries(roblox));
            Assert.Equal(new[] { Prompt }, messages);
            Assert.Equal("If You See This Message, The Installer Failed. Contact Melvotix For Help.", form.Controls[0].Text);
            AssertOpened(Support);
        }

        [Fact]
        public void OtherVersionAsksToUpdate()
        {
            Run("0.0.2", "No");
            Assert.Equal(new[] { "You Aren't On The Latest Version Of The Installer, Please Update.", Prompt }, messages);
            AssertOpened("https://www.installer.example/roblox/rtx-shader-installer", Support);
        }

        [Fact]
        public void UnreachableServerFails()
        {
            Run("0.0.1", "No", "http://127.0.0.1:1/");
            Assert.Equal(new[] { "The Shader Installation Process Failed, Please Join The Discord Server & Create A Ticket For Assistance." }, messages);
            AssertOpened(Support);
        }
    }
}
