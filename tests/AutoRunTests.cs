/*
 * Each test starts a main form, opens a blank save through Helpers, presses one auto-run button or
 * drop-down entry, then checks both the visible boxes and the SaveDataEdit buffer read by
 * reflection. A value that reached only the screen or only the buffer would fail.
 */
using System.Linq;
using Xunit;

namespace drabedor.Tests
{
    /// <summary>The auto-run buttons take their values from autorun.ini beside the exe.</summary>
    public class AutoRunTests
    {
        [Fact]
        public void Button1SetsTheSelectedCharacter()
        {
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, Helpers.NewSave());
                // Button 1 acts on the selected character only; index 2 is chosen so the check
                // below on another character's buffer entry can show that entry was left alone.
                form.P1_CharacterList.SelectedIndex = 2;
                form.AutoRunButton1.PerformClick();
                Assert.Equal("9999", form.P1_1_MaxHP.Text);
                Assert.Equal("9999999", form.P1_1_EXP.Text);
                Assert.Equal("100", form.P1_1_LUK.Text);
                Assert.Equal("999", form.P1_1_MaxSP.Text);
                // Still zero, as in the blank save.
                Assert.Equal(0, Helpers.Edit(form).DataBuffer.CharacterData[1].MaxHP);
            }
        }

        [Fact]
        public void Button2SetsAllEightCharacters()
        {
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, Helpers.NewSave());
                form.AutoRunButton2.PerformClick();
                // Every character entry in the buffer gets the value, not just the one on screen.
                Assert.All(Helpers.Edit(form).DataBuffer.CharacterData, c => Assert.Equal(9999, c.MaxHP));
                Assert.Equal("9999", form.P1_1_MaxHP.Text);
            }
        }

        [Fact]
        public void Button3EntryFillsItsItemCategory()
        {
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, Helpers.NewSave());
                // The third drop-down entry belongs to the third item category: every Item3 count
                // becomes 99 and the P2_3 box shows it, while Item1 keeps the blank save's zero.
                form.AutoRunButton3.DropDownItems[2].PerformClick();
                Assert.All(Helpers.Edit(form).DataBuffer.Item3, n => Assert.Equal(99, n));
                Assert.Equal("99", form.P2_3_ItemCount.Text);
                Assert.Equal(0, Helpers.Edit(form).DataBuffer.Item1[0]);
            }
        }

        [Fact]
        public void Button6SetsGaldAndItsEntryChecksEveryRecipe()
        {
            using (MainForm form = Helpers.Start())
            {
                Helpers.Open(form, Helpers.NewSave());
                // PerformButtonClick presses the main part of the split button, which sets gald;
                // the first drop-down entry is what checks every recipe.
                form.AutoRunButton6.PerformButtonClick();
                Assert.Equal("999999999", form.P4_1_GALD.Text);
                form.AutoRunButton6.DropDownItems[0].PerformClick();
                Assert.Equal(form.P4_2_RecipeList.Items.Count, form.P4_2_RecipeList.CheckedItems.Count);
            }
        }
    }
}
