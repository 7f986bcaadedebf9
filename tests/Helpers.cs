/*
 * Shared setup for the UI tests. It starts and shows a main form and reads its private
 * SaveDataEdit. It builds blank save files in fresh temp folders and reads and writes big-endian
 * integers in them. It also feeds a path to the open dialog and answers a modal window from a
 * timer. The assembly attribute turns off parallel runs, because the tests share one environment
 * variable, the .ini files and the work files in the startup folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace drabedor.Tests
{
    /// <summary>
    /// Starts MainForm as Program does and answers its file dialog through the Comdlg32 stand-in.
    /// </summary>
    static class Helpers
    {
        /// <summary>
        /// File offset of the first character's maximum HP. The tests add 0x10 for the second copy
        /// that saving writes, and 4 * 0x3F40 to reach the character at list index 4.
        /// </summary>
        public const long MaxHP = 0x15CD4 + 0x08;

        public static MainForm Start()
        {
            MainForm form = new MainForm();
            // Showing the form and pumping messages once lets its load work finish before a test
            // touches its controls.
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static SaveDataEdit Edit(MainForm form)
        {
            // SaveDataEdit is a private instance field, so it is read by name through reflection;
            // renaming the field breaks every test that calls this.
            return (SaveDataEdit)typeof(MainForm).GetField("SaveDataEdit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>A scenario save of the expected size with the marker at 0x360.</summary>
        public static string NewSave()
        {
            // A zero-filled file of the size CheckSaveData accepts, with only the four marker
            // bytes set; without them the file is refused.
            byte[] data = new byte[0x55000];
            data[0x360] = 0x4E; data[0x361] = 0x4D; data[0x362] = 0x07; data[0x363] = 0xE9;
            // Each save gets its own folder, so the file name can stay fixed without clashing
            // between tests.
            string path = Path.Combine(NewFolder(), "save");
            File.WriteAllBytes(path, data);
            return path;
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drabedor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void WriteInt(string path, long address, int value)
        {
            using (FileStream s = new FileStream(path, FileMode.Open))
            {
                s.Position = address;
                // Big-endian: 1234 (0x000004D2) is written as 00 00 04 D2, and ReadInt joins the
                // bytes back in the same order. The file must already exist.
                s.Write(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }, 0, 4);
            }
        }

        public static int ReadInt(string path, long address)
        {
            byte[] d = File.ReadAllBytes(path);
            return (d[address] << 24) | (d[address + 1] << 16) | (d[address + 2] << 8) | d[address + 3];
        }

        /// <summary>Clicks the open button with the dialog answering path.</summary>
        public static void Open(MainForm form, string path)
        {
            // Set only around this click and cleared right after, so only this dialog gets the
            // path.
            Environment.SetEnvironmentVariable("COMDLG32_FILE", path);
            form.OpenFileButton.PerformClick();
            Environment.SetEnvironmentVariable("COMDLG32_FILE", null);
        }

        /// <summary>Runs act on the next modal form that opens, from inside its own loop.</summary>
        public static void WhenModal(Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, and ShowDialog keeps pumping messages, so
            // the tick runs inside the modal window's own loop. Call this before the click that
            // opens the window, because that click does not return until the window closes.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        // Stopped before act runs, so act is called once even if it opens another
                        // modal window.
                        timer.Stop();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
