using System;
using System.Windows.Forms;
using System.IO;

namespace drabedor
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region フォーム

		/// <summary>
		/// フォームをロードするときの処理です。
		/// </summary>
		/// <param name="sender">イベントの送信元</param>
		/// <param name="e">イベント引数</param>
		void MainForm_Load(object sender, EventArgs e)
		{
			// SaveDataEditにMainFormを設定
			this.SaveDataEdit.MainForm = this;

			// 設定ファイルの読み込み
			this.SaveDataEdit.LoadIniFile();

			// ゲームタイトルの設定
			this.SaveDataEdit.SetGameTitle("Tales of Vesperia");

			// フォームの大きさの設定
			this.Text = this.SaveDataEdit.GetGameTitle();
			// This keeps the client area at exactly 350 whatever the border and title bar cost.
			// For example, if Height is 400 and ClientSize.Height is 362, the frame is 38, so
			// Height becomes 388.
			this.Height = this.Height - ClientSize.Height + 350;
			// Width works the same way, giving a client area 350 wide.
			this.Width = this.Width - ClientSize.Width + 350;

			// フォームの位置を設定
			this.Left = (Screen.AllScreens[0].Bounds.Width - this.Width) / 2;
			// The form is centred on the first entry of Screen.AllScreens, using only that
			// screen's width and height.
			this.Top = (Screen.AllScreens[0].Bounds.Height - this.Height) / 2;

			// タブの設定
			MainTab.Left = 0;
			// The tab control starts under the tool strip and fills the rest of the client area.
			// This needs the client size set by the lines above.
			MainTab.Top = MainToolStrip.Height;
			MainTab.Height = ClientSize.Height - MainToolStrip.Height;
			MainTab.Width = ClientSize.Width;
			MainTab.Enabled = false;
			MainTab.Refresh();

			// システムデータタブの設定
			SystemTab.Left = MainTab.Left;
			// The system tab takes exactly the same bounds as MainTab and starts hidden and
			// disabled.
			SystemTab.Top = MainTab.Top;
			SystemTab.Height = MainTab.Height;
			SystemTab.Width = MainTab.Width;
			SystemTab.Visible = false;
			SystemTab.Enabled = false;

			// 読込後に有効化するタブ
			this.dataEnable[0] = true;
			this.dataEnable[1] = false;
			this.dataEnable[2] = false;
			this.dataEnable[3] = false;
			this.dataEnable[4] = false;
			this.dataEnable[5] = false;
			this.dataEnable[6] = false;
			this.dataEnable[7] = false;
			this.dataEnable[8] = false;
			this.dataEnable[9] = false;
			this.dataEnable[10] = false;
			this.dataEnable[11] = true;
			this.dataEnable[12] = false;

			this.sysDataEnable[0] = true;
			this.sysDataEnable[1] = false;
			this.sysDataEnable[2] = false;
			this.sysDataEnable[3] = false;
			this.sysDataEnable[4] = false;
			this.sysDataEnable[5] = false;
			this.sysDataEnable[6] = false;
			this.sysDataEnable[7] = false;
			this.sysDataEnable[8] = false;
			this.sysDataEnable[9] = false;
			this.sysDataEnable[10] = false;
			this.sysDataEnable[11] = true;
			this.sysDataEnable[12] = false;

			this.perDataEnable[0] = true;
			this.perDataEnable[1] = false;
			this.perDataEnable[2] = false;
			this.perDataEnable[3] = false;
			this.perDataEnable[4] = false;
			this.perDataEnable[5] = false;
			this.perDataEnable[6] = false;
			this.perDataEnable[7] = false;
			this.perDataEnable[8] = false;
			this.perDataEnable[9] = false;
			this.perDataEnable[10] = false;
			this.perDataEnable[11] = true;
			this.perDataEnable[12] = false;

			// ソフト情報表示時のタブの有効状態
			this.aboutEnable[0] = false;
			this.aboutEnable[1] = false;
			this.aboutEnable[2] = false;
			this.aboutEnable[3] = false;
			this.aboutEnable[4] = false;
			this.aboutEnable[5] = false;
			this.aboutEnable[6] = false;
			this.aboutEnable[7] = false;
			this.aboutEnable[8] = false;
			this.aboutEnable[9] = false;
			this.aboutEnable[10] = false;
			this.aboutEnable[11] = false;
			this.aboutEnable[12] = false;

			// 自動改造設定ファイルの保存場所を取得
			this.AutoRunFilePath = Application.StartupPath;
			// A backslash is added only when StartupPath does not already end in one. For example,
			// "C:\Tools" becomes "C:\Tools\autorun.ini".
			if (this.AutoRunFilePath.Substring(
				this.AutoRunFilePath.Length - 1, 1) != @"\")
				this.AutoRunFilePath += @"\";
			this.AutoRunFilePath += "autorun.ini";

			// 自動改造設定ファイルの存在チェック
			if (!System.IO.File.Exists(AutoRunFilePath))
			{
				// A missing file only shows a message and sets errorFlag. The rest of the layout
				// below still runs.
				MessageBox.Show("自動改造設定ファイルの読み込みに失敗しました。",
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

				this.errorFlag = true;
			}

			// ソフト情報タブの設定
			AboutPanel.Left = MainTab.DisplayRectangle.Left;
			// MainToolStrip.Height is added because MainTab sits below the tool strip. This lines
			// the panel up with the inside of MainTab's first page.
			AboutPanel.Top = MainToolStrip.Height + MainTab.DisplayRectangle.Top;
			AboutPanel.Height = MainTab.TabPages[0].Height;
			AboutPanel.Width = MainTab.TabPages[0].Width;

			// The icon is inset by half its own size. A 32-pixel icon lands at 16, 16.
			AboutIcon.Left = AboutIcon.Width / 2;
			AboutIcon.Top = AboutIcon.Height / 2;

			// The text is set before the Top calculation below reads AboutSoftwareName.Height, so
			// an auto-sized label is measured with its final two lines.
			AboutSoftwareName.Text = this.SaveDataEdit.GetGameTitle() + " \nSaveData改造ツール Ver1.10";
			// The name starts half an icon width to the right of the icon. With a 32-pixel icon at
			// 16, it starts at 64.
			AboutSoftwareName.Left = AboutIcon.Left + AboutIcon.Width + AboutIcon.Width / 2;
			// This centres the name vertically against the icon.
			AboutSoftwareName.Top = AboutIcon.Top + (AboutIcon.Height - AboutSoftwareName.Height) / 2;

			// 見た目をきれいにするための線

			// 線 - 横 1行目
			AboutLine1_1.Text = "";
			// Without turning AutoSize off, the label would size itself to its font and ignore the
			// 1-pixel height. The empty text plus a 1-pixel height turns the label into a drawn
			// line.
			AboutLine1_1.AutoSize = false;
			AboutLine1_1.Left = 0;
			AboutLine1_1.Top = AboutIcon.Top + AboutIcon.Height + AboutIcon.Height / 2;
			// This keeps the top line on an odd row so the pair sits on odd and even rows. For
			// example, a Top of 48 becomes 47, and the second line goes to 48.
			if (AboutLine1_1.Top % 2 == 0) // 線が2行になるようであれば調整
				AboutLine1_1.Top = AboutLine1_1.Top - 1;
			AboutLine1_1.Height = 1;
			AboutLine1_1.Width = AboutPanel.Width;
			AboutLine1_2.Text = "";
			AboutLine1_2.AutoSize = false;
			AboutLine1_2.Left = AboutLine1_1.Left;
			AboutLine1_2.Top = AboutLine1_1.Top + 1;
			AboutLine1_2.Height = AboutLine1_1.Height;
			AboutLine1_2.Width = AboutLine1_1.Width;

			// 情報テキスト
			AboutInfoText.Left = AboutIcon.Left;
			// The text starts two icon heights below the icon's top. The separator at 1.5 icon
			// heights falls in between.
			AboutInfoText.Top = AboutIcon.Top + AboutIcon.Height * 2;
			AboutInfoText.Text = "Copyright (C) ToolAuthor" +
				"\nMicrosoft Visual C# 2008 Express Edition" +
				"\n\n作者はこのプログラムを使用したことで発生する" +
				"\nあらゆる損害に対する責任を負わないものとします。" +
				"\nすべて自己責任で使用してください。";

			// 基本データ
			#region 基本データ

			// P1切替ボタンを押したら呼び出されるタブ
			#region P1切替ボタン

			P1_Tab.Height = MainTab.DisplayRectangle.Top + P1_Tab.Padding.Y;
			P1_Tab.Width = MainTabPage1.Width;
			P1_Tab.Refresh(); // どうやってもタブが1行になるので強引に修正

			// This loop narrows the strip one pixel at a time until its tabs wrap to a second row.
			// The width where wrapping starts is the narrowest width, plus a margin, that still
			// fits every tab on one row.
			while (P1_Tab.RowCount == 1)
				P1_Tab.Width = P1_Tab.Width - 1;

			// This steps back past the wrap point by Padding.X + 1. For example, if wrapping
			// starts at 300 and Padding.X is 6, the width becomes 307, just wide enough for a
			// single row.
			P1_Tab.Width = P1_Tab.Width + (P1_Tab.Padding.X + 1);
			// The second page is removed only after measuring, so the width still reflects two
			// tabs. This needs at least two pages, or RemoveAt throws.
			P1_Tab.TabPages.RemoveAt(1);

			// One page is left after the removal, so half the two-tab width is enough. Integer
			// division drops an odd pixel: 307 becomes 153.
			P1_Tab.Width = P1_Tab.Width / 2;
			// This anchors the strip to the bottom-right corner of the page.
			P1_Tab.Left = MainTabPage1.Width - P1_Tab.Width;
			P1_Tab.Top = MainTabPage1.Height - P1_Tab.Height;

			// 見た目をきれいにするための線 - 横 5行目

			P1_Line1_1.Text = "";
			P1_Line1_1.AutoSize = false;
			P1_Line1_1.Left = 0;
			// The separator is placed two paddings above the strip, so it sits just above the tab
			// headers.
			P1_Line1_1.Top = P1_Tab.Top - P1_Tab.Padding.Y * 2; // ちょっと強引
			P1_Line1_1.Height = 1;
			P1_Line1_1.Width = MainTabPage1.Width;
			P1_Line1_2.Text = "";
			P1_Line1_2.AutoSize = false;
			P1_Line1_2.Left = P1_Line1_1.Left;
			P1_Line1_2.Top = P1_Line1_1.Top + 1;
			P1_Line1_2.Height = P1_Line1_1.Height;
			P1_Line1_2.Width = P1_Line1_1.Width;

			#endregion

			// 基本データのキャラクター項目タブ
			// 初期化
			#region キャラクター項目タブの位置と大きさ等の初期化

			// キャラクター一覧
			P1_CharacterList.Height = P1_CharacterList.Height - // リストボックスの項目欄
				P1_CharacterList.ClientSize.Height + P1_CharacterList.ClientSize.Height * 8;
			// Each half gets the page width less a 2-pixel gap, halved with integer division. For
			// example, 344 becomes 171.
			P1_CharacterList.Width = (MainTabPage1.Width - 2) / 2;
			P1_CharacterList.Left = 0;
			P1_CharacterList.Top = 0;

			// ページ
			P1_1.Width = MainTabPage1.ClientSize.Width;
			P1_1.Height = MainTabPage1.ClientSize.Height;
			P1_1.Left = 0;
			P1_1.Top = 0;
			P1_1.Visible = true;

			P1_2.Width = P1_1.Width;
			P1_2.Height = P1_1.Height;
			P1_2.Left = P1_1.Left;
			P1_2.Top = P1_1.Top;
			P1_2.Visible = false;

			P1_3.Width = P1_1.Width;
			P1_3.Height = P1_1.Height;
			P1_3.Left = P1_1.Left;
			P1_3.Top = P1_1.Top;
			P1_3.Visible = false;

			// P1 > 1
			P1_1_MaxHPLabel.Left = P1_1.ClientSize.Width - P1_CharacterList.Width + 2;
			P1_1_MaxHPLabel.Top = 0;
			// Integer division happens before the multiply. For example, 173 / 5 * 2 is 68,
			// whereas 173 * 2 / 5 would be 69.
			P1_1_MaxHP.Width = P1_CharacterList.Width / 5 * 2;
			P1_1_MaxHP.Left = P1_1.ClientSize.Width - P1_1_MaxHP.Width;
			P1_1_MaxHP.Top = P1_1_MaxHPLabel.Top;

			P1_1_NowHPLabel.Left = P1_1_MaxHPLabel.Left;
			P1_1_NowHPLabel.Top = P1_1_MaxHP.Top + P1_1_MaxHP.Height;
			P1_1_NowHP.Width = P1_1_MaxHP.Width;
			P1_1_NowHP.Left = P1_1_MaxHP.Left;
			P1_1_NowHP.Top = P1_1_NowHPLabel.Top;

			P1_1_MaxTPLabel.Left = P1_1_MaxHPLabel.Left;
			P1_1_MaxTPLabel.Top = P1_1_NowHP.Top + P1_1_NowHP.Height;
			P1_1_MaxTP.Width = P1_1_MaxHP.Width;
			P1_1_MaxTP.Left = P1_1_MaxHP.Left;
			P1_1_MaxTP.Top = P1_1_MaxTPLabel.Top;

			P1_1_NowTPLabel.Left = P1_1_MaxHPLabel.Left;
			P1_1_NowTPLabel.Top = P1_1_MaxTP.Top + P1_1_MaxTP.Height;
			P1_1_NowTP.Width = P1_1_MaxHP.Width;
			P1_1_NowTP.Left = P1_1_MaxHP.Left;
			P1_1_NowTP.Top = P1_1_NowTPLabel.Top;

			P1_1_EXPLabel.Left = P1_1_MaxHPLabel.Left;
			P1_1_EXPLabel.Top = P1_1_NowTP.Top + P1_1_NowTP.Height;
			P1_1_EXP.Width = P1_1_MaxHP.Width;
			P1_1_EXP.Left = P1_1_MaxHP.Left;
			P1_1_EXP.Top = P1_1_EXPLabel.Top;

			// キャラクター一覧と経験値欄の下の方から並べる
			P1_1_BATKLabel.Left = 0;
			// The attack rows start under whichever ends lower, the HP–EXP column or the character
			// list, so they overlap neither.
			if (P1_1_EXP.Top + P1_1_EXP.Height > P1_CharacterList.Top + P1_CharacterList.Height)
				P1_1_BATKLabel.Top = P1_1_EXP.Top + P1_1_EXP.Height;
			else
				P1_1_BATKLabel.Top = P1_CharacterList.Top + P1_CharacterList.Height;
			P1_1_BATK.Width = P1_1_MaxHP.Width;
			// This right-aligns the left-column fields to the list's right edge.
			P1_1_BATK.Left = P1_CharacterList.Width - P1_1_BATK.Width;
			P1_1_BATK.Top = P1_1_BATKLabel.Top;

			P1_1_MATKLabel.Left = P1_1_MaxHPLabel.Left;
			P1_1_MATKLabel.Top = P1_1_BATKLabel.Top;
			P1_1_MATK.Width = P1_1_MaxHP.Width;
			P1_1_MATK.Left = P1_1_MaxHP.Left;
			P1_1_MATK.Top = P1_1_MATKLabel.Top;

			P1_1_BDEFLabel.Left = P1_1_BATKLabel.Left;
			P1_1_BDEFLabel.Top = P1_1_BATK.Top + P1_1_BATK.Height;
			P1_1_BDEF.Width = P1_1_MaxHP.Width;
			P1_1_BDEF.Left = P1_1_BATK.Left;
			P1_1_BDEF.Top = P1_1_BDEFLabel.Top;

			P1_1_MDEFLabel.Left = P1_1_MaxHPLabel.Left;
			P1_1_MDEFLabel.Top = P1_1_MATK.Top + P1_1_MATK.Height;
			P1_1_MDEF.Width = P1_1_MaxHP.Width;
			P1_1_MDEF.Left = P1_1_MaxHP.Left;
			P1_1_MDEF.Top = P1_1_MDEFLabel.Top;

			P1_1_SPDLabel.Left = P1_1_BATKLabel.Left;
			P1_1_SPDLabel.Top = P1_1_BDEF.Top + P1_1_BDEF.Height;
			P1_1_SPD.Width = P1_1_MaxHP.Width;
			P1_1_SPD.Left = P1_1_BATK.Left;
			P1_1_SPD.Top = P1_1_SPDLabel.Top;

			P1_1_LUKLabel.Left = P1_1_MaxHPLabel.Left;
			P1_1_LUKLabel.Top = P1_1_MDEF.Top + P1_1_MDEF.Height;
			P1_1_LUK.Width = P1_1_MaxHP.Width;
			P1_1_LUK.Left = P1_1_MaxHP.Left;
			P1_1_LUK.Top = P1_1_LUKLabel.Top;

			P1_1_MaxSPLabel.Left = P1_1_MaxHPLabel.Left;
			P1_1_MaxSPLabel.Top = P1_1_LUK.Top + P1_1_LUK.Height;
			P1_1_MaxSP.Width = P1_1_MaxHP.Width;
			P1_1_MaxSP.Left = P1_1_MaxHP.Left;
			P1_1_MaxSP.Top = P1_1_MaxSPLabel.Top;

			// P1 > 2
			P1_2_SkillList.Height = P1_2_SkillList.Height -
				P1_2_SkillList.ClientSize.Height + P1_2_SkillList.ClientSize.Height * 12;
			P1_2_SkillList.Width = P1_CharacterList.Width;
			P1_2_SkillList.Left = 0;
			// The skill list starts where the character list ends, leaving that many rows free
			// above it.
			P1_2_SkillList.Top = P1_CharacterList.Top + P1_CharacterList.Height;

			P1_2_SLvLabel.Left = P1_1.ClientSize.Width - P1_CharacterList.Width + 2;
			P1_2_SLvLabel.Top = P1_2_SkillList.Top;
			P1_2_SLv.Width = P1_1_MaxHP.Width;
			P1_2_SLv.Left = P1_2.ClientSize.Width - P1_2_SLv.Width;
			P1_2_SLv.Top = P1_2_SLvLabel.Top;

			// P1 > 3
			P1_3_Pilot1.Width = P1_3.ClientSize.Width - P1_1_MaxHPLabel.Left;
			P1_3_Pilot1.Left = P1_3.ClientSize.Width - P1_3_Pilot1.Width;
			P1_3_Pilot1.Top = 0;

			P1_3_Pilot2.Width = P1_3_Pilot1.Width;
			P1_3_Pilot2.Left = P1_3_Pilot1.Left;
			P1_3_Pilot2.Top = P1_3_Pilot1.Top + P1_3_Pilot1.Height;

			P1_3_Pilot3.Width = P1_3_Pilot1.Width;
			P1_3_Pilot3.Left = P1_3_Pilot1.Left;
			P1_3_Pilot3.Top = P1_3_Pilot2.Top + P1_3_Pilot2.Height;

			P1_3_Pilot4.Width = P1_3_Pilot1.Width;
			P1_3_Pilot4.Left = P1_3_Pilot1.Left;
			P1_3_Pilot4.Top = P1_3_Pilot3.Top + P1_3_Pilot3.Height;

			#endregion

			// P2切替ボタンを押したら呼び出されるタブ
			#region P2切替ボタン

			P2_Tab.TabPages.RemoveAt(4); // 無駄にタブが5行になるので強引に「DEF」を外す
			P2_Tab.Height = MainTab.DisplayRectangle.Top + P2_Tab.Padding.Y;
			P2_Tab.Width = MainTabPage1.Width;
			P2_Tab.Refresh();
			_ = P2_Tab.Handle; // Monoではハンドル作成後でないとRowCountが数えられない
			// This loop works like the P1_Tab one: shrink until the tabs wrap, then widen by
			// Padding.X + 1.
			while (P2_Tab.RowCount == 1)
				P2_Tab.Width = P2_Tab.Width - 1;
			P2_Tab.Width = P2_Tab.Width + (P2_Tab.Padding.X + 1);
			// The added margin can push the strip wider than the page it sits in, so the width is
			// capped at the page width.
			if (P2_Tab.Width > MainTabPage1.Width)
				P2_Tab.Width = MainTabPage1.Width;

			P2_Tab.Left = MainTabPage1.Width - P2_Tab.Width;
			P2_Tab.Top = MainTabPage1.Height - P2_Tab.Height;

			// 見た目をきれいにするための線 - 横 5行目

			P2_Line1_1.Text = "";
			P2_Line1_1.AutoSize = false;
			P2_Line1_1.Left = 0;
			P2_Line1_1.Top = P2_Tab.Top - P2_Tab.Padding.Y * 2; // ちょっと強引
			P2_Line1_1.Height = 1;
			P2_Line1_1.Width = MainTabPage1.Width;
			P2_Line1_2.Text = "";
			P2_Line1_2.AutoSize = false;
			P2_Line1_2.Left = P2_Line1_1.Left;
			P2_Line1_2.Top = P2_Line1_1.Top + 1;
			P2_Line1_2.Height = P2_Line1_1.Height;
			P2_Line1_2.Width = P2_Line1_1.Width;

			#endregion
			
			// 基本データのアイテム項目タブ
			// 初期化
			#region イテム項目タブの位置と大きさ等の初期化

			// ページ

			P2_1.Width = P1_1.Width;
			P2_1.Height = P1_1.Height;
			P2_1.Left = 0;
			P2_1.Top = 0;
			P2_1.Visible = true;

			P2_2.Width = P2_1.Width;
			P2_2.Height = P2_1.Height;
			P2_2.Left = P2_1.Left;
			P2_2.Top = P2_1.Top;
			P2_2.Visible = false;

			P2_3.Width = P2_1.Width;
			P2_3.Height = P2_1.Height;
			P2_3.Left = P2_1.Left;
			P2_3.Top = P2_1.Top;
			P2_3.Visible = false;

			P2_4.Width = P2_1.Width;
			P2_4.Height = P2_1.Height;
			P2_4.Left = P2_1.Left;
			P2_4.Top = P2_1.Top;
			P2_4.Visible = false;

			P2_5.Width = P2_1.Width;
			P2_5.Height = P2_1.Height;
			P2_5.Left = P2_1.Left;
			P2_5.Top = P2_1.Top;
			P2_5.Visible = false;
			
			// P2 > 1
			P2_1_ItemList.Height = P2_1_ItemList.Height - // リストボックスの項目欄
				P2_1_ItemList.ClientSize.Height + P2_1_ItemList.ClientSize.Height * 22;
			P2_1_ItemList.Width = (MainTabPage1.Width - 2) / 2; // リストボックスの選択欄
			P2_1_ItemList.Left = 0;
			P2_1_ItemList.Top = 0;

			P2_1_ItemCountLabel.Left = P2_1.ClientSize.Width - P2_1_ItemList.Width + 2;
			P2_1_ItemCountLabel.Top = 0;
			P2_1_ItemCount.Width = P1_1_MaxHP.Width;
			// The right edge is taken from P1_1. P2_1's width was copied from P1_1's width above.
			P2_1_ItemCount.Left = P1_1.ClientSize.Width - P2_1_ItemCount.Width;
			P2_1_ItemCount.Top = P2_1_ItemCountLabel.Top;

			// P2 > 2
			P2_2_ItemList.Height = P2_2_ItemList.Height -
				P2_2_ItemList.ClientSize.Height + P2_2_ItemList.ClientSize.Height * 22;
			P2_2_ItemList.Width = (MainTabPage1.Width - 2) / 2;
			P2_2_ItemList.Left = 0;
			P2_2_ItemList.Top = 0;

			P2_2_ItemCountLabel.Left = P2_2.ClientSize.Width - P2_2_ItemList.Width + 2;
			P2_2_ItemCountLabel.Top = 0;
			P2_2_ItemCount.Width = P1_1_MaxHP.Width;
			P2_2_ItemCount.Left = P1_1.ClientSize.Width - P2_2_ItemCount.Width;
			P2_2_ItemCount.Top = P2_2_ItemCountLabel.Top;

			// P2 > 3
			P2_3_ItemList.Height = P2_3_ItemList.Height -
				P2_3_ItemList.ClientSize.Height + P2_3_ItemList.ClientSize.Height * 22;
			P2_3_ItemList.Width = (MainTabPage1.Width - 2) / 2;
			P2_3_ItemList.Left = 0;
			P2_3_ItemList.Top = 0;

			P2_3_ItemCountLabel.Left = P2_3.ClientSize.Width - P2_3_ItemList.Width + 2;
			P2_3_ItemCountLabel.Top = 0;
			P2_3_ItemCount.Width = P1_1_MaxHP.Width;
			P2_3_ItemCount.Left = P1_1.ClientSize.Width - P2_3_ItemCount.Width;
			P2_3_ItemCount.Top = P2_3_ItemCountLabel.Top;

			// P2 > 4
			
			P2_4_ItemList.Height = P2_4_ItemList.Height -
				P2_4_ItemList.ClientSize.Height + P2_4_ItemList.ClientSize.Height * 22;
			P2_4_ItemList.Width = (MainTabPage1.Width - 2) / 2;
			P2_4_ItemList.Left = 0;
			P2_4_ItemList.Top = 0;

			P2_4_ItemCountLabel.Left = P2_4.ClientSize.Width - P2_4_ItemList.Width + 2;
			P2_4_ItemCountLabel.Top = 0;
			P2_4_ItemCount.Width = P1_1_MaxHP.Width;
			P2_4_ItemCount.Left = P1_1.ClientSize.Width - P2_4_ItemCount.Width;
			P2_4_ItemCount.Top = P2_4_ItemCountLabel.Top;

			// P2 > 5
			P2_5_ItemList.Height = P2_5_ItemList.Height -
				P2_5_ItemList.ClientSize.Height + P2_5_ItemList.ClientSize.Height * 22;
			P2_5_ItemList.Width = (MainTabPage1.Width - 2) / 2;
			P2_5_ItemList.Left = 0;
			P2_5_ItemList.Top = 0;

			P2_5_ItemCountLabel.Left = P2_5.ClientSize.Width - P2_5_ItemList.Width + 2;
			P2_5_ItemCountLabel.Top = 0;
			P2_5_ItemCount.Width = P1_1_MaxHP.Width;
			P2_5_ItemCount.Left = P1_1.ClientSize.Width - P2_5_ItemCount.Width;
			P2_5_ItemCount.Top = P2_5_ItemCountLabel.Top;
			
			#endregion

			// 基本データの数値項目タブ
			// 初期化
			#region 数値項目タブの位置と大きさ等の初期化

			// タブ

			P3_Tab.Height = MainTab.DisplayRectangle.Top + P3_Tab.Padding.Y;
			P3_Tab.Width = MainTabPage1.Width;
			P3_Tab.Refresh();
			_ = P3_Tab.Handle; // Monoではハンドル作成後でないとRowCountが数えられない
			while (P3_Tab.RowCount == 1)
				P3_Tab.Width = P3_Tab.Width - 1;
			P3_Tab.Width = P3_Tab.Width + (P3_Tab.Padding.X + 1);

			P3_Tab.Left = MainTabPage1.Width - P3_Tab.Width;
			P3_Tab.Top = MainTabPage1.Height - P3_Tab.Height;

			// 見た目をきれいにするための線 - 横 5行目

			P3_Line1_1.Text = "";
			P3_Line1_1.AutoSize = false;
			P3_Line1_1.Left = 0;
			P3_Line1_1.Top = P3_Tab.Top - P3_Tab.Padding.Y * 2; // ちょっと強引
			P3_Line1_1.Height = 1;
			P3_Line1_1.Width = MainTabPage1.Width;
			P3_Line1_2.Text = "";
			P3_Line1_2.AutoSize = false;
			P3_Line1_2.Left = P3_Line1_1.Left;
			P3_Line1_2.Top = P3_Line1_1.Top + 1;
			P3_Line1_2.Height = P3_Line1_1.Height;
			P3_Line1_2.Width = P3_Line1_1.Width;

			// ページ

			P3_1.Width = P1_1.Width;
			P3_1.Height = P1_1.Height;
			P3_1.Left = 0;
			P3_1.Top = 0;
			P3_1.Visible = true;

			P3_2.Width = P3_1.Width;
			P3_2.Height = P3_1.Height;
			P3_2.Left = 0;
			P3_2.Top = 0;
			P3_2.Visible = false;

			P3_3.Width = P3_1.Width;
			P3_3.Height = P3_1.Height;
			P3_3.Left = 0;
			P3_3.Top = 0;
			P3_3.Visible = false;

			P3_4.Width = P3_1.Width;
			P3_4.Height = P3_1.Height;
			P3_4.Left = 0;
			P3_4.Top = 0;
			P3_4.Visible = false;

			P3_5.Width = P3_1.Width;
			P3_5.Height = P3_1.Height;
			P3_5.Left = 0;
			P3_5.Top = 0;
			P3_5.Visible = false;

			// P3 > 1
			P3_1_ItemList.Height = P3_1_ItemList.Height - // リストボックスの項目欄
				P3_1_ItemList.ClientSize.Height + P3_1_ItemList.ClientSize.Height * 22;
			P3_1_ItemList.Width = (MainTabPage1.Width - 2) / 2; // リストボックスの選択欄
			P3_1_ItemList.Left = 0;
			P3_1_ItemList.Top = 0;

			P3_1_ItemCountLabel.Left = P3_1.ClientSize.Width - P3_1_ItemList.Width + 2;
			P3_1_ItemCountLabel.Top = 0;
			P3_1_ItemCount.Width = P1_1_MaxHP.Width;
			P3_1_ItemCount.Left = P1_1.ClientSize.Width - P3_1_ItemCount.Width;
			P3_1_ItemCount.Top = P3_1_ItemCountLabel.Top;

			// P3 > 2
			P3_2_ItemList.Height = P3_2_ItemList.Height -
				P3_2_ItemList.ClientSize.Height + P3_2_ItemList.ClientSize.Height * 22;
			P3_2_ItemList.Width = (MainTabPage1.Width - 2) / 2;
			P3_2_ItemList.Left = 0;
			P3_2_ItemList.Top = 0;

			P3_2_ItemCountLabel.Left = P3_2.ClientSize.Width - P3_2_ItemList.Width + 2;
			P3_2_ItemCountLabel.Top = 0;
			P3_2_ItemCount.Width = P1_1_MaxHP.Width;
			P3_2_ItemCount.Left = P1_1.ClientSize.Width - P3_2_ItemCount.Width;
			P3_2_ItemCount.Top = P3_2_ItemCountLabel.Top;

			// P3 > 3
			P3_3_ItemList.Height = P3_3_ItemList.Height -
				P3_3_ItemList.ClientSize.Height + P3_3_ItemList.ClientSize.Height * 22;
			P3_3_ItemList.Width = (MainTabPage1.Width - 2) / 2;
			P3_3_ItemList.Left = 0;
			P3_3_ItemList.Top = 0;

			P3_3_ItemCountLabel.Left = P3_3.ClientSize.Width - P3_3_ItemList.Width + 2;
			P3_3_ItemCountLabel.Top = 0;
			P3_3_ItemCount.Width = P1_1_MaxHP.Width;
			P3_3_ItemCount.Left = P1_1.ClientSize.Width - P3_3_ItemCount.Width;
			P3_3_ItemCount.Top = P3_3_ItemCountLabel.Top;

			// P3 > 4
			P3_4_ItemList.Height = P3_4_ItemList.Height -
				P3_4_ItemList.ClientSize.Height + P3_4_ItemList.ClientSize.Height * 22;
			P3_4_ItemList.Width = (MainTabPage1.Width - 2) / 2;
			P3_4_ItemList.Left = 0;
			P3_4_ItemList.Top = 0;

			P3_4_ItemCountLabel.Left = P3_4.ClientSize.Width - P3_4_ItemList.Width + 2;
			P3_4_ItemCountLabel.Top = 0;
			P3_4_ItemCount.Width = P1_1_MaxHP.Width;
			P3_4_ItemCount.Left = P1_1.ClientSize.Width - P3_4_ItemCount.Width;
			P3_4_ItemCount.Top = P3_4_ItemCountLabel.Top;

			// P3 > 5
			P3_5_ItemList.Height = P3_5_ItemList.Height -
				P3_5_ItemList.ClientSize.Height + P3_5_ItemList.ClientSize.Height * 22;
			P3_5_ItemList.Width = (MainTabPage1.Width - 2) / 2;
			P3_5_ItemList.Left = 0;
			P3_5_ItemList.Top = 0;

			P3_5_ItemCountLabel.Left = P3_5.ClientSize.Width - P3_5_ItemList.Width + 2;
			P3_5_ItemCountLabel.Top = 0;
			P3_5_ItemCount.Width = P1_1_MaxHP.Width;
			P3_5_ItemCount.Left = P1_1.ClientSize.Width - P3_5_ItemCount.Width;
			P3_5_ItemCount.Top = P3_5_ItemCountLabel.Top;

			#endregion

			// 基本データのドロップ品等項目タブ
			// 初期化
			#region ドロップ品等項目の位置と大きさ等の初期化

			// タブ

			P4_Tab.Height = MainTab.DisplayRectangle.Top + P4_Tab.Padding.Y;
			P4_Tab.Width = MainTabPage1.Width;
			P4_Tab.Refresh();
			_ = P4_Tab.Handle; // Monoではハンドル作成後でないとRowCountが数えられない
			while (P4_Tab.RowCount == 1)
				P4_Tab.Width = P4_Tab.Width - 1;
			P4_Tab.Width = P4_Tab.Width + (P4_Tab.Padding.X + 1);

			P4_Tab.Left = MainTabPage1.Width - P4_Tab.Width;
			P4_Tab.Top = MainTabPage1.Height - P4_Tab.Height;

			// 見た目をきれいにするための線 - 横 5行目

			P4_Line1_1.Text = "";
			P4_Line1_1.AutoSize = false;
			P4_Line1_1.Left = 0;
			P4_Line1_1.Top = P4_Tab.Top - P4_Tab.Padding.Y * 2; // ちょっと強引
			P4_Line1_1.Height = 1;
			P4_Line1_1.Width = MainTabPage1.Width;
			P4_Line1_2.Text = "";
			P4_Line1_2.AutoSize = false;
			P4_Line1_2.Left = P4_Line1_1.Left;
			P4_Line1_2.Top = P4_Line1_1.Top + 1;
			P4_Line1_2.Height = P4_Line1_1.Height;
			P4_Line1_2.Width = P4_Line1_1.Width;

			// ページ

			P4_1.Width = P1_1.Width;
			P4_1.Height = P1_1.Height;
			P4_1.Left = 0;
			P4_1.Top = 0;
			P4_1.Visible = true;

			P4_2.Width = P4_1.Width;
			P4_2.Height = P4_1.Height;
			P4_2.Left = 0;
			P4_2.Top = 0;
			P4_2.Visible = false;

			// P4 > 1

			P4_1_GALDLabel.Left = 0;
			P4_1_GALDLabel.Top = 0;
			P4_1_GALD.Width = P1_1_MaxHP.Width;
			P4_1_GALD.Left = P4_1.ClientSize.Width - P4_1_GALD.Width;
			P4_1_GALD.Top = P4_1_GALDLabel.Top;

			P4_1_RingLabel.Left = P4_1_GALDLabel.Left;
			P4_1_RingLabel.Top = P4_1_GALD.Top + P4_1_GALD.Height;
			P4_1_Ring.Width = P4_1_GALD.Width;
			P4_1_Ring.Left = P4_1.ClientSize.Width - P4_1_Ring.Width;
			P4_1_Ring.Top = P4_1_RingLabel.Top;

			// 線 - 横 6行目

			P4_1_Line1_1.Text = "";
			P4_1_Line1_1.AutoSize = false;
			P4_1_Line1_1.Left = 0;
			// The line sits half a row below the Ring field. PartyTop, one full row below, stays
			// clear of it.
			P4_1_Line1_1.Top = P4_1_Ring.Top + P4_1_Ring.Height + P4_1_GALD.Height / 2;
			P4_1_Line1_1.Height = 1;
			P4_1_Line1_1.Width = P4_1.Width;
			P4_1_Line1_2.Text = "";
			P4_1_Line1_2.AutoSize = false;
			P4_1_Line1_2.Left = P4_1_Line1_1.Left;
			P4_1_Line1_2.Top = P4_1_Line1_1.Top + 1;
			P4_1_Line1_2.Height = P4_1_Line1_1.Height;
			P4_1_Line1_2.Width = P4_1_Line1_1.Width;

			P4_1_PartyTopLabel.Left = P4_1_GALDLabel.Left;
			P4_1_PartyTopLabel.Top = P4_1_Ring.Top + P4_1_Ring.Height + P4_1_GALD.Height;
			P4_1_PartyTop.Width = (MainTabPage1.Width - 2) / 2;
			P4_1_PartyTop.Left = P4_1.ClientSize.Width - P4_1_PartyTop.Width;
			P4_1_PartyTop.Top = P4_1_PartyTopLabel.Top;

			P4_1_PartyLabel.Left = P4_1_GALDLabel.Left;
			P4_1_PartyLabel.Top = P4_1_PartyTop.Top + P4_1_PartyTop.Height;
			P4_1_PartySelect.Width = P4_1_PartyTop.Width;
			P4_1_PartySelect.Left = P4_1_PartyTop.Left;
			P4_1_PartySelect.Top = P4_1_PartyLabel.Top;

			P4_1_PartyList.Height = P4_1_PartyList.Height -
				P4_1_PartyList.ClientSize.Height + P4_1_PartyList.ClientSize.Height * 8;
			P4_1_PartyList.Width = P4_1_PartySelect.Width;
			P4_1_PartyList.Left = P4_1_PartySelect.Left;
			P4_1_PartyList.Top = P4_1_PartySelect.Top + P4_1_PartySelect.Height;

			// P4 > 2

			P4_2_RecipeLabel.Left = 0;
			P4_2_RecipeLabel.Top = 0;
			P4_2_RecipeList.Height = P4_2_RecipeList.Height -
				P4_2_RecipeList.ClientSize.Height + P4_2_RecipeList.ClientSize.Height * 19;
			P4_2_RecipeList.Width = (MainTabPage1.Width - 2) / 2;
			P4_2_RecipeList.Left = P4_1.ClientSize.Width - P4_2_RecipeList.Width;
			P4_2_RecipeList.Top = P4_2_RecipeLabel.Top;

			#endregion

			// セーブデータ情報タブ
			// 初期化
			#region セーブデータ情報タブの位置と大きさ等の初期化

			// ロボットの情報を集計するタブ

			SystemTabPage1_1.Left = 0;
			SystemTabPage1_1.Top = 0;
			SystemTabPage1_1.Width = SystemTabPage1.Width;
			SystemTabPage1_1.Height = SystemTabPage1.Height;
			SystemTabPage1_1.Visible = true;

			PS1_1_RobotLabel.Left = 0;
			PS1_1_RobotLabel.Top = 0;
			PS1_1_Robot.Left = SystemTabPage1_1.ClientSize.Width -
				(PS1_1_Robot.Width - 2);
			PS1_1_Robot.Top = PS1_1_RobotLabel.Top;

			PS1_1_CharacterLabel.Left = PS1_1_RobotLabel.Left;
			// Every row here is spaced by P1_1_MaxHP.Height, not by each control's own height,
			// giving a uniform row pitch.
			PS1_1_CharacterLabel.Top = PS1_1_Robot.Top + P1_1_MaxHP.Height;
			PS1_1_Character.Left = PS1_1_Robot.Left;
			PS1_1_Character.Top = PS1_1_CharacterLabel.Top;

			PS1_1_WordLabel.Left = PS1_1_RobotLabel.Left;
			PS1_1_WordLabel.Top = PS1_1_Character.Top + P1_1_MaxHP.Height;
			PS1_1_Word.Left = PS1_1_Robot.Left;
			PS1_1_Word.Top = PS1_1_WordLabel.Top;

			PS1_1_SoundLabel.Left = PS1_1_RobotLabel.Left;
			PS1_1_SoundLabel.Top = PS1_1_Word.Top + P1_1_MaxHP.Height;
			PS1_1_Sound.Left = PS1_1_Robot.Left;
			PS1_1_Sound.Top = PS1_1_SoundLabel.Top;

			PS1_1_ScenarioLabel.Left = PS1_1_RobotLabel.Left;
			PS1_1_ScenarioLabel.Top = PS1_1_Sound.Top + P1_1_MaxHP.Height;
			PS1_1_Scenario.Left = PS1_1_Robot.Left;
			PS1_1_Scenario.Top = PS1_1_ScenarioLabel.Top;

			PS1_1_Line1_1.Text = "";
			PS1_1_Line1_1.AutoSize = false;
			PS1_1_Line1_1.Left = 0;
			// The line sits 1.5 rows below Scenario, and the SP mode row below sits 2 rows below,
			// so the line falls between them.
			PS1_1_Line1_1.Top = PS1_1_Scenario.Top + P1_1_MaxHP.Height + P1_1_MaxHP.Height / 2;
			PS1_1_Line1_1.Height = 1;
			PS1_1_Line1_1.Width = SystemTabPage1.Width;
			PS1_1_Line1_2.Text = "";
			PS1_1_Line1_2.AutoSize = false;
			PS1_1_Line1_2.Left = PS1_1_Line1_1.Left;
			PS1_1_Line1_2.Top = PS1_1_Line1_1.Top + 1;
			PS1_1_Line1_2.Height = PS1_1_Line1_1.Height;
			PS1_1_Line1_2.Width = PS1_1_Line1_1.Width;

			PS1_1_SPModeLabel.Left = PS1_1_RobotLabel.Left;
			PS1_1_SPModeLabel.Top = PS1_1_Scenario.Top + P1_1_MaxHP.Height * 2;
			PS1_1_SPMode.Left = PS1_1_Robot.Left;
			PS1_1_SPMode.Top = PS1_1_SPModeLabel.Top;

			#endregion

			// Textのアイテム、魔法名を挿入
			#region Textの挿入

			SetList();

			#endregion

			#endregion

		}

		#endregion
	}
}
