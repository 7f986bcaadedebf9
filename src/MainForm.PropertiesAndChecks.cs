/*
 * Forwards the save-data number and byte status to SaveDataEdit, keeps a flag for whether the
 * search window is open, and checks text-box input. The long IsNumeric parses the box's text,
 * clamps it to a range and writes the clamped number back. The int and Byte overloads widen their
 * bounds, call the long version and cast the result back. IsStringLength cuts text to a Shift_JIS
 * byte budget without splitting a double-byte character.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace drabedor
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region 公開メソッド
        /// <summary>
        /// 検索画面を開いているか開いていないか
        /// </summary>
        public bool SearchFormShow
        {
            get { return searchFormShow; }
            set { searchFormShow = value; }
        }
        /// <summary>
        /// セーブデータ番号を取得・設定する
        /// </summary>
        public long SaveDataNo
        {
            // Nothing is stored here; both accessors read and write SaveDataEdit directly.
            get { return this.SaveDataEdit.SaveDataNo; }
            set { this.SaveDataEdit.SaveDataNo = value; }
        }

        /// <summary>
        /// セーブデータの状態（Byte配列）を取得・設定する
        /// </summary>
        public byte[] SaveDataStatus
        {
            get { return this.SaveDataEdit.SaveDataStatus; }
            set { this.SaveDataEdit.SaveDataStatus = value; }
        }
        #endregion

        #region private系の関数
        /// <summary>
        /// 文字列が数値の場合、値を返し、数値が大きい場合か小さい場合は、
        /// 最大の場合は最大値を、最小以下の場合は、最小値の値を返す
        /// </summary>
        private long IsNumeric(TextBox CheckTextBox, long MaxNum, long MinNum)
        {
            // Empty text is parsed as "0" and then clamped, so with MinNum 1 an empty box returns
            // 1 while the box stays empty.
            string StrNum = "0";
            long NumValue = 0;
            long NumResult = 0;
            if (CheckTextBox.Text != "")
            {
                if (CheckTextBox.Text != "-")
                {
                    StrNum = CheckTextBox.Text;
                }
                else
                {
                    // "-"のみの場合は-1として扱う
                    StrNum = "-1";
                }
            }
            try
            {
                // Parse throws on non-numeric text and on values outside the long range. Either
                // case clears the box and returns 0 without clamping, so "abc" with MinNum 5 still
                // returns 0.
                NumValue = Int64.Parse(StrNum);
                try
                {
                    NumResult = NumValue;
                    // 数値が大きい場合に、最大値に置き換える
                    if (NumValue > MaxNum)
                    {
                        NumResult = MaxNum;
                    }

                    // 数値が小さい場合に、最小値に置き換える
                    if (NumValue < MinNum)
                    {
                        NumResult = MinNum;
                    }
                    // 未入力でも"-"のみでもない場合は、
                    // TextBox.Textを変換後の値に置き換える
                    if (CheckTextBox.Text != "" && CheckTextBox.Text != "-")
                    {
                        // This writes back the clamped, normalized number: with MaxNum 99, "150"
                        // becomes "99", and "007" becomes "7".
                        CheckTextBox.Text = NumResult.ToString();
                    }
                }
                catch { }
            }
            catch
            {
                // 数値でない場合は、データを未入力にする
                CheckTextBox.Text = "";
            }
            return NumResult;
        }
        /// <summary>
        /// 文字列が数値の場合、値を返し、数値が大きい場合か小さい場合は、
        /// 最大の場合は最大値を、最小以下の場合は、最小値の値を返す
        /// </summary>
        private int IsNumeric(TextBox CheckTextBox, int MaxNum, int MinNum)
        {
            long NumValue = IsNumeric(CheckTextBox, (long)MaxNum, (long)MinNum);
            int NumResult = 0;
            try
            {
                // The long result is already clamped to the int bounds, or is 0, so the cast keeps
                // its value.
                NumResult = (int)NumValue;
            }
            catch { }
            return NumResult;
        }
        /// <summary>
        /// 文字列が数値の場合、値を返し、数値が大きい場合か小さい場合は、
        /// 最大の場合は最大値を、最小以下の場合は、最小値の値を返す
        /// </summary>
        private Byte IsNumeric(TextBox CheckTextBox, Byte MaxNum, Byte MinNum)
        {
            long NumValue = IsNumeric(CheckTextBox, (long)MaxNum, (long)MinNum);
            Byte NumResult = 0;
            try
            {
                // The bounds passed in are Byte values, so the clamped result lies within 0 to
                // 255.
                NumResult = (Byte)NumValue;
            }
            catch { }
            return NumResult;
        }

        /// <summary>
        /// 入力された文字列の長さを測定し、MaxByteLength以上の場合は、減らして、
        /// MaxByteLength以下の場合には、そのまま
        /// </summary>
        private String IsStringLength(TextBox CheckTextBox, int MaxByteLength)
        {
            int IntByteLength = 0;
            string InputMember = CheckTextBox.Text;

            // The length is counted in Shift_JIS bytes, so a full-width character counts as two.
            // For example, "あいう" is 6 bytes.
            IntByteLength = System.Text.Encoding.GetEncoding("Shift_JIS").
                           GetByteCount(InputMember);
            if (IntByteLength > MaxByteLength)
            {
                Byte[] bytes =
                System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(CheckTextBox.Text);
                // Without a flush, a lead byte whose trail byte was cut off stays in the decoder,
                // so the text ends with the last whole character.
                char[] chars = new char[MaxByteLength];
                // Each decoded character takes at least one byte, so MaxByteLength chars is enough
                // room. For example, with MaxByteLength 5, "あいう" decodes to "あい".
                InputMember = new String(chars, 0, System.Text.Encoding.GetEncoding("Shift_JIS").
                                 GetDecoder().GetChars(bytes, 0, MaxByteLength, chars, 0, false));
            }
            // Only the string is returned; the caller decides whether to put it back into the text
            // box.
            return InputMember;
        }


        #endregion
    }
}
