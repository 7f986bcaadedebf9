/*
 * Checks the rules MainForm applies to input: the cap on an item count, shortening text to whole
 * Shift_JIS characters, keeping a member in one party slot, skipping out-of-range auto-run values,
 * refusing an empty data slot and reporting a search with no match. Modal windows are answered
 * through Helpers.WhenModal, armed before the click that opens them.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace drabedor.Tests
{
    public class MainFormRuleTests
    {
        [Fact]
        public void CountBoxCapsWhatIsTypedAndEmptiesOnLetters()
        {
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, Helpers.NewSave());
                // Setting Text runs the box's change handling at once: 20 is above this box's
                // limit, so 15 is shown and stored.
                form.P2_1_ItemCount.Text = "20";
                Assert.Equal("15", form.P2_1_ItemCount.Text);
                Assert.Equal(15, Helpers.Edit(form).DataBuffer.Item1[0]);
                // Text that is not a number empties the box and stores 0.
                form.P2_1_ItemCount.Text = "x";
                Assert.Equal("", form.P2_1_ItemCount.Text);
                Assert.Equal(0, Helpers.Edit(form).DataBuffer.Item1[0]);
            }
        }

        [Fact]
        public void TextIsShortenedToWholeShiftJisCharacters()
        {
            using (MainForm form = Helpers.Start())
            {
                TextBox box = new TextBox();
                box.Text = "あいう";
                // IsStringLength is private and is called by reflection with a limit of 5 bytes.
                // Each of the three characters takes 2 bytes in Shift_JIS, 6 in all, so the cut
                // keeps two characters (4 bytes) rather than half of the third.
                object text = typeof(MainForm).GetMethod("IsStringLength", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { box, 5 });
                Assert.Equal("あい", text);
            }
        }

        [Fact]
        public void ChoosingAMemberAlreadyInThePartyEmptiesItsOtherSlot()
        {
            string save = Helpers.NewSave();
            // Member 1 goes in the first party slot and member 2 in the second.
            Helpers.WriteInt(save, 0x112B0, 1);
            Helpers.WriteInt(save, 0x112B4, 2);
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, save);
                form.P4_1_PartyList.SelectedIndex = 2;
                // Putting member 1 into slot 2 moves it there and empties the first slot, which
                // gives 0, 2, 1.
                form.P4_1_PartySelect.SelectedIndex = 1;
                Assert.Equal(new[] { 0, 2, 1, 0, 0, 0, 0, 0 }, Helpers.Edit(form).DataBuffer.Party);
                // Slot 0 now shows the select list's first entry, and slot 2 shows member 1's
                // entry.
                Assert.Equal(form.P4_1_PartySelect.Items[0], form.P4_1_PartyList.Items[0]);
                Assert.Equal(form.P4_1_PartySelect.Items[1], form.P4_1_PartyList.Items[2]);
            }
        }

        [Fact]
        public void AutoRunValueOutOfRangeLeavesTheField()
        {
            string ini = Path.Combine(Application.StartupPath, "autorun.ini");
            string text = File.ReadAllText(ini);
            string save = Helpers.NewSave();
            Helpers.WriteInt(save, Helpers.MaxHP, 1234);
            try
            {
                // 100000 is outside what the HP box takes, so button 1 leaves the saved 1234 in
                // place, while the other values of the same entry, such as current HP, are still
                // applied.
                File.WriteAllText(ini, text.Replace("最大HP=9999", "最大HP=100000"));
                using (MainForm form = Helpers.Start())
                {
                    Helpers.Open(form, save);
                    form.AutoRunButton1.PerformClick();
                    Assert.Equal("1234", form.P1_1_MaxHP.Text);
                    Assert.Equal("9999", form.P1_1_NowHP.Text);
                }
            }
            finally
            {
                // Restoring the file in finally keeps the other auto-run tests on the original
                // values even when an assert fails.
                File.WriteAllText(ini, text);
            }
        }

        [Fact]
        public void DataSelectOfASlotWithoutDataShowsItsErrorAndCloses()
        {
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, Helpers.NewSave());
                string message = null;
                Helpers.WhenModal(f =>
                {
                    // The outer action runs inside the data select window and arms the inner one
                    // before clicking OK, so the message box raised by that click is caught and
                    // its caption recorded.
                    Helpers.WhenModal(box => { message = box.Text; box.Close(); });
                    ((DataSelectForm)f).DataList.SelectedIndex = 1;
                    ((DataSelectForm)f).DataSelectOKButton.PerformClick();
                });
                form.DataSelectButton.PerformClick();
                // Slot 1 of a blank save holds no data: the error is shown, the main tab turns off
                // and SaveDataNo stays 0.
                Assert.Equal("Error", message);
                Assert.False(form.MainTab.Enabled);
                Assert.Equal(0, form.SaveDataNo);
            }
        }

        [Fact]
        public void SearchWithoutAMatchSaysSoAndKeepsTheSelection()
        {
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, Helpers.NewSave());
                form.OpenSearchWindowButton.PerformClick();
                // A word that no character name contains, so the not-found message must appear.
                form.SearchForm.P1_1_Word.Text = "#";
                bool shown = false;
                Helpers.WhenModal(box => { shown = true; box.Close(); });
                form.SearchForm.SearchButton.PerformClick();
                Assert.True(shown);
                // The selection is still the first character.
                Assert.Equal(0, form.P1_CharacterList.SelectedIndex);
                form.SearchForm.Close();
            }
        }
    }
}
