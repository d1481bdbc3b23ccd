using System;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.IO.Compression;
using System.IO;
using IxteLor.Properties;

namespace ObvoMex
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            try
            {
                string str = "0.0.1";
                WebClient wc = new WebClient();
                wc.Proxy = null;
                string version = wc.DownloadString(Settings.Default.ServerUrl + "RobloxReshadeInstallerNumber.txt");
                if (version != str)
                {
                    MessageBox.Show("You Aren't On The Latest Version Of The Installer, Please Update.", "Updating Melvotix");
                    Process.Start("https://www.installer.example/roblox/rtx-shader-installer");
                    Process[] processes = Process.GetProcessesByName("IxteLor");
                    foreach (Process p in processes)
                    {
                        p.Kill();
                    }
                }
                string filepath = new WebClient().DownloadString(Settings.Default.ServerUrl + "RobloxLatestFilepath.txt");
                string path = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + filepath;
                Process.Start("https://support.example/discord");

                File.Delete(path + @"\Chaosity's Ray Tracing Preset Dark.ini");
                File.Delete(path + @"\Chaosity's Ray Tracing Preset Universal.ini");
                File.Delete(path + @"\Chaosity's Ray Tracing Preset Light.ini");
                File.Delete(path + @"\ReShade.ini");
                File.Delete(path + @"\opengl32.dll");
                if (System.IO.Directory.Exists(path + @"\reshade-shaders"))
                {
                    System.IO.Directory.Delete(path + @"\reshade-shaders", true);
                }
                DialogResult dialogResult = MessageBox.Show("Are you sure you want to Install Melvotix's RTX Preset?", "Install Melvotix RTX", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    string installPath = path;

                    new WebClient().DownloadFile(new WebClient().DownloadString(Settings.Default.ServerUrl + "RobloxReshadeDownload.txt"), Application.StartupPath + "/MelvotixReshade.zip");
                    string fileZip = Application.StartupPath + "/MelvotixReshade.zip";
                    string outputFile = installPath;
                    ZipFile.ExtractToDirectory(fileZip, outputFile);
                    File.Delete(fileZip);
                    MessageBox.Show("Melvotix's RTX Shaders successfully installed, open Roblox and Enjoy!", "Melvotix RTX");
                    Process[] processes = Process.GetProcessesByName("IxteLor");
                    foreach (Process p in processes)
                    {
                        p.Kill();
                    }
                }
                if (dialogResult == DialogResult.No)
                {
                    Process[] processes = Process.GetProcessesByName("IxteLor");
                    foreach (Process p in processes)
                    {
                        p.Kill();
                    }
                }
            }
            catch
            {
                Process.Start("https://support.example/discord");
                MessageBox.Show("The Shader Installation Process Failed, Please Join The Discord Server & Create A Ticket For Assistance.");
                Process[] processes = Process.GetProcessesByName("IxteLor");
                foreach (Process p in processes)
                {
                    p.Kill();
                }
            }
        }
    }
}
