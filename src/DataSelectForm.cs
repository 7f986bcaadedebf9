using System;
using System.Windows.Forms;

namespace drabedor
{
    /// <summary>
    /// セーブデータ選択フォーム
    /// OKで選択した番号をメインフォームのSaveDataNoに設定し、DataSelectFlagを1にする
    /// </summary>
    public class DataSelectForm : Form
    {
        /// <summary>
        /// 呼び出し元のメインフォーム
        /// </summary>
        public MainForm TopLevelForm;
        public ListBox DataList;
        public Button DataSelectOKButton;
        public Button DataSelectCancelButton;

        public DataSelectForm()
        {
            this.DataList = new ListBox();
            this.DataList.Dock = DockStyle.Fill;
            this.DataList.IntegralHeight = false;

            this.DataSelectOKButton = new Button();
            this.DataSelectOKButton.Text = "OK";
            this.DataSelectOKButton.Dock = DockStyle.Right;
            this.DataSelectOKButton.Click += new EventHandler(this.DataSelectOKButton_Click);
            this.DataSelectCancelButton = new Button();
            this.DataSelectCancelButton.Text = "キャンセル";
            this.DataSelectCancelButton.Dock = DockStyle.Right;
            this.DataSelectCancelButton.DialogResult = DialogResult.Cancel;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = this.DataSelectOKButton.Height;
            buttons.Controls.Add(this.DataSelectOKButton);
            buttons.Controls.Add(this.DataSelectCancelButton);

            this.Controls.Add(this.DataList);
            this.Controls.Add(buttons);
            this.AcceptButton = this.DataSelectOKButton;
            this.CancelButton = this.DataSelectCancelButton;
            this.ClientSize = new System.Drawing.Size(240, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "データ選択";
            this.Load += new EventHandler(this.DataSelectForm_Load);
        }

        void DataSelectForm_Load(object sender, EventArgs e)
        {
            // 状態が1の番号にデータがある
            byte[] status = TopLevelForm.SaveDataStatus;
            for (int i = 0; i < status.Length; i++)
            {
                DataList.Items.Add((i + 1).ToString("00") + " : " + (status[i] == 1 ? "データあり" : "データなし"));
            }
            DataList.SelectedIndex = (int)TopLevelForm.SaveDataNo;
        }

        void DataSelectOKButton_Click(object sender, EventArgs e)
        {
            if (DataList.SelectedIndex != -1)
            {
                TopLevelForm.SaveDataNo = DataList.SelectedIndex;
                TopLevelForm.DataSelectFlag = 1;
            }
            this.Close();
        }
    }
}
