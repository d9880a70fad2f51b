using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AT32MCU_AddOn_ToIAR.Tests
{
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder, and Dispose
        /// removes it.
        /// </summary>
        private readonly string dest = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly FormMain form = new FormMain();

        public FormMainTests()
        {
            // PerformClick does nothing unless the button can be selected, which requires the form
            // to be visible.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            if (Directory.Exists(dest))
                Directory.Delete(dest, true);
        }

        private static T Field<T>(FormMain owner, string name)
        {
            // Reaches private controls by field name, so renaming a designer field breaks these
            // tests with a null reference.
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private T Field<T>(string name)
        {
            return Field<T>(form, name);
        }

        private string Start(string path)
        {
            Field<TextBox>("textBox1").Text = path;
            Field<Button>("button_Start").PerformClick();
            // The label is read right after the click, so the whole run must complete inside the
            // click handler.
            return Field<Label>("label_finish").Text;
        }

        private string SelriRix(string category)
        {
            return Path.Combine(dest, "arm", "config", category, "SelriRix");
        }

        private int FileCount()
        {
            return Directory.GetFiles(Path.Combine(dest, "arm", "config"), "*", SearchOption.AllDirectories).Length;
        }

        // Clicks the button and closes the modal dialog it opens; returns that dialog's title.
        private string ClickThroughDialog(string button)
        {
            string title = null;
            // A Windows Forms timer ticks through the message loop, which the modal dialog keeps
            // pumping while PerformClick blocks.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToArray snapshots the list because closing a form changes OpenForms during the
                // loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                {
                    // Stopping on the first dialog keeps a later tick from seeing another one.
                    timer.Stop();
                    title = dialog.Text;
                    dialog.Close();
                }
            };
            timer.Start();
            Field<Button>(button).PerformClick();
            timer.Dispose();
            // Stays null if no dialog appeared before the click returned.
            return title;
        }

        [Fact]
        public void StartInstallsAllFilesInTheirLayout()
        {
            Assert.Equal("IAR Setup has performed all requested operations successfully", Start(dest));

            Assert.Equal(594, FileCount());
            Assert.True(File.Exists(Path.Combine(SelriRix("debugger"), "AT32.ProbeScript")));
            Assert.True(File.Exists(Path.Combine(SelriRix("devices"), "AT32F415", "AT32F415K8U7-4_v2.i79")));
            Assert.True(File.Exists(Path.Combine(SelriRix("flashloader"), "AT32F415", "AT32F415K8U7-4", "FlashAT32F415K8U7-4.board")));
            Assert.True(File.Exists(Path.Combine(SelriRix("linker"), "AT32F437xM.icf")));
            ProgressBar bar = Field<ProgressBar>("progressBar1");
            Assert.Equal(bar.Maximum, bar.Value);
            Assert.Equal("100%", Field<Label>("label_persent").Text);
            Assert.Equal("Finish", Field<Button>("button_Start").Text);
        }

        [Fact]
        public void FinishAndCancelCloseTheWindow()
        {
            Start(dest);
            Field<Button>("button_Start").PerformClick();
            Assert.True(form.IsDisposed);

            using (FormMain other = new FormMain())
            {
                other.Show();
                Field<Button>(other, "button_Cancel").PerformClick();
                Assert.True(other.IsDisposed);
            }
        }

        [Fact]
        public void EmptyDestinationShowsErrorAndWritesNothing()
        {
            Field<TextBox>("textBox1").Text = "";

            Assert.Equal("Error", ClickThroughDialog("button_Start"));
            Assert.Equal(0, Field<ProgressBar>("progressBar1").Value);
            Assert.Equal("", Field<Label>("label_finish").Text);
            Assert.Equal("Start", Field<Button>("button_Start").Text);
        }

        [Fact]
        public void FailedRunReportsFailureAndRetryInstallsAll()
        {
            Directory.CreateDirectory(Path.Combine(dest, "arm", "config"));
            string blocker = Path.Combine(dest, "arm", "config", "linker");
            File.WriteAllText(blocker, "");

            Assert.Equal("IAR Setup has failed", Start(dest));
            // A plain file named "linker" blocks that folder, so its 26 files fail while every
            // other category still installs; the blocker counts as one file.
            Assert.Equal(594 - 26 + 1, FileCount());
            Assert.Equal("Start", Field<Button>("button_Start").Text);

            File.Delete(blocker);
            Assert.Equal("IAR Setup has performed all requested operations successfully", Start(dest));
            Assert.Equal(594, FileCount());
        }

        [Theory]
        [InlineData("old.i79", true)]
        [InlineData("old_v2.i79", false)]
        public void OldDeviceFoldersAreArchivedUnlessAlreadyV2(string oldFile, bool archived)
        {
            string family = Path.Combine(SelriRix("devices"), "AT32F403");
            Directory.CreateDirectory(family);
            File.WriteAllText(Path.Combine(family, oldFile), "");

            Start(dest);

            string archive = Path.Combine(SelriRix("devices"), "AT32F4xx_V1");
            Assert.Equal(archived, File.Exists(Path.Combine(archive, "AT32F403", oldFile)));
            Assert.Equal(archived, Directory.Exists(archive));
            Assert.False(File.Exists(Path.Combine(family, oldFile)));
            Assert.True(File.Exists(Path.Combine(family, "AT32F403CBT6_v2.i79")));
        }

        // Writes InstallPath under a new Locations subkey and returns the box of a new FormMain.
        // With afterKeyWithoutPath, subkeys without InstallPath are added until one is listed first.
        private static string DestinationFromRegistry(string installPath, bool afterKeyWithoutPath = false)
        {
            // Writing under HKEY_LOCAL_MACHINE needs administrator rights for these tests.
            string locations = "software\\IAR Systems\\Embedded Workbench\\5.0\\Locations\\";
            string subKey = Path.GetRandomFileName();
            List<string> created = new List<string> { subKey };
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(locations + subKey))
                    key.SetValue("InstallPath", installPath);
                // Adds empty subkeys until one is enumerated before the real key, so the form must
                // skip keys that lack InstallPath.
                while (afterKeyWithoutPath && !ListedBefore(locations, created.Last(), subKey))
                {
                    created.Add(Path.GetRandomFileName());
                    Registry.LocalMachine.CreateSubKey(locations + created.Last()).Close();
                }
                using (FormMain other = new FormMain())
                    return Field<TextBox>(other, "textBox1").Text;
            }
            finally
            {
                // Runs even when reading the form throws, so no test subkey is left behind.
                foreach (string name in created)
                    Registry.LocalMachine.DeleteSubKeyTree(locations + name);
            }
        }

        // Whether the registry lists subkey first before subkey second under key.
        private static bool ListedBefore(string key, string first, string second)
        {
            using (RegistryKey opened = Registry.LocalMachine.OpenSubKey(key))
            {
                string[] names = opened.GetSubKeyNames();
                // IndexOf gives -1 for a missing name, which counts as listed first.
                return Array.IndexOf(names, first) < Array.IndexOf(names, second);
            }
        }

        [Fact]
        public void DestinationComesFromRegistryWhenTheFolderExists()
        {
            Directory.CreateDirectory(dest);

            Assert.Equal(dest, DestinationFromRegistry(dest));
            // A registry path whose folder does not exist leaves the box empty.
            Assert.Equal("", DestinationFromRegistry(dest + "-missing"));
            Assert.Equal(dest, DestinationFromRegistry(dest, true));
        }

        [Fact]
        public void CancelledBrowseKeepsTheDestination()
        {
            Field<TextBox>("textBox1").Text = dest;

            // A non-null title proves the folder dialog opened; closing it acts as a cancel.
            Assert.NotNull(ClickThroughDialog("button_Browse"));
            Assert.Equal(dest, Field<TextBox>("textBox1").Text);
        }
    }
}
