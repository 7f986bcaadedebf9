using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace drabedor
{
	public partial class MainForm : Form
	{
     /// <summary>
     /// A set errorFlag ends the application the first time this window becomes active.
     /// </summary>
     void MainForm_Activated(object sender, EventArgs e)
     {
      if (errorFlag)
      {
       Application.Exit();
       return;
      }
     }

     void MainForm_FormClosed(object sender, FormClosedEventArgs e)
     {
      // Both views' files are released, so no work file stays beside the exe.
      SaveDataEdit.CloseScenarioDataFile();
      SaveDataEdit.CloseSystemDataFile();
     }

     void MainForm_Move(object sender, EventArgs e)
     {
      // Keeps the search window docked to the right edge of this form. It only follows when this
      // form is the active window, matched by title.
      if (SearchFormShow && Form.ActiveForm != null && Form.ActiveForm.Text == this.Text)
      {
       SearchForm.Left = this.Left + this.Width;
       SearchForm.Top = this.Top;
      }
     }

     void MainForm_Resize(object sender, EventArgs e)
     {
      // While minimized, the search window is hidden. Any other resize shows it again, but only if
      // it is open.
      if (WindowState == FormWindowState.Minimized && SearchFormShow)
      {
       SearchForm.Visible = false;
       return;
      }

      if (SearchFormShow)
      {
       SearchForm.Visible = true;
      }
     }
     
     void OpenFileButton_Click(object sender, EventArgs e)
     {
      // The open dialog's result is an empty string when the user cancels. Every branch below is
      // skipped in that case.
      string Filter = "";
      string ReturnPath = "";

      if (MainTab.Visible)
      {
       CommonDialog cd = new CommonDialog();
       // Description and pattern pairs are separated by NUL, and an extra NUL closes the list, as
       // in a Win32 open-file filter. In C#, \x reads up to four hex digits. A pattern that starts
       // with 0-9 or a-f right after \x0 in the same literal would be swallowed into the escape,
       // so keep such text in a separate literal.
       Filter = "XBOX360 SaveData (TLSaveData*)\x0TLSaveData?_??\x0" +
                    "すべてのファイル (*.*)\x0*.*\x0" + "\x0";
       ReturnPath = cd.OpenFileDialog(this.Handle, Filter, "", "");
       if (ReturnPath != "")
       {
        // Any scenario file already open is closed before the new one is checked. A failed check
        // therefore leaves nothing loaded.
        SaveDataEdit.CloseScenarioDataFile();
        if (SaveDataEdit.CheckFileSize(ReturnPath))
        {
         if (SaveDataEdit.CheckSaveData(ReturnPath))
         {
          // This opens the path held in SaveDataEdit.SaveDataFilePath, not ReturnPath.
          if (SaveDataEdit.OpenDataFile(SaveDataEdit.SaveDataFilePath))
          {
           MainTab.Enabled = true;
           DataSelectButton.Enabled = true;
           ReLoadButton.Enabled = true;
           SaveButton.Enabled = true;
           OpenSearchWindowButton.Enabled = true;
           AutoRunButton1.Enabled = true;
           AutoRunButton2.Enabled = true;
           AutoRunButton3.Enabled = true;
           AutoRunButton4.Enabled = true;
           AutoRunButton5.Enabled = true;
           AutoRunButton6.Enabled = true;
           SearchFormControl();
           Cursor = Cursors.Default;
          }
          else
          {
           SaveDataEdit.CloseScenarioDataFile();
           // Data that exists but fails to load keeps slot selection enabled. Missing data (below)
           // disables it.
           DataSelectButton.Enabled = true;
           Cursor = Cursors.Default;
           MessageBox.Show("データの読み込みに失敗しました。データが破損している可能性があります。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
         }
         else
         {
          SaveDataEdit.CloseScenarioDataFile();
          DataSelectButton.Enabled = false;
          Cursor = Cursors.Default;
          MessageBox.Show("データの読み込みに失敗しました。データが存在していない可能性があります。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
        }
       }
       // Snapshot of the button states for the scenario view. SystemDataButton_Click and
       // AboutButton_Click restore them from here. The index order must match sysDataEnable,
       // aboutEnable and perDataEnable, with slot 12 holding the tab. It is taken even when the
       // dialog was cancelled.
       dataEnable[0] = OpenFileButton.Enabled;
       dataEnable[1] = ReLoadButton.Enabled;
       dataEnable[2] = DataSelectButton.Enabled;
       dataEnable[3] = SaveButton.Enabled;
       dataEnable[4] = OpenSearchWindowButton.Enabled;
       dataEnable[5] = AutoRunButton1.Enabled;
       dataEnable[6] = AutoRunButton2.Enabled;
       dataEnable[7] = AutoRunButton3.Enabled;
       dataEnable[8] = AutoRunButton4.Enabled;
       dataEnable[9] = AutoRunButton5.Enabled;
       dataEnable[10] = AutoRunButton6.Enabled;
       dataEnable[11] = SystemDataButton.Enabled;
       dataEnable[12] = MainTab.Enabled;
      }

      // Only the first system page loads a system file. MainTab and SystemTab are never visible
      // together (see SystemDataButton_Click), so at most one of these two blocks runs.
      if (SystemTab.Visible && SystemTab.SelectedIndex == 0)
      {
       CommonDialog cd = new CommonDialog();
       Filter = "PS2 SaveData (*.psu;*.mem;*.dm2;BISLPS-25887Q)\x0" +
                "*.psu;*.mem;*.dm2;BISLPS-25887Q\x0" +
                "メモリージャグラー (*.psu)\x0*.psu\x0" +
                "ダイレクトメモリンク (*.mem)\x0*.mem\x0" +
                "ダイレクトメモリンク2 (*.dm2)\x0*.dm2\x0" +
                "PS2 SaveData File (BISLPS-25887Q)\0BISLPS-25887Q\x0" + "\x0";
       ReturnPath = cd.OpenFileDialog(this.Handle, Filter, "", "");
       if (ReturnPath != "")
       {
        if (SaveDataEdit.OpenSystemDataFile(ReturnPath))
        {
         SystemTab.Enabled = true;
         ReLoadButton.Enabled = true;
         SaveButton.Enabled = true;
         SearchFormControl();
         Cursor = Cursors.Default;
        }
        else
        {
         SaveDataEdit.CloseSystemDataFile();
         DataSelectButton.Enabled = true;
         Cursor = Cursors.Default;
         MessageBox.Show("システムデータの読み込みに失敗しました。システムデータが存在していない可能性があります。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
       }
       // Same layout as dataEnable, with slot 12 holding SystemTab instead of MainTab.
       sysDataEnable[0] = OpenFileButton.Enabled;
       sysDataEnable[1] = ReLoadButton.Enabled;
       sysDataEnable[2] = DataSelectButton.Enabled;
       sysDataEnable[3] = SaveButton.Enabled;
       sysDataEnable[4] = OpenSearchWindowButton.Enabled;
       sysDataEnable[5] = AutoRunButton1.Enabled;
       sysDataEnable[6] = AutoRunButton2.Enabled;
       sysDataEnable[7] = AutoRunButton3.Enabled;
       sysDataEnable[8] = AutoRunButton4.Enabled;
       sysDataEnable[9] = AutoRunButton5.Enabled;
       sysDataEnable[10] = AutoRunButton6.Enabled;
       sysDataEnable[11] = SystemDataButton.Enabled;
       sysDataEnable[12] = SystemTab.Enabled;
      }
     }

     void DataSelectButton_Click(object sender, EventArgs e)
     {
      // Reset before showing the modal dialog. Only a value of 1 after it closes goes on to load a
      // slot, so closing the dialog any other way changes nothing.
      DataSelectFlag = 0;
      DataSelectForm = new DataSelectForm();
      DataSelectForm.TopLevelForm = this;
      DataSelectForm.ShowDialog();

      if (DataSelectFlag == 1)
      {
       if (SaveDataEdit.CheckFileSize(SaveDataEdit.SaveDataFilePath))
       {
        if (SaveDataEdit.CheckSaveData(SaveDataEdit.SaveDataFilePath))
        {
         // A status other than 1 for the chosen slot is reported as the slot having no data.
         if (SaveDataEdit.SaveDataStatus[SaveDataEdit.SaveDataNo] == 1)
         {
          if (SaveDataEdit.OpenDataFile(SaveDataEdit.SaveDataFilePath))
          {
           MainTab.Enabled = true;
           DataSelectButton.Enabled = true;
           ReLoadButton.Enabled = true;
           SaveButton.Enabled = true;
           OpenSearchWindowButton.Enabled = true;
           AutoRunButton1.Enabled = true;
           AutoRunButton2.Enabled = true;
           AutoRunButton3.Enabled = true;
           AutoRunButton4.Enabled = true;
           AutoRunButton5.Enabled = true;
           AutoRunButton6.Enabled = true;
           SearchFormControl();
           Cursor = Cursors.Default;
          }
          else
          {
           SaveDataEdit.CloseScenarioDataFile();
           DataSelectButton.Enabled = true;
           Cursor = Cursors.Default;
           MessageBox.Show("データの読み込みに失敗しました。データが破損している可能性があります。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
         }
         else
         {
          SaveDataEdit.CloseScenarioDataFile();
          DataSelectButton.Enabled = true;
          Cursor = Cursors.Default;
          MessageBox.Show("データの読み込みに失敗しました。指定番号のデータが存在していない可能性があります。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
        }
        else
        {
         SaveDataEdit.CloseScenarioDataFile();
         DataSelectButton.Enabled = false;
         Cursor = Cursors.Default;
         MessageBox.Show("データの読み込みに失敗しました。データが存在していない可能性があります。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
       }
      }
     }

     void ReLoadButton_Click(object sender, EventArgs e)
     {
      // The cursor is reset before each message box, so the wait cursor is not shown while the
      // error is displayed.
      Cursor = Cursors.WaitCursor;
      if (MainTab.Visible)
      {
       if (!SaveDataEdit.OpenDataFile(SaveDataEdit.SaveDataFilePath))
       {
        SaveDataEdit.CloseScenarioDataFile();
        Cursor = Cursors.Default;
        MessageBox.Show("データの読み込みに失敗しました。セーブデータファイルを指定し直して下さい。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
       }
      }
      if (SystemTab.Visible && SystemTab.SelectedIndex == 0)
      {
       // The system page reloads from SaveData2's path, which is separate from the scenario path
       // above.
       if (!SaveDataEdit.OpenSystemDataFile(SaveDataEdit.SaveData2.SaveDataFilePath))
       {
        SaveDataEdit.CloseSystemDataFile();
        Cursor = Cursors.Default;
        MessageBox.Show("データの読み込みに失敗しました。セーブデータファイルを指定し直して下さい。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
       }
      }
      SearchFormControl();
      Cursor = Cursors.Default;
     }

     void SaveButton_Click(object sender, EventArgs e)
     {
      Cursor = Cursors.WaitCursor;
      // Nothing is written if the file is gone from disk. No message is shown in that case.
      if (MainTab.Visible && SaveDataEdit.SaveDataFilePath != "" && File.Exists(SaveDataEdit.SaveDataFilePath))
      {
       // This runs before the write, so whatever it stores is part of this save.
       GetCheckedListData();
       if (!SaveDataEdit.SaveDataFile(SaveDataEdit.SaveDataFilePath))
       {
        SaveDataEdit.CloseScenarioDataFile();
        Cursor = Cursors.Default;
        MessageBox.Show("データの保存に失敗しました。セーブデータファイルを指定し直して下さい。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
       }
      }
      if (SystemTab.Visible && SystemTab.SelectedIndex == 0 && SaveDataEdit.SaveData2.SaveDataFilePath != "" && File.Exists(SaveDataEdit.SaveData2.SaveDataFilePath))
      {
       if (!SaveDataEdit.SaveSystemDataFile(SaveDataEdit.SaveData2.SaveDataFilePath))
       {
        SaveDataEdit.CloseSystemDataFile();
        Cursor = Cursors.Default;
        MessageBox.Show("データの保存に失敗しました。セーブデータファイルを指定し直して下さい。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
       }
      }
      Cursor = Cursors.Default;
     }

     void OpenSearchWindowButton_Click(object sender, EventArgs e)
     {
      // Only one search window is created at a time. A second click while it is open does nothing.
      if (!searchFormShow)
      {
       this.TopMost = true;
       SearchForm = new SearchForm();
       SearchForm.TopLevelForm = this;
       SearchForm.Show();
       SearchFormShow = true;
       SearchFormControl();
      }
     }

     void SystemDataButton_Click(object sender, EventArgs e)
     {
      // Checked means the view switches to system data. The system view's saved button states are
      // applied before the tabs swap.
      if (SystemDataButton.Checked)
      {
       OpenFileButton.Enabled = sysDataEnable[0];
       ReLoadButton.Enabled = sysDataEnable[1];
       DataSelectButton.Enabled = sysDataEnable[2];
       SaveButton.Enabled = sysDataEnable[3];
       OpenSearchWindowButton.Enabled = sysDataEnable[4];
       AutoRunButton1.Enabled = sysDataEnable[5];
       AutoRunButton2.Enabled = sysDataEnable[6];
       AutoRunButton3.Enabled = sysDataEnable[7];
       AutoRunButton4.Enabled = sysDataEnable[8];
       AutoRunButton5.Enabled = sysDataEnable[9];
       AutoRunButton6.Enabled = sysDataEnable[10];
       SystemDataButton.Enabled = sysDataEnable[11];
       SystemTab.Enabled = sysDataEnable[12];

       MainTab.Visible = false;
       SystemTab.Visible = true;
       SystemDataButton.Text = "シナリオデータ改造";
       SystemTab.Focus();
       if (SaveDataEdit.SaveData2.SaveDataFilePath != "")
       {
        // The title shows the open file's name, or only the game title when no file is loaded.
        this.Text = SaveDataEdit.GetGameTitle() + " [" + Path.GetFileName(SaveDataEdit.SaveData2.SaveDataFilePath) + "]";
       }
       else
       {
        this.Text = SaveDataEdit.GetGameTitle();
       }
      }
      else
      {
       // Switching back restores the scenario view's snapshot from dataEnable.
       OpenFileButton.Enabled = dataEnable[0];
       ReLoadButton.Enabled = dataEnable[1];
       DataSelectButton.Enabled = dataEnable[2];
       SaveButton.Enabled = dataEnable[3];
       OpenSearchWindowButton.Enabled = dataEnable[4];
       AutoRunButton1.Enabled = dataEnable[5];
       AutoRunButton2.Enabled = dataEnable[6];
       AutoRunButton3.Enabled = dataEnable[7];
       AutoRunButton4.Enabled = dataEnable[8];
       AutoRunButton5.Enabled = dataEnable[9];
       AutoRunButton6.Enabled = dataEnable[10];
       SystemDataButton.Enabled = dataEnable[11];
       MainTab.Enabled = dataEnable[12];

       MainTab.Visible = true;
       SystemTab.Visible = false;
       SystemDataButton.Text = "システムデータ改造";
       MainTab.Focus();
       if (SaveDataEdit.SaveData1.SaveDataFilePath != "")
       {
        this.Text = SaveDataEdit.GetGameTitle() + " [" + Path.GetFileName(SaveDataEdit.SaveData1.SaveDataFilePath) + "]";
       }
       else
       {
        this.Text = SaveDataEdit.GetGameTitle();
       }
      }
      SearchFormControl();
     }

     void AboutButton_Click(object sender, EventArgs e)
     {
      // Entering the About panel first saves the states of the visible view, so they can be
      // restored when it is left. aboutEnable[12] is applied to both tabs.
      if (AboutButton.Checked)
      {
       if (MainTab.Visible)
       {
        dataEnable[0] = OpenFileButton.Enabled;
        dataEnable[1] = ReLoadButton.Enabled;
        dataEnable[2] = DataSelectButton.Enabled;
        dataEnable[3] = SaveButton.Enabled;
        dataEnable[4] = OpenSearchWindowButton.Enabled;
        dataEnable[5] = AutoRunButton1.Enabled;
        dataEnable[6] = AutoRunButton2.Enabled;
        dataEnable[7] = AutoRunButton3.Enabled;
        dataEnable[8] = AutoRunButton4.Enabled;
        dataEnable[9] = AutoRunButton5.Enabled;
        dataEnable[10] = AutoRunButton6.Enabled;
        dataEnable[11] = SystemDataButton.Enabled;
        dataEnable[12] = MainTab.Enabled;
       }
       if (SystemTab.Visible && SystemTab.SelectedIndex == 0)
       {
        sysDataEnable[0] = OpenFileButton.Enabled;
        sysDataEnable[1] = ReLoadButton.Enabled;
        sysDataEnable[2] = DataSelectButton.Enabled;
        sysDataEnable[3] = SaveButton.Enabled;
        sysDataEnable[4] = OpenSearchWindowButton.Enabled;
        sysDataEnable[5] = AutoRunButton1.Enabled;
        sysDataEnable[6] = AutoRunButton2.Enabled;
        sysDataEnable[7] = AutoRunButton3.Enabled;
        sysDataEnable[8] = AutoRunButton4.Enabled;
        sysDataEnable[9] = AutoRunButton5.Enabled;
        sysDataEnable[10] = AutoRunButton6.Enabled;
        sysDataEnable[11] = SystemDataButton.Enabled;
        sysDataEnable[12] = SystemTab.Enabled;
       }
       OpenFileButton.Enabled = aboutEnable[0];
       ReLoadButton.Enabled = aboutEnable[1];
       DataSelectButton.Enabled = aboutEnable[2];
       SaveButton.Enabled = aboutEnable[3];
       OpenSearchWindowButton.Enabled = aboutEnable[4];
       AutoRunButton1.Enabled = aboutEnable[5];
       AutoRunButton2.Enabled = aboutEnable[6];
       AutoRunButton3.Enabled = aboutEnable[7];
       AutoRunButton4.Enabled = aboutEnable[8];
       AutoRunButton5.Enabled = aboutEnable[9];
       AutoRunButton6.Enabled = aboutEnable[10];
       SystemDataButton.Enabled = aboutEnable[11];
       MainTab.Enabled = aboutEnable[12];
       SystemTab.Enabled = aboutEnable[12];
       AboutPanel.Visible = true;
      }
      else
      {
       // On leaving About, only the view that is still visible gets its states back.
       if (MainTab.Visible)
       {
        OpenFileButton.Enabled = dataEnable[0];
        ReLoadButton.Enabled = dataEnable[1];
        DataSelectButton.Enabled = dataEnable[2];
        SaveButton.Enabled = dataEnable[3];
        OpenSearchWindowButton.Enabled = dataEnable[4];
        AutoRunButton1.Enabled = dataEnable[5];
        AutoRunButton2.Enabled = dataEnable[6];
        AutoRunButton3.Enabled = dataEnable[7];
        AutoRunButton4.Enabled = dataEnable[8];
        AutoRunButton5.Enabled = dataEnable[9];
        AutoRunButton6.Enabled = dataEnable[10];
        SystemDataButton.Enabled = dataEnable[11];
        MainTab.Enabled = dataEnable[12];
        MainTab.Focus();
       }
       if (SystemTab.Visible && SystemTab.SelectedIndex == 0)
       {
        OpenFileButton.Enabled = sysDataEnable[0];
        ReLoadButton.Enabled = sysDataEnable[1];
        DataSelectButton.Enabled = sysDataEnable[2];
        SaveButton.Enabled = sysDataEnable[3];
        OpenSearchWindowButton.Enabled = sysDataEnable[4];
        AutoRunButton1.Enabled = sysDataEnable[5];
        AutoRunButton2.Enabled = sysDataEnable[6];
        AutoRunButton3.Enabled = sysDataEnable[7];
        AutoRunButton4.Enabled = sysDataEnable[8];
        AutoRunButton5.Enabled = sysDataEnable[9];
        AutoRunButton6.Enabled = sysDataEnable[10];
        SystemDataButton.Enabled = sysDataEnable[11];
        SystemTab.Enabled = sysDataEnable[12];
        SystemTab.Focus();
       }
       AboutPanel.Visible = false;
      }
     }

     void MainTab_SelectedIndexChanged(object sender, EventArgs e)
     {
      SearchFormControl();
     }

     void SystemTab_SelectedIndexChanged(object sender, EventArgs e)
     {
      // Only the first page changes the buttons and title. Other pages leave them as they are.
      switch (SystemTab.SelectedIndex)
      {
       case 0:
        OpenFileButton.Enabled = perDataEnable[0];
        ReLoadButton.Enabled = perDataEnable[1];
        DataSelectButton.Enabled = perDataEnable[2];
        SaveButton.Enabled = perDataEnable[3];
        OpenSearchWindowButton.Enabled = perDataEnable[4];
        AutoRunButton1.Enabled = perDataEnable[5];
        AutoRunButton2.Enabled = perDataEnable[6];
        AutoRunButton3.Enabled = perDataEnable[7];
        AutoRunButton4.Enabled = perDataEnable[8];
        AutoRunButton5.Enabled = perDataEnable[9];
        AutoRunButton6.Enabled = perDataEnable[10];
        SystemDataButton.Enabled = perDataEnable[11];
        SystemTab.Enabled = perDataEnable[12];
        if (SaveDataEdit.SaveData2.SaveDataFilePath != "")
        {
         this.Text = SaveDataEdit.GetGameTitle() + " [" + Path.GetFileName(SaveDataEdit.SaveData2.SaveDataFilePath) + "]";
        }
        else
        {
         this.Text = SaveDataEdit.GetGameTitle();
        }
        break;
      }
     }

     void P1_Tab_SelectedIndexChanged(object sender, EventArgs e)
     {
      switch (P1_Tab.SelectedIndex)
      {
       case 0:
        // Exactly one of the three panels is visible for each tab page.
        P1_1.Visible = true;
        P1_2.Visible = false;
        P1_3.Visible = false;
        break;
       case 1:
        P1_1.Visible = false;
        P1_2.Visible = true;
        P1_3.Visible = false;
        break;
       case 2:
        P1_1.Visible = false;
        P1_2.Visible = false;
        P1_3.Visible = true;
        break;
      }
      SearchFormControl();
     }

     void P1_CharacterList_SelectedIndexChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      // The list is ignored while fields are being filled. SelectedIndex is -1 when nothing is
      // selected.
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      // The tooltip repeats the full entry text.
      MainTip.SetToolTip(P1_CharacterList, P1_CharacterList.Items[SelectIndex].ToString());
      // The flag stays set while the boxes are filled, so their TextChanged handlers do not write
      // the shown values back. It must be cleared afterwards, or all edits would be ignored. The
      // list index is used directly as the CharacterData index, so list order must match the
      // array.
      SaveDataEdit.ReadDataViewFlag = true;
      P1_1_MaxHP.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MaxHP.ToString();
      P1_1_NowHP.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].NowHP.ToString();
      P1_1_MaxTP.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MaxTP.ToString();
      P1_1_NowTP.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].NowTP.ToString();
      P1_1_EXP.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].EXP.ToString();
      P1_1_BATK.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].BATK.ToString();
      P1_1_MATK.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MATK.ToString();
      P1_1_BDEF.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].BDEF.ToString();
      P1_1_MDEF.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MDEF.ToString();
      P1_1_SPD.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].SPD.ToString();
      P1_1_LUK.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].LUK.ToString();
      // The MaxSP box shows and edits WkSP, not MaxSP.
      P1_1_MaxSP.Text = SaveDataEdit.DataBuffer.CharacterData[SelectIndex].WkSP.ToString();
      SaveDataEdit.ReadDataViewFlag = false;
      SearchFormControl();
     }

     void P1_1_MaxHP_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      // Edits go straight into the buffer on every keystroke, with a cap of 9999. The third
      // argument is 0 here, as it is for every field except WkSP.
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MaxHP = IsNumeric(P1_1_MaxHP, 9999, 0);
     }

     void P1_1_NowHP_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].NowHP = IsNumeric(P1_1_NowHP, 9999, 0);
     }

     void P1_1_MaxTP_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      // TP fields use a cap of 999, EXP 99999999 and LUK 100.
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MaxTP = IsNumeric(P1_1_MaxTP, 999, 0);
     }

     void P1_1_NowTP_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].NowTP = IsNumeric(P1_1_NowTP, 999, 0);
     }

     void P1_1_EXP_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].EXP = IsNumeric(P1_1_EXP, 99999999, 0);
     }

     void P1_1_BATK_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].BATK = IsNumeric(P1_1_BATK, 9999, 0);
     }

     void P1_1_MATK_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MATK = IsNumeric(P1_1_MATK, 9999, 0);
     }

     void P1_1_BDEF_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].BDEF = IsNumeric(P1_1_BDEF, 9999, 0);
     }

     void P1_1_MDEF_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MDEF = IsNumeric(P1_1_MDEF, 9999, 0);
     }

     void P1_1_SPD_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].SPD = IsNumeric(P1_1_SPD, 9999, 0);
     }

     void P1_1_LUK_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].LUK = IsNumeric(P1_1_LUK, 100, 0);
     }

     void P1_1_MaxSP_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P1_CharacterList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      // Unlike the other fields, the third argument is MaxSP minus NowSP of the same character.
      // For example, MaxSP 120 and NowSP 100 pass 20.
      SaveDataEdit.DataBuffer.CharacterData[SelectIndex].WkSP = IsNumeric(P1_1_MaxSP, 999, SaveDataEdit.DataBuffer.CharacterData[SelectIndex].MaxSP - SaveDataEdit.DataBuffer.CharacterData[SelectIndex].NowSP);
     }

     void P1_2_SkillList_SelectedIndexChanged(object sender, EventArgs e)
     {
     }

     void P1_2_SLv_TextChanged(object sender, EventArgs e)
     {
     }

     void P2_Tab_SelectedIndexChanged(object sender, EventArgs e)
     {
      switch (P2_Tab.SelectedIndex)
      {
       case 0:
        // Exactly one of the five item panels is visible for each tab page.
        P2_1.Visible = true;
        P2_2.Visible = false;
        P2_3.Visible = false;
        P2_4.Visible = false;
        P2_5.Visible = false;
        break;
       case 1:
        P2_1.Visible = false;
        P2_2.Visible = true;
        P2_3.Visible = false;
        P2_4.Visible = false;
        P2_5.Visible = false;
        break;
       case 2:
        P2_1.Visible = false;
        P2_2.Visible = false;
        P2_3.Visible = true;
        P2_4.Visible = false;
        P2_5.Visible = false;
        break;
       case 3:
        P2_1.Visible = false;
        P2_2.Visible = false;
        P2_3.Visible = false;
        P2_4.Visible = true;
        P2_5.Visible = false;
        break;
       case 4:
        P2_1.Visible = false;
        P2_2.Visible = false;
        P2_3.Visible = false;
        P2_4.Visible = false;
        P2_5.Visible = true;
        break;
      }
     }

     void P2_1_ItemList_SelectedIndexChanged(object sender, EventArgs e)
     {
      int SelectIndex = P2_1_ItemList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      MainTip.SetToolTip(P2_1_ItemList, P2_1_ItemList.Items[SelectIndex].ToString());
      // The flag is set while the count box is filled, so P2_1_ItemCount_TextChanged does not
      // write it back. The list index is used directly as the Item1 index.
      SaveDataEdit.ReadDataViewFlag = true;
      P2_1_ItemCount.Text = SaveDataEdit.DataBuffer.Item1[SelectIndex].ToString();
      SaveDataEdit.ReadDataViewFlag = false;
      SearchFormControl();
     }

     void P2_1_ItemCount_TextChanged(object sender, EventArgs e)
     {
      int SelectIndex = P2_1_ItemList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      // Item counts from this list are capped at 15.
      SaveDataEdit.DataBuffer.Item1[SelectIndex] = IsNumeric(P2_1_ItemCount, 15, 0);
     }

     void P2_2_ItemList_SelectedIndexChanged(object sender, EventArgs e)
     {
      int SelectIndex = P2_2_ItemList.SelectedIndex;
      if (SaveDataEdit.ReadDataViewFlag) { return; }
      if (SelectIndex == -1) { return; }
      MainTip.SetToolTip(P2_2_ItemList, P2_2_ItemList.Items[SelectIndex].ToString());
      SaveDataEdit.ReadDataViewFlag = true;
      P2_2_ItemCount.Text = SaveDataEdit.DataBuffer.Item2[SelectIndex].ToString();
      SaveDataEdit.ReadDataViewFlag = false;
      SearchFormControl();
     }
    }
}
