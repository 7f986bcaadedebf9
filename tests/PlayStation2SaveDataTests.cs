/*
 * Builds .dm2, .mem and .psu container files in temp folders. Each test checks that
 * PlayStation2SaveData finds the entry named by DataName with the expected size and copies its
 * data to a work file in the startup folder. It also checks that the work file is written back to
 * the same place in the container. The work file name is fixed, so Data deletes it before every
 * use.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace drabedor.Tests
{
    /// <summary>The container scans; the .psu scan past a padded entry is in SystemDataTests.</summary>
    public class PlayStation2SaveDataTests
    {
        const string Name = "BISLPS-25887Q";
        /// <summary>
        /// 300 bytes of a varied pattern, so data copied from a wrong offset would not match.
        /// </summary>
        static readonly byte[] Block = Enumerable.Range(0, 300).Select(i => (byte)(i * 3 + 1)).ToArray();
        static readonly string WorkFile = Path.Combine(Application.StartupPath, "rule.tmp");

        static PlayStation2SaveData Data(string path)
        {
            // Otherwise a work file left over from another test could satisfy the checks.
            File.Delete(WorkFile);
            PlayStation2SaveData data = new PlayStation2SaveData();
            data.SaveDataFilePath = path;
            data.DataName = Name;
            // DataSize is the entry size that must match; WorkFileSize is the size the work file
            // is made to and checked against.
            data.DataSize = Block.Length;
            data.WorkFileName = "rule.tmp";
            data.WorkFileSize = Block.Length;
            return data;
        }

        static string Write(string fileName, params byte[][] parts)
        {
            string path = Path.Combine(Helpers.NewFolder(), fileName);
            File.WriteAllBytes(path, parts.SelectMany(p => p).ToArray());
            return path;
        }

        /// <summary>A .dm2/.mem entry: 0x80-byte header (its length, name, size, flags), then data.</summary>
        static byte[] Entry(string name, byte[] data)
        {
            byte[] entry = new byte[0x80 + data.Length];
            entry[0] = 0x80;
            System.Text.Encoding.ASCII.GetBytes(name).CopyTo(entry, 2);
            // The data length is stored as four bytes at offset 66, in BitConverter's byte order.
            BitConverter.GetBytes(data.Length).CopyTo(entry, 66);
            entry[78] = 0x84; entry[79] = 0x17;
            data.CopyTo(entry, 0x80);
            return entry;
        }

        [Fact]
        public void Dm2AndMemScansFindTheirEntry()
        {
            byte[] lead = new byte[] { 0x08, 0, 0, 0, 0, 0, 0, 0 };
            // Each skipped record is 20 bytes, with 0x10 in its first byte.
            byte[] skipped = new byte[] { 0x10, 0, 0, 0 }.Concat(new byte[0x10]).ToArray();
            byte[] entries = Entry("OTHER", new byte[100]).Concat(Entry(Name, Block)).Concat(new byte[4]).ToArray();

            // The .dm2 file puts five such records ahead of the bytes the .mem file starts with.
            // In both files an OTHER entry comes before the named one, so the scan has to step
            // past an entry of another name.
            PlayStation2SaveData dm2 = Data(Write("save.dm2", skipped, skipped, skipped, skipped, skipped, new byte[4], lead, entries));
            Assert.True(dm2.CreateWorkFile());
            Assert.Equal(Block, File.ReadAllBytes(WorkFile));

            PlayStation2SaveData mem = Data(Write("save.mem", new byte[4], lead, entries));
            Assert.True(mem.CreateWorkFile());
            Assert.Equal(Block, File.ReadAllBytes(WorkFile));
        }

        [Fact]
        public void AnotherNameOrSizeGivesNoWorkFile()
        {
            byte[] lead = new byte[512];
            // The name matches, but the size is 200 instead of 300.
            Assert.False(Data(Write("size.psu", lead, SystemDataTests.PsuEntry(Name, new byte[200]))).CreateWorkFile());
            // The size matches, but the name differs; neither case creates the work file.
            Assert.False(Data(Write("name.psu", lead, SystemDataTests.PsuEntry("BISLPS-00000X", Block))).CreateWorkFile());
            Assert.False(File.Exists(WorkFile));
        }

        [Fact]
        public void SaveTakesAWorkFileOfItsSizeAndRefusesAnotherLength()
        {
            byte[] psu = new byte[512].Concat(SystemDataTests.PsuEntry(Name, Block)).ToArray();
            string path = Write("save.psu", psu);
            PlayStation2SaveData data = Data(path);
            // The work file is 0x20 bytes longer than the block, and the block sits at offset
            // 0x10.
            data.WorkFileSize = Block.Length + 0x20;
            data.WorkFileDataStartAddress = 0x10;
            Assert.True(data.CreateWorkFile());
            byte[] work = File.ReadAllBytes(WorkFile);
            // Flips work byte 0x10 + 5, which is byte 5 of the block.
            work[0x10 + 5] ^= 0xFF;
            File.WriteAllBytes(WorkFile, work);
            Assert.True(data.SaveWorkFile());
            // In the .psu the block starts after the 512-byte lead and the 512-byte entry header,
            // so the same byte is 1024 + 5; the rest of the file must be unchanged.
            psu[1024 + 5] ^= 0xFF;
            Assert.Equal(psu, File.ReadAllBytes(path));

            // A work file one byte longer than WorkFileSize is refused, and the container is left
            // as it was.
            File.WriteAllBytes(WorkFile, new byte[Block.Length + 0x21]);
            Assert.False(data.SaveWorkFile());
            Assert.Equal(psu, File.ReadAllBytes(path));
        }
    }
}
