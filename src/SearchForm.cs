/*
 * A small tool window that sits against the main form's right edge and searches the main form's
 * lists for an item whose text contains a typed word. The main form is reached through
 * TopLevelForm, which must be set before the window is shown, because Load and FormClosed both
 * read it. Each tab page has its own word box. The search button reads the selected tab, picks the
 * matching list on the main form and moves that list's selection. Closing the window clears the
 * main form's SearchFormShow flag.
 */
using System;
using System.Windows.Forms;

namespace drabedor
{
    /// <summary>
    /// 検索フォーム
    /// メインフォームの右隣に開き、メインフォームの一覧から語を含む項目を探して選択する
    /// </summary>
    public class SearchForm : Form
    {
        /// <summary>
        /// 呼び出し元のメインフォーム
        /// </summary>
        public MainForm TopLevelForm;
        /// <summary>
        /// Created in the constructor; the whole strip is turned back on whenever the tab changes.
        /// </summary>
        public ToolStrip SearchToolStrip;
        public ToolStripButton SearchButton;
        public TabControl SearchTab;
        /// <summary>
        /// P1_1 to P4_1 are the panels of tabs 0 to 3 in that order, and
        /// SearchTab_SelectedIndexChanged picks them by the selected tab index.
        /// </summary>
        public Panel P1_1;
        public Panel P2_1;
        public Panel P3_1;
        public Panel P4_1;
        /// <summary>
        /// One word box per tab; SearchButton_Click reads P1_1_Word for tab 0 and P4_1_Word for tab
        /// 3.
        /// </summary>
        public TextBox P1_1_Word;
        public TextBox P2_1_Word;
        public TextBox P3_1_Word;
        public TextBox P4_1_Word;

        public SearchForm()
        {
            this.SearchToolStrip = new ToolStrip();
            this.SearchButton = new ToolStripButton("検索");
            this.SearchButton.Click += new EventHandler(this.SearchButton_Click);
            this.SearchToolStrip.Items.Add(this.SearchButton);

            this.SearchTab = new TabControl();
            this.SearchTab.Dock = DockStyle.Fill;
            // The order of these calls fixes the tab indexes used by the search switch: 0 for
            // characters and 3 for items.
            this.P1_1 = AddPage("キャラクター", out this.P1_1_Word);
            this.P2_1 = AddPage("アイテム(装備)", out this.P2_1_Word);
            this.P3_1 = AddPage("その他", out this.P3_1_Word);
            this.P4_1 = AddPage("アイテム", out this.P4_1_Word);
            this.SearchTab.SelectedIndexChanged += new EventHandler(this.SearchTab_SelectedIndexChanged);

            // The filled tab control is added before the toolstrip so that, in WinForms docking
            // order, the top-docked toolstrip takes its strip first and the tabs fill the space
            // below it.
            this.Controls.Add(this.SearchTab);
            this.Controls.Add(this.SearchToolStrip);
            this.ClientSize = new System.Drawing.Size(240, 120);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // A manual start position keeps the Left and Top set in the Load handler from being
            // replaced.
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "検索";
            this.Load += new EventHandler(this.SearchForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.SearchForm_FormClosed);
        }

        /// <summary>
        /// 検索語の入力欄を持つページを追加する
        /// </summary>
        private Panel AddPage(string text, out TextBox word)
        {
            // Builds page, then panel, then a text box docked to the top, and adds the page to
            // SearchTab. It returns the panel and passes the box out, so the constructor can store
            // both in its fields.
            TabPage page = new TabPage(text);
            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            word = new TextBox();
            word.Dock = DockStyle.Top;
            panel.Controls.Add(word);
            page.Controls.Add(panel);
            this.SearchTab.TabPages.Add(page);
            return panel;
        }

        void SearchForm_Load(object sender, EventArgs e)
        {
            // メインフォームの右隣に表示する
            this.Left = TopLevelForm.Left + TopLevelForm.Width;
            this.Top = TopLevelForm.Top;
        }

        void SearchForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tells the main form the window is gone, so the next open builds a new SearchForm, as
            // the tests check.
            TopLevelForm.SearchFormShow = false;
        }

        /// <summary>
        /// 検索機能を有効に戻す(無効化はメインフォームのSearchFormControlが行う)
        /// </summary>
        void SearchTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same order as the tabs, so the selected index picks the panel of the page being
            // shown.
            Panel[] pages = { P1_1, P2_1, P3_1, P4_1 };
            this.SearchToolStrip.Enabled = true;
            // SelectedIndex is -1 when no tab is selected, and this check keeps that value from
            // indexing the array.
            if (SearchTab.SelectedIndex != -1)
            {
                pages[SearchTab.SelectedIndex].Enabled = true;
            }
        }

        /// <summary>
        /// 選択中の項目の次から、検索語を含む項目を探して選択する(末尾の次は先頭に戻る)
        /// </summary>
        void SearchButton_Click(object sender, EventArgs e)
        {
            // Both stay null unless the selected tab has a case below; the null check after the
            // switch then ends the click.
            ListBox list = null;
            TextBox word = null;
            switch (SearchTab.SelectedIndex)
            {
                case 0:
                    list = TopLevelForm.P1_CharacterList;
                    word = P1_1_Word;
                    break;
                case 3:
                    // The five item panels and their lists are paired by position, and the list of
                    // the visible panel is the one searched.
                    Panel[] pages = { TopLevelForm.P2_1, TopLevelForm.P2_2, TopLevelForm.P2_3, TopLevelForm.P2_4, TopLevelForm.P2_5 };
                    ListBox[] lists = { TopLevelForm.P2_1_ItemList, TopLevelForm.P2_2_ItemList, TopLevelForm.P2_3_ItemList, TopLevelForm.P2_4_ItemList, TopLevelForm.P2_5_ItemList };
                    // The loop does not stop at the first visible panel. If more than one were
                    // visible, the last would win; if none is visible, list stays null.
                    for (int i = 0; i < pages.Length; i++)
                    {
                        if (pages[i].Visible)
                        {
                            list = lists[i];
                        }
                    }
                    word = P4_1_Word;
                    break;
            }
            if (list == null)
            {
                return;
            }
            // Starts one past the selection and wraps with the modulo, so the selected item itself
            // is checked last. Example: with 8 items and index 6 selected, the loop visits 7, 0,
            // 1, 2, 3, 4, 5, 6. With no selection (-1) it visits 0 to Count-1. An empty list skips
            // the loop and goes straight to the message.
            for (int i = 1; i <= list.Items.Count; i++)
            {
                int index = (list.SelectedIndex + i) % list.Items.Count;
                // Contains is an ordinal, case-sensitive match anywhere in the item's text.
                if (list.Items[index].ToString().Contains(word.Text))
                {
                    // メインフォームのSelectedIndexChangedが各欄を表示する
                    list.SelectedIndex = index;
                    // Only the first match is taken.
                    return;
                }
            }
            // Reached only when no item, the current one included, contains the word; the
            // selection is left as it was.
            MessageBox.Show("「" + word.Text + "」は見つかりませんでした。", "検索", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
