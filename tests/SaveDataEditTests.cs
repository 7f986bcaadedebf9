/*
 * Checks SaveDataEdit on its own and through the form. It refuses a file without the marker, and
 * it shows where edited SP, party top and recipe flags land in the file. It also fails LoadIniFile
 * on a bad number in the .ini beside the test exe.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace drabedor.Tests
{
    public class SaveDataEditTests
    {
        [Fact]
        public void CheckSaveDataRefusesAFileWithoutTheMarker()
        {
            SaveDataEdit edit = new SaveDataEdit();
            Assert.True(edit.CheckSaveData(Helpers.NewSave()));
            string other = Path.Combine(Helpers.NewFolder(), "other");
            // Same size as a valid save but all zeros, so only the missing marker can cause the
            // refusal; the stored path is then left empty.
            File.WriteAllBytes(other, new byte[0x55000]);
            Assert.False(edit.CheckSaveData(other));
            Assert.Equal("", edit.SaveDataFilePath);
        }

        [Fact]
        public void SaveStoresSpPartyTopAndRecipeBits()
        {
            string save = Helpers.NewSave();
            // The word at 0x18184 is the one the MaxSP box edits; the word before it starts at 50.
            Helpers.WriteInt(save, 0x18180, 50);
            Helpers.WriteInt(save, 0x18184, 100);
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, save);
                form.P1_1_MaxSP.Text = "120";
                form.P4_1_PartyTop.SelectedIndex = 2;
                form.P4_2_RecipeList.SetItemChecked(0, true);
                form.P4_2_RecipeList.SetItemChecked(7, true);
                // The form is disposed at the end of the using block, so the file is read only
                // after saving has finished.
                form.SaveButton.PerformClick();
            }
            // Raising max SP from 100 to 120 raises the word before it by the same 20: 50 + 20 =
            // 70.
            Assert.Equal(70, Helpers.ReadInt(save, 0x18180));
            Assert.Equal(120, Helpers.ReadInt(save, 0x18184));
            // Party top index 2 is stored as 3.
            Assert.Equal(3, Helpers.ReadInt(save, 0x112AC));
            // Recipe n sets bit n + 1 of the first word: recipes 0 and 7 give 0x002 | 0x100 =
            // 0x102, and the next word stays 0.
            Assert.Equal(0x00000102, Helpers.ReadInt(save, 0x14C90));
            Assert.Equal(0, Helpers.ReadInt(save, 0x14C94));
        }

        [Fact]
        public void LoadIniFileFailsOnAValueThatIsNotANumber()
        {
            string ini = Path.Combine(Application.StartupPath, "drabedor.Tests.ini");
            string text = File.ReadAllText(ini);
            try
            {
                // DataSize=big is not a number, so loading fails and IniFilePath is left empty;
                // finally puts the original text back.
                File.WriteAllText(ini, text.Replace("DataSize=150675", "DataSize=big"));
                SaveDataEdit edit = new SaveDataEdit();
                Assert.False(edit.LoadIniFile());
                Assert.Equal("", edit.IniFilePath);
            }
            finally
            {
                File.WriteAllText(ini, text);
            }
        }
    }
}
