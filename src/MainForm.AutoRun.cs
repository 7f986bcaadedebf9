/*
 * Fills the save buffer held by SaveDataEdit from an INI-style settings file at AutoRunFilePath,
 * and adjusts the main form's and search form's controls. AutoRun picks its work from a numeric
 * flag: flag 0 reads a set of stats into one CharacterData entry, flags 10–17 set every slot of
 * one item-count array to a single number, 50 puts a money value into a text box, and 55 checks
 * every recipe in the list. Each value is parsed and range-checked on its own, and a value that
 * fails either step is ignored, so the old buffer or control value stays. The recipe checks land
 * on the list control, so GetCheckedListData has to run afterwards for them to reach
 * DataBuffer.Recipe. SearchFormControl narrows the search form to match the main tab that is
 * showing.
 */
using System;
using System.Windows.Forms;

namespace drabedor
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// セーブデータエディットメインのインスタンス
        /// </summary>
        SaveDataEdit SaveDataEdit = new SaveDataEdit();
        /// <summary>
        /// 各項目の編集可能フラグ格納
        /// </summary>
        private bool[] sysDataEnable = new bool[13];
        /// <summary>
        /// 各項目の編集可能フラグ格納
        /// </summary>
        private bool[] perDataEnable = new bool[13];
        /// <summary>
        /// 各項目の編集可能フラグ格納
        /// </summary>
        private bool[] dataEnable = new bool[13];
        /// <summary>
        /// 各項目の編集可能フラグ格納
        /// </summary>
        private bool[] aboutEnable = new bool[13];
        /// <summary>
        /// スキル名格納
        /// </summary>
        public string[,] SkillName = new string[9, 9];

        /// <summary>
        /// Field initializers, which create the SaveDataEdit instance, the four 13-entry flag
        /// arrays and the 9×9 SkillName table, run before this constructor body.
        /// </summary>
        public MainForm()
        {
            // Builds the form's controls; every method here reads controls such as MainTab,
            // P4_2_RecipeList or P4_1_GALD, so none may run before this call.
            InitializeComponent();
        }

        /// <summary>
        /// サーチフォーム検索機能有効無効を切り替える
        /// </summary>
        private void SearchFormControl()
        {
            // With the search form not shown, the method changes nothing at all.
            if (SearchFormShow)
            {
                // A hidden main tab control is handled like an unlisted tab: the search controls
                // are disabled.
                if (MainTab.Visible)
                {
                    // Main tab 0 selects search tab 0, main tab 1 selects search tab 3, and any
                    // other index disables the search controls.
                    switch (this.MainTab.SelectedIndex)
                    {
                        case 0:
                            this.SearchForm.SearchTab.SelectedIndex = 0;//入力値チェックはオフから戻すときに実施する

                            break;
                        case 1:
                            // The tab orders do not line up one to one: main tab 1 maps to search
                            // tab 3, not 1.
                            this.SearchForm.SearchTab.SelectedIndex = 3;//入力値チェックはオフから戻すときに実施する

                            break;
                        // Tab 2 and the default branch do the same work; this method never sets
                        // these five controls back to enabled, while cases 0 and 1 only change the
                        // selected search tab.
                        case 2:
                            this.SearchForm.SearchToolStrip.Enabled = false;
                            this.SearchForm.P1_1.Enabled = false;
                            this.SearchForm.P2_1.Enabled = false;
                            this.SearchForm.P3_1.Enabled = false;
                            this.SearchForm.P4_1.Enabled = false;
                            break;

                        default:
                            this.SearchForm.SearchToolStrip.Enabled = false;
                            this.SearchForm.P1_1.Enabled = false;
                            this.SearchForm.P2_1.Enabled = false;
                            this.SearchForm.P3_1.Enabled = false;
                            this.SearchForm.P4_1.Enabled = false;
                            break;
                    }
                }
                else
                {
                    // Same five disables as in cases 2 and default, applied because MainTab is not
                    // visible.
                    this.SearchForm.SearchToolStrip.Enabled = false;
                    this.SearchForm.P1_1.Enabled = false;
                    this.SearchForm.P2_1.Enabled = false;
                    this.SearchForm.P3_1.Enabled = false;
                    this.SearchForm.P4_1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// レシピ一覧の設定値を取得
        /// </summary>
        private void GetCheckedListData()
        {
            //画面上で編集されたデータを格納する
            for (int i = 0; i < P4_2_RecipeList.Items.Count; i++)
            {
                // Item i of the list stands for Recipe[i], so Recipe needs at least as many
                // entries as the list has items, or the write throws IndexOutOfRangeException.
                if (P4_2_RecipeList.GetItemChecked(i))
                {
                    // Checked writes 1 and unchecked writes 0; for three items with only the
                    // second checked, Recipe[0..2] becomes 0, 1, 0. Every entry up to the item
                    // count is overwritten, so earlier buffer values there are replaced.
                    SaveDataEdit.DataBuffer.Recipe[i] = 0x0001;
                }
                else
                {
                    SaveDataEdit.DataBuffer.Recipe[i] = 0x0000;
                }
            }
        }

        /// <summary>
        /// AutoRun設定ファイルからの読込処理
        /// </summary>
        /// <param name="flag">
        /// 0-キャラクター設定
        /// 10-道具所持数
        /// 11-食材所持数
        /// 12-合成素材所持数
        /// 13-武器所持数
        /// 14-サブ所持数
        /// 15-頭所持数
        /// 16-体所持数
        /// 17-装飾品所持数
        /// 50-GALD
        /// 55-レシピ
        /// </param>
        /// <param name="index">
        /// キャラクターの場合のインデックス
        /// </param>
        private void AutoRun(int flag, int index)
        {
            // wkval holds the raw string read from the file; each block reuses it, and the GALD
            // block puts it on screen exactly as read.
            string wkval = "";
            // The range check and assignment come after the conversion inside the same try, so
            // when a conversion throws, the value left from an earlier block is never used.
            int iwkval = 0;

            // Flags not listed here, such as 1–9, drop through the switch and change nothing.
            switch (flag)
            {
                // Each stat has its own try, so a missing or bad key skips only that stat. index
                // is not checked: if it lies outside CharacterData, every assignment throws, the
                // exception is swallowed, and no stat changes.
                case 0:
                    {
                        //最大HP
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "最大HP");
                            // Convert.ToInt32 throws FormatException for non-numeric text and
                            // OverflowException past the Int32 range. Both land in the empty
                            // catch, and the stat keeps its old value.
                            iwkval = Convert.ToInt32(wkval);

                            // Out-of-range values are dropped, not clamped: "120000" leaves MaxHP
                            // as it was rather than storing 99999.
                            if (iwkval >= 0 && iwkval <= 99999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].MaxHP = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //現在HP
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "現在HP");
                            iwkval = Convert.ToInt32(wkval);

                            // Current HP is bounded by the fixed 0–99999 range, not by MaxHP, so a
                            // current value above the maximum is accepted.
                            if (iwkval >= 0 && iwkval <= 99999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].NowHP = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //最大TP
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "最大TP");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 99999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].MaxTP = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //現在TP
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "現在TP");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 99999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].NowTP = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //EXP
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "EXP");
                            iwkval = Convert.ToInt32(wkval);

                            // EXP allows up to 99999999, eight digits, still well inside Int32.
                            if (iwkval >= 0 && iwkval <= 99999999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].EXP = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //物理攻撃力
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "物理攻撃力");
                            iwkval = Convert.ToInt32(wkval);

                            // Physical and magic attack, both defences, and speed share the 0–9999
                            // range.
                            if (iwkval >= 0 && iwkval <= 9999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].BATK = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //魔法攻撃力
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "魔法攻撃力");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 9999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].MATK = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //物理防御力
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "物理防御力");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 9999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].BDEF = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //魔法防御力
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "魔法防御力");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 9999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].MDEF = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //敏捷
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "敏捷");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 9999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].SPD = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //幸運
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "幸運");
                            iwkval = Convert.ToInt32(wkval);

                            // Luck has a much smaller range, 0–100.
                            if (iwkval >= 0 && iwkval <= 100)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].LUK = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        //最大SP
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "キャラクター", "最大SP");
                            iwkval = Convert.ToInt32(wkval);

                            // The value under the 最大SP key is stored in WkSP and limited to 0–999.
                            if (iwkval >= 0 && iwkval <= 999)
                            {
                                SaveDataEdit.DataBuffer.CharacterData[index].WkSP = iwkval;
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                // Flags 10–17 each set every element of one array to the same count; 道具個数=5 makes
                // every Item1 entry 5. An unreadable or out-of-range count leaves the whole array
                // untouched, never half-written.
                case 10:
                    {
                        //道具
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "アイテム", "道具個数");
                            iwkval = Convert.ToInt32(wkval);

                            // Most item kinds allow 0–15; the crafting-material count is the
                            // exception.
                            if (iwkval >= 0 && iwkval <= 15)
                            {
                                for (int i = 0; i < SaveDataEdit.DataBuffer.Item1.Length; i++)
                                {
                                    SaveDataEdit.DataBuffer.Item1[i] = iwkval;
                                }
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                case 11:
                    {
                        //食材
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "アイテム", "食材個数");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 15)
                            {
                                for (int i = 0; i < SaveDataEdit.DataBuffer.Item2.Length; i++)
                                {
                                    SaveDataEdit.DataBuffer.Item2[i] = iwkval;
                                }
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                case 12:
                    {
                        //合成素材個数
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "アイテム", "合成素材個数");
                            iwkval = Convert.ToInt32(wkval);

                            // Crafting materials allow up to 99, unlike the 15 used for the other
                            // item arrays.
                            if (iwkval >= 0 && iwkval <= 99)
                            {
                                for (int i = 0; i < SaveDataEdit.DataBuffer.Item3.Length; i++)
                                {
                                    SaveDataEdit.DataBuffer.Item3[i] = iwkval;
                                }
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                case 13:
                    {
                        //メイン個数
                        try
                        {
                            // Flags 13–17 write Item6 to Item10, so Item4 and Item5 are never set
                            // by AutoRun.
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "アイテム", "メイン個数");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 15)
                            {
                                for (int i = 0; i < SaveDataEdit.DataBuffer.Item6.Length; i++)
                                {
                                    SaveDataEdit.DataBuffer.Item6[i] = iwkval;
                                }
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                case 14:
                    {
                        //サブ個数
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "アイテム", "サブ個数");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 15)
                            {
                                for (int i = 0; i < SaveDataEdit.DataBuffer.Item7.Length; i++)
                                {
                                    SaveDataEdit.DataBuffer.Item7[i] = iwkval;
                                }
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                case 15:
                    {
                        //頭個数
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "アイテム", "頭個数");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 15)
                            {
                                for (int i = 0; i < SaveDataEdit.DataBuffer.Item8.Length; i++)
                                {
                                    SaveDataEdit.DataBuffer.Item8[i] = iwkval;
                                }
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                case 16:
                    {
                        //体個数
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "アイテム", "体個数");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 15)
                            {
                                for (int i = 0; i < SaveDataEdit.DataBuffer.Item9.Length; i++)
                                {
                                    SaveDataEdit.DataBuffer.Item9[i] = iwkval;
                                }
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                case 17:
                    {
                        //装飾個数
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "アイテム", "装飾個数");
                            iwkval = Convert.ToInt32(wkval);

                            if (iwkval >= 0 && iwkval <= 15)
                            {
                                for (int i = 0; i < SaveDataEdit.DataBuffer.Item10.Length; i++)
                                {
                                    SaveDataEdit.DataBuffer.Item10[i] = iwkval;
                                }
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }

                // The money value goes into the P4_1_GALD text box, not straight into the buffer.
                case 50:
                    {
                        /////GALD
                        try
                        {
                            wkval = IniFileHandler.GetKeyString(AutoRunFilePath, "その他", "GALD");
                            iwkval = Convert.ToInt32(wkval);

                            // 999999999 has nine digits and sits below Int32.MaxValue
                            // (2147483647), so every value in range converts without overflow.
                            if (iwkval >= 0 && iwkval <= 999999999)
                            {
                                // The text box receives the string as read, not iwkval.
                                // Convert.ToInt32 accepts surrounding spaces and a leading sign,
                                // so "+500" passes the check and is shown as "+500".
                                P4_1_GALD.Text = wkval;
                            }

                        }
                        catch
                        {
                        }
                        break;
                    }
                // This case reads nothing from the file; it checks every item in P4_2_RecipeList,
                // and the buffer sees those checks only once GetCheckedListData copies them.
                case 55:
                    {
                        /////レシピ
                        try
                        {
                            // The loop stops at Items.Count, so an empty list checks nothing and
                            // the try exits normally.
                            for (int i = 0; i < P4_2_RecipeList.Items.Count; i++)
                            {
                                P4_2_RecipeList.SetItemChecked(i, true);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// AutoRun設定対象のパスを保持
        /// </summary>
        private string AutoRunFilePath = "";
    }
}
