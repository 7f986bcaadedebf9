/*
 * Runs the form's system data mode against two inputs: a .psu holding the named block behind
 * another entry, and a raw file that is the block alone. Opening copies the block into system.tmp
 * in the startup folder. Saving writes the work file back at the entry's data offset, reloading
 * rebuilds the work file from the container, and closing the form deletes it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace drabedor.Tests
{
    /// <summary>The system data view, with the settings that LoadIniFile reads from the .ini.</summary>
    public class SystemDataTests
    {
        /// <summary>
        /// Matches DataSize in the test .ini.
        /// </summary>
        const int BlockSize = 150675;
        static readonly string WorkFile = Path.Combine(Application.StartupPath, "system.tmp");

        /// <summary>A .psu entry: 512-byte header (flags, size, name), then data padded to 1024.</summary>
        public static byte[] PsuEntry(string name, byte[] data)
        {
            // Data is padded to whole 1024-byte units: 1500 bytes become 2048, so that entry is
            // 2560 bytes with its header.
            byte[] entry = new byte[512 + (data.Length + 1023) / 1024 * 1024];
            entry[0] = 0x17; entry[1] = 0x84;
            System.BitConverter.GetBytes(data.Length).CopyTo(entry, 4);
            System.Text.Encoding.ASCII.GetBytes(name).CopyTo(entry, 64);
            data.CopyTo(entry, 512);
            return entry;
        }

        public static byte[] Block()
        {
            // A varied pattern, so any shift in where the block is read or written shows up.
            return Enumerable.Range(0, BlockSize).Select(i => (byte)(i * 7)).ToArray();
        }

        [Fact]
        public void PsuContainerOpensSavesAndReloads()
        {
            byte[] other = PsuEntry("OTHER", new byte[1500]);
            byte[] psu = new byte[512].Concat(other).Concat(PsuEntry("BISLPS-25887Q", Block())).ToArray();
            // Where the named block's data starts: 512 lead + 2560 for the OTHER entry + 512
            // header = 3584.
            long start = 512 + other.Length + 512;
            string path = Path.Combine(Helpers.NewFolder(), "system.psu");
            File.WriteAllBytes(path, psu);
            using (MainForm form = Helpers.Start())
            {
                // Switching to system data first sends the dialog's path to the system data open.
                form.SystemDataButton.PerformClick();
                Helpers.Open(form, path);
                Assert.True(form.SystemTab.Enabled);
                Assert.Equal(Block(), File.ReadAllBytes(WorkFile));

                byte[] work = File.ReadAllBytes(WorkFile);
                work[10] ^= 0xFF;
                File.WriteAllBytes(WorkFile, work);
                form.SaveButton.PerformClick();
                // The saved file must differ from the original only at the flipped byte.
                psu[start + 10] ^= 0xFF;
                Assert.Equal(psu, File.ReadAllBytes(path));

                // The work file is zeroed, and reloading must restore it from the container, which
                // now holds the flipped byte.
                File.WriteAllBytes(WorkFile, new byte[BlockSize]);
                form.ReLoadButton.PerformClick();
                Assert.Equal(work, File.ReadAllBytes(WorkFile));

                form.Close();
                // Closing the form removes the work file.
                Assert.False(File.Exists(WorkFile));
            }
        }

        [Fact]
        public void RawBlockOpensAndAContainerWithoutTheEntryIsRefused()
        {
            string raw = Path.Combine(Helpers.NewFolder(), "BISLPS-25887Q");
            File.WriteAllBytes(raw, Block());
            string psu = Path.Combine(Helpers.NewFolder(), "other.psu");
            File.WriteAllBytes(psu, new byte[512].Concat(PsuEntry("OTHER", Block())).ToArray());
            using (MainForm form = Helpers.Start())
            {
                form.SystemDataButton.PerformClick();
                // A file that is the bare block, named like the entry, opens as it is.
                Helpers.Open(form, raw);
                Assert.Equal(Block(), File.ReadAllBytes(WorkFile));

                File.Delete(WorkFile);
                // A .psu whose only entry has another name is refused and leaves no work file,
                // even though its block has the right size.
                Assert.False(Helpers.Edit(form).OpenSystemDataFile(psu));
                Assert.False(File.Exists(WorkFile));
            }
        }
    }
}
