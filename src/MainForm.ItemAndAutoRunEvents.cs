/*
 * Keeps the in-memory save data (SaveDataEdit.DataBuffer) and the form controls in step for the
 * item, party and gold pages. Each item page pairs a list with a count box. Selecting a list entry
 * loads the stored value into the box, and editing the box writes the value back at the same
 * index. ReadDataViewFlag is the shared state that separates these two directions: a handler that
 * fills a control raises it first, so the control's own change handler returns without writing
 * anything back. The AutoRun buttons call AutoRun with a mode number and a character index, then
 * re-run list handlers so the boxes show the updated values.
 */
using System;
using System.Windows.Forms;

namespace drabedor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Writes the count box into Item2 at the list's selected index. The guard skips the write
        /// while a handler is filling the box from the buffer, and when no entry is selected, where
        /// index -1 would be out of range for the array.
        /// </summary>
        private void P2_2_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P2_2_ItemList.SelectedIndex == -1)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Item2[P2_2_ItemList.SelectedIndex] = IsNumeric(P2_2_ItemCount, 15, 0);
        }

        /// <summary>
        /// Loads the Item3 count for the selected entry into its count box. The tooltip shows the
        /// entry text, which the list may be too narrow to display in full.
        /// </summary>
        private void P2_3_ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P2_3_ItemList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P2_3_ItemList, P2_3_ItemList.Items[P2_3_ItemList.SelectedIndex].ToString());

            // The flag must be raised before Text is assigned, because that assignment fires
            // P2_3_ItemCount_TextChanged synchronously. Without the flag, the handler would
            // immediately parse the box and store that result back into Item3. It must be lowered
            // again before returning, or every later user edit would be dropped.
            SaveDataEdit.ReadDataViewFlag = true;
            P2_3_ItemCount.Text = (this.SaveDataEdit.DataBuffer.Item3[P2_3_ItemList.SelectedIndex]).ToString();
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        private void P2_3_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P2_3_ItemList.SelectedIndex == -1)
            {
                return;
            }

            // Item3 is the only table here whose IsNumeric call passes 99 instead of 15 as its
            // first numeric argument. The other item tables all use 15 and 0.
            this.SaveDataEdit.DataBuffer.Item3[P2_3_ItemList.SelectedIndex] = IsNumeric(P2_3_ItemCount, 99, 0);
        }

        private void P2_4_ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P2_4_ItemList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P2_4_ItemList, P2_4_ItemList.Items[P2_4_ItemList.SelectedIndex].ToString());

            SaveDataEdit.ReadDataViewFlag = true;
            P2_4_ItemCount.Text = (this.SaveDataEdit.DataBuffer.Item4[P2_4_ItemList.SelectedIndex]).ToString();
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        private void P2_4_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P2_4_ItemList.SelectedIndex == -1)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Item4[P2_4_ItemList.SelectedIndex] = IsNumeric(P2_4_ItemCount, 15, 0);
        }

        private void P2_5_ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P2_5_ItemList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P2_5_ItemList, P2_5_ItemList.Items[P2_5_ItemList.SelectedIndex].ToString());

            SaveDataEdit.ReadDataViewFlag = true;
            P2_5_ItemCount.Text = (this.SaveDataEdit.DataBuffer.Item5[P2_5_ItemList.SelectedIndex]).ToString();
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        private void P2_5_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P2_5_ItemList.SelectedIndex == -1)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Item5[P2_5_ItemList.SelectedIndex] = IsNumeric(P2_5_ItemCount, 15, 0);
        }

        /// <summary>
        /// Shows only the panel whose position matches the selected tab. For example, index 2
        /// leaves just P3_3 visible. Any index outside 0–4 matches no case, so every panel keeps
        /// its current visibility.
        /// </summary>
        private void P3_Tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (P3_Tab.SelectedIndex)
            {
                case 0:
                    {
                        P3_1.Visible = true;
                        P3_2.Visible = false;
                        P3_3.Visible = false;
                        P3_4.Visible = false;
                        P3_5.Visible = false;
                        break;
                    }
                case 1:
                    {
                        P3_1.Visible = false;
                        P3_2.Visible = true;
                        P3_3.Visible = false;
                        P3_4.Visible = false;
                        P3_5.Visible = false;
                        break;
                    }
                case 2:
                    {
                        P3_1.Visible = false;
                        P3_2.Visible = false;
                        P3_3.Visible = true;
                        P3_4.Visible = false;
                        P3_5.Visible = false;
                        break;
                    }
                case 3:
                    {
                        P3_1.Visible = false;
                        P3_2.Visible = false;
                        P3_3.Visible = false;
                        P3_4.Visible = true;
                        P3_5.Visible = false;
                        break;
                    }
                case 4:
                    {
                        P3_1.Visible = false;
                        P3_2.Visible = false;
                        P3_3.Visible = false;
                        P3_4.Visible = false;
                        P3_5.Visible = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Follows the same load pattern as the page-2 lists, but reads Item6. P3_2 through P3_5
        /// below map in turn to Item7 through Item10.
        /// </summary>
        private void P3_1_ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_1_ItemList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P3_1_ItemList, P3_1_ItemList.Items[P3_1_ItemList.SelectedIndex].ToString());

            SaveDataEdit.ReadDataViewFlag = true;
            P3_1_ItemCount.Text = (this.SaveDataEdit.DataBuffer.Item6[P3_1_ItemList.SelectedIndex]).ToString();
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        /// <summary>
        /// Each page-3 count box writes into the same ItemN array its list reads from. If the
        /// pairing between list, box and array changes on one side, the other side must change to
        /// match, or values land in another table.
        /// </summary>
        private void P3_1_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_1_ItemList.SelectedIndex == -1)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Item6[P3_1_ItemList.SelectedIndex] = IsNumeric(P3_1_ItemCount, 15, 0);
        }

        private void P3_2_ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_2_ItemList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P3_2_ItemList, P3_2_ItemList.Items[P3_2_ItemList.SelectedIndex].ToString());

            SaveDataEdit.ReadDataViewFlag = true;
            P3_2_ItemCount.Text = (this.SaveDataEdit.DataBuffer.Item7[P3_2_ItemList.SelectedIndex]).ToString();
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        private void P3_2_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_2_ItemList.SelectedIndex == -1)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Item7[P3_2_ItemList.SelectedIndex] = IsNumeric(P3_2_ItemCount, 15, 0);
        }

        private void P3_3_ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_3_ItemList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P3_3_ItemList, P3_3_ItemList.Items[P3_3_ItemList.SelectedIndex].ToString());

            SaveDataEdit.ReadDataViewFlag = true;
            P3_3_ItemCount.Text = (this.SaveDataEdit.DataBuffer.Item8[P3_3_ItemList.SelectedIndex]).ToString();
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        private void P3_3_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_3_ItemList.SelectedIndex == -1)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Item8[P3_3_ItemList.SelectedIndex] = IsNumeric(P3_3_ItemCount, 15, 0);
        }

        private void P3_4_ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_4_ItemList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P3_4_ItemList, P3_4_ItemList.Items[P3_4_ItemList.SelectedIndex].ToString());

            SaveDataEdit.ReadDataViewFlag = true;
            P3_4_ItemCount.Text = (this.SaveDataEdit.DataBuffer.Item9[P3_4_ItemList.SelectedIndex]).ToString();
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        private void P3_4_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_4_ItemList.SelectedIndex == -1)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Item9[P3_4_ItemList.SelectedIndex] = IsNumeric(P3_4_ItemCount, 15, 0);
        }

        private void P3_5_ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_5_ItemList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P3_5_ItemList, P3_5_ItemList.Items[P3_5_ItemList.SelectedIndex].ToString());

            SaveDataEdit.ReadDataViewFlag = true;
            P3_5_ItemCount.Text = (this.SaveDataEdit.DataBuffer.Item10[P3_5_ItemList.SelectedIndex]).ToString();
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        private void P3_5_ItemCount_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P3_5_ItemList.SelectedIndex == -1)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Item10[P3_5_ItemList.SelectedIndex] = IsNumeric(P3_5_ItemCount, 15, 0);
        }

        /// <summary>
        /// Same panel switching as the page-3 tabs, but with two panels. An index other than 0 or 1
        /// leaves both panels as they are.
        /// </summary>
        private void P4_Tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (P4_Tab.SelectedIndex)
            {
                case 0:
                    {
                        P4_1.Visible = true;
                        P4_2.Visible = false;
                        break;
                    }
                case 1:
                    {
                        P4_1.Visible = false;
                        P4_2.Visible = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// The gold value has no list index to check, so only the reload flag guards the write.
        /// IsNumeric here receives 999999999 and 0 rather than the small item values.
        /// </summary>
        private void P4_1_GALD_TextChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.GALD = IsNumeric(P4_1_GALD, 999999999, 0);
        }

        /// <summary>
        /// The ring choice is stored as the list position itself, narrowed to a byte. The combo
        /// box's item order therefore has to match the value stored in the save data.
        /// </summary>
        private void P4_1_Ring_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.Ring = (byte)P4_1_Ring.SelectedIndex;
        }

        /// <summary>
        /// PartyTop also stores the raw SelectedIndex, so reordering the combo box items would
        /// change the value written to the save.
        /// </summary>
        private void P4_1_PartyTop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }

            this.SaveDataEdit.DataBuffer.PartyTop = P4_1_PartyTop.SelectedIndex;
        }

        /// <summary>
        /// Moves the stored party value for the selected slot into P4_1_PartySelect. The flag stops
        /// P4_1_PartySelect_SelectedIndexChanged from treating this load as a user choice and
        /// reassigning slots.
        /// </summary>
        private void P4_1_PartyList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P4_1_PartyList.SelectedIndex == -1)
            {
                return;
            }

            MainTip.SetToolTip(P4_1_PartyList, P4_1_PartyList.Items[P4_1_PartyList.SelectedIndex].ToString());

            SaveDataEdit.ReadDataViewFlag = true;
            P4_1_PartySelect.SelectedIndex = this.SaveDataEdit.DataBuffer.Party[P4_1_PartyList.SelectedIndex];
            SaveDataEdit.ReadDataViewFlag = false;
            SearchFormControl();
        }

        /// <summary>
        /// Assigns the chosen entry to the selected party slot and keeps every non-zero entry in at
        /// most one slot. Index 0 is exempt from that check, so several slots can hold it at once.
        /// </summary>
        private void P4_1_PartySelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag || P4_1_PartyList.SelectedIndex == -1)
            {
                return;
            }

            // Before the assignment, any slot that already holds the same non-zero value is reset
            // to 0, and its list text becomes item 0's text. For example, with Party = {3, 5, 0}
            // and slot 2 selected, choosing 5 clears slot 1 to 0, and the next lines then set slot
            // 2 to 5, giving {3, 0, 5}.
            if (P4_1_PartySelect.SelectedIndex != 0)
            {
                // The scan also covers the selected slot itself. If that slot already holds the
                // value, it is briefly cleared and then restored by the assignment after the loop.
                for (int z = 0; z < this.SaveDataEdit.DataBuffer.Party.Length; z++)
                {
                    if (P4_1_PartySelect.SelectedIndex == this.SaveDataEdit.DataBuffer.Party[z])
                    {
                        this.SaveDataEdit.DataBuffer.Party[z] = 0;
                        P4_1_PartyList.Items[z] = P4_1_PartySelect.Items[0].ToString();
                    }
                }
            }
            // The list text is set from the chosen entry so the visible party list matches the
            // buffer without a reload. Party stores the index, and the list shows that index's
            // text.
            this.SaveDataEdit.DataBuffer.Party[P4_1_PartyList.SelectedIndex] = P4_1_PartySelect.SelectedIndex;
            P4_1_PartyList.Items[P4_1_PartyList.SelectedIndex] = P4_1_PartySelect.Items[P4_1_PartySelect.SelectedIndex].ToString();
        }

        private void PS1_1_Robot_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }
        }

        private void PS1_1_Character_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }
        }

        private void PS1_1_Word_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }
        }

        private void PS1_1_Sound_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }
        }

        private void PS1_1_Scenario_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }
        }

        private void PS1_1_SPMode_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SaveDataEdit.ReadDataViewFlag)
            {
                return;
            }
        }

        // トトカルチョペナルティ
        private void AutoRunButton1_Click(object sender, EventArgs e)
        {
            // After AutoRun changes the selected character's data, the character list handler is
            // called directly to redisplay the result. That handler expects the current selection
            // to still be valid.
            AutoRun(0, P1_CharacterList.SelectedIndex);
            P1_CharacterList_SelectedIndexChanged(sender, e);
        }

        // 一括トトカルチョペナルティ解除
        private void AutoRunButton2_Click(object sender, EventArgs e)
        {
            // Runs mode 0 for every character index in CharacterData, not only the selected one.
            // The single refresh afterwards redraws just the character currently selected in the
            // list.
            for (int z = 0; z < this.SaveDataEdit.DataBuffer.CharacterData.Length; z++)
            {
                AutoRun(0, z);
            }

            P1_CharacterList_SelectedIndexChanged(sender, e);
        }

        // 全て自動で短縮
        private void AutoRunButton3_ButtonClick(object sender, EventArgs e)
        {
            // Runs modes 10, 11 and 12 in turn for the selected character, the same calls made one
            // at a time by AutoRun3_01 to AutoRun3_03. The refreshes only happen after all three
            // have finished.
            AutoRun(10, P1_CharacterList.SelectedIndex);
            AutoRun(11, P1_CharacterList.SelectedIndex);
            AutoRun(12, P1_CharacterList.SelectedIndex);

            // The handlers are called directly because the list selection has not changed, so no
            // SelectedIndexChanged event would fire to reload the count boxes. Each handler still
            // returns early if its list has no selection.
            P2_1_ItemList_SelectedIndexChanged(sender, e);
            P2_2_ItemList_SelectedIndexChanged(sender, e);
            P2_3_ItemList_SelectedIndexChanged(sender, e);
        }

        // 身体パーツ系リンクスロットを自動で短縮
        private void AutoRun3_01_Click(object sender, EventArgs e)
        {
            // Each single-mode button pairs one AutoRun mode with the list handler whose view it
            // refreshes. Adding a mode means choosing both the number and the handler to call.
            AutoRun(10, P1_CharacterList.SelectedIndex);
            P2_1_ItemList_SelectedIndexChanged(sender, e);
        }

        // 小装備系リンクスロットを自動で短縮
        private void AutoRun3_02_Click(object sender, EventArgs e)
        {
            AutoRun(11, P1_CharacterList.SelectedIndex);
            P2_2_ItemList_SelectedIndexChanged(sender, e);
        }

        // 武器系リンクスロットを自動で短縮
        private void AutoRun3_03_Click(object sender, EventArgs e)
        {
            AutoRun(12, P1_CharacterList.SelectedIndex);
            P2_3_ItemList_SelectedIndexChanged(sender, e);
        }

        // 頭部カテゴリーを自動で短縮
        private void AutoRun3_04_Click(object sender, EventArgs e)
        {
            // Modes 13 to 17 belong to the page-3 category lists, one mode per list from P3_1 to
            // P3_5. Each button refreshes only its own list.
            AutoRun(13, P1_CharacterList.SelectedIndex);
            P3_1_ItemList_SelectedIndexChanged(sender, e);
        }

        // 両腕カテゴリーを自動で短縮
        private void AutoRun3_05_Click(object sender, EventArgs e)
        {
            AutoRun(14, P1_CharacterList.SelectedIndex);
            P3_2_ItemList_SelectedIndexChanged(sender, e);
        }

        // 両足カテゴリーを自動で短縮
        private void AutoRun3_06_Click(object sender, EventArgs e)
        {
            AutoRun(15, P1_CharacterList.SelectedIndex);
            P3_3_ItemList_SelectedIndexChanged(sender, e);
        }

        // 片手装備カテゴリーを自動で短縮
        private void AutoRun3_07_Click(object sender, EventArgs e)
        {
            AutoRun(16, P1_CharacterList.SelectedIndex);
            P3_4_ItemList_SelectedIndexChanged(sender, e);
        }

        // 両手装備カテゴリーを自動で短縮
        private void AutoRun3_08_Click(object sender, EventArgs e)
        {
            AutoRun(17, P1_CharacterList.SelectedIndex);
            P3_5_ItemList_SelectedIndexChanged(sender, e);
        }

        // 一括をコピーに短縮
        private void AutoRunButton6_ButtonClick(object sender, EventArgs e)
        {
            // Runs AutoRun with mode 50 on the selected character.
            AutoRun(50, P1_CharacterList.SelectedIndex);
        }

        // スキルリンクをコピーに短縮
        private void AutoRun6_01_Click(object sender, EventArgs e)
        {
            // Runs AutoRun with mode 55 on the selected character.
            AutoRun(55, P1_CharacterList.SelectedIndex);
        }
    }
}
