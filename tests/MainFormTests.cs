/*
 * Drives MainForm end to end on blank save files: startup state, opening, saving, reloading, the
 * about panel, the search window and the data slot dialog. Values are put into the file with
 * Helpers.WriteInt before or after opening, then compared with the boxes and with the file
 * afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace drabedor.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartShowsTheWindowWithItsListsAndTitle()
        {
            using (MainForm form = Helpers.Start())
            {
                Assert.True(form.Visible);
                // The window title comes from SaveDataEdit, and the lists are filled at startup
                // with 8 characters and 41 recipes. The tabs stay disabled until a file is open.
                Assert.Equal(Helpers.Edit(form).GetGameTitle(), form.Text);
                Assert.Equal(8, form.P1_CharacterList.Items.Count);
                Assert.Equal(41, form.P4_2_RecipeList.Items.Count);
                Assert.NotNull(form.OpenFileButton.Image);
                Assert.False(form.MainTab.Enabled);
            }
        }

        [Fact]
        public void OpenShowsTheSavedValues()
        {
            string save = Helpers.NewSave();
            Helpers.WriteInt(save, Helpers.MaxHP, 1234);
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, save);
                Assert.True(form.MainTab.Enabled);
                Assert.Equal("1234", form.P1_1_MaxHP.Text);
                // After opening, the title ends with the opened file's name in square brackets.
                Assert.EndsWith("[save]", form.Text);
            }
            // A 64-bit process may have a handle past 32 bits.
            Environment.SetEnvironmentVariable("COMDLG32_FILE", save);
            // CommonDialog is called directly here, outside any form.
            Assert.Equal(save, new CommonDialog().OpenFileDialog(new IntPtr(0x80001234), "", "", ""));
            Environment.SetEnvironmentVariable("COMDLG32_FILE", null);
        }

        [Fact]
        public void SaveWritesTheEditedValueInBothPlaces()
        {
            string save = Helpers.NewSave();
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, save);
                form.P1_1_MaxHP.Text = "4321";
                form.SaveButton.PerformClick();
                Assert.Equal(4321, Helpers.ReadInt(save, Helpers.MaxHP));
                // Saving writes the value at MaxHP and again 0x10 bytes later, and the box still
                // shows it after the save.
                Assert.Equal(4321, Helpers.ReadInt(save, Helpers.MaxHP + 0x10));
                Assert.Equal("4321", form.P1_1_MaxHP.Text);
            }
        }

        [Fact]
        public void ReloadReadsTheFileAgain()
        {
            string save = Helpers.NewSave();
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, save);
                // The file is changed after opening without the form knowing, so only a fresh read
                // can show 777.
                Helpers.WriteInt(save, Helpers.MaxHP, 777);
                form.ReLoadButton.PerformClick();
                Assert.Equal("777", form.P1_1_MaxHP.Text);
            }
        }

        [Fact]
        public void AboutTurnsTheButtonsOffAndBack()
        {
            using (MainForm form = Helpers.Start())
            {
                form.AboutButton.PerformClick();
                Assert.True(form.AboutPanel.Visible);
                // While the about panel is up, the file and system data buttons are off; a second
                // click hides the panel and turns them back on.
                Assert.False(form.OpenFileButton.Enabled);
                Assert.False(form.SystemDataButton.Enabled);
                form.AboutButton.PerformClick();
                Assert.False(form.AboutPanel.Visible);
                Assert.True(form.OpenFileButton.Enabled);
                Assert.True(form.SystemDataButton.Enabled);
            }
        }

        [Fact]
        public void SearchSelectsTheMatchingCharacterAndOpensAgainAfterClosing()
        {
            string save = Helpers.NewSave();
            // Characters are 0x3F40 bytes apart, so this is the maximum HP of the character at
            // list index 4.
            Helpers.WriteInt(save, Helpers.MaxHP + 4 * 0x3F40, 444);
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, save);
                form.OpenSearchWindowButton.PerformClick();
                SearchForm search = form.SearchForm;
                // The Load handler placed the window against the main form's right edge.
                Assert.Equal(form.Left + form.Width, search.Left);
                // The word is the whole text of item 4; the search starts after the selected item
                // 0, stops at 4, and that character's values then fill the boxes.
                search.P1_1_Word.Text = form.P1_CharacterList.Items[4].ToString();
                search.SearchButton.PerformClick();
                Assert.Equal(4, form.P1_CharacterList.SelectedIndex);
                Assert.Equal("444", form.P1_1_MaxHP.Text);

                search.Close();
                // Closing clears SearchFormShow, and the next click builds a new, visible window.
                Assert.False(form.SearchFormShow);
                form.OpenSearchWindowButton.PerformClick();
                Assert.NotSame(search, form.SearchForm);
                Assert.True(form.SearchForm.Visible);
                form.SearchForm.Close();
            }
        }

        [Fact]
        public void DataSelectOkReloadsTheSlotAndCancelChangesNothing()
        {
            string save = Helpers.NewSave();
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, save);
                Helpers.WriteInt(save, Helpers.MaxHP, 555);
                // Cancel leaves the flag at 0 and keeps the values loaded before the file was
                // changed.
                Helpers.WhenModal(f => ((DataSelectForm)f).DataSelectCancelButton.PerformClick());
                form.DataSelectButton.PerformClick();
                Assert.Equal(0, form.DataSelectFlag);
                Assert.Equal("0", form.P1_1_MaxHP.Text);

                // OK reloads slot 0 from the file, so the 555 written after opening shows up and
                // the flag becomes 1.
                Helpers.WhenModal(f => ((DataSelectForm)f).DataSelectOKButton.PerformClick());
                form.DataSelectButton.PerformClick();
                Assert.Equal(1, form.DataSelectFlag);
                Assert.Equal(0, form.SaveDataNo);
                Assert.Equal("555", form.P1_1_MaxHP.Text);
            }
        }
    }
}
