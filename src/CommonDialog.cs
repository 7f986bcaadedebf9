using System;
using System.Runtime.InteropServices;

namespace drabedor
{
    /// <summary>
    /// Wraps the Comdlg32 open and save dialogs through P/Invoke. Both methods return an empty
    /// string on cancel or on failure, since the API returns 0 in either case.
    /// </summary>
    class CommonDialog
    {
        //列挙型の定義:OpenFile/SaveFileのフラグ
        //OpenFile/SaveFileの動作を左右する設定
        protected const int OFN_EXPLORER = 0x00080000; //Explorer型のダイアログを表示
        protected const int OFN_FILEMUSTEXIST = 0x00001000; //存在しないファイルを指定したら警告を表示
        protected const int OFN_HIDEREADONLY = 0x00000004; //「読み取り専用」のチェックボックスを隠す

        //[ファイルを開く][ファイルを保存する]の共有ダイアログを表示
        [DllImport("Comdlg32.dll", CharSet = CharSet.Auto)]
        protected static extern int GetOpenFileName([In, Out] OpenFileName ofn);
        [DllImport("Comdlg32.dll", CharSet = CharSet.Auto)]
        protected static extern int GetSaveFileName([In, Out] OpenFileName ofn);

        /// <summary>
        /// ファイルを開く共有ダイアログを表示します。
        /// 成功するとファイル名を返却し、失敗すると空文字列を返却します。
        /// </summary>
        /// <param name="lngHWnd">OpenFileDialogの親ウィンドウのハンドル</param>
        /// <param name="strFilter">表示するファイルのフィルタ条件</param>
        /// <param name="strDefDir">初期フォルダ</param>
        /// <returns>Openするファイル名</returns>
        public string OpenFileDialog(IntPtr lngHWnd, string strFilter, string strDefDir, string title)
        {
            OpenFileName ofn = new OpenFileName();

            // The byte size of OpenFileName as marshalled, which follows the pointer size of the
            // process: 76 for a 32-bit one, 136 for a 64-bit one.
            ofn.lStructSize = Marshal.SizeOf(ofn);     //構造体のサイズ
            //OpenFileNameの構造体のデータを埋める
            ofn.hwndOwner = lngHWnd; //親ウィンドウのハンドル
            ofn.hInstance = lngHWnd; //アプリケーションinstance
            ofn.lpstrFilter = strFilter;                          //ファイルのフィルタ条件
            // The filter index is 1-based, so 1 selects the first pair in strFilter.
            ofn.nFilterIndex = 1;                                 //フィルタ条件のデフォルトIndex
            // The dialog writes the chosen path into this 256-character buffer, and nMaxFile tells
            // it that limit.
            ofn.lpstrFile = new string(new char[256]);         // selected file name
            ofn.nMaxFile = ofn.lpstrFile.Length;
            ofn.lpstrFileTitle = new string(new char[256]);    // selected file name (without path)
            ofn.nMaxFileTitle = ofn.lpstrFileTitle.Length;
            ofn.lpstrInitialDir = strDefDir;                   //初期フォルダ
            //ダイアログのタイトル
            if (title != "")
            {
                // Only an empty title takes the fixed caption below. A null title is passed on as
                // null.
                ofn.lpstrTitle = title;
            }
            else
            {
                ofn.lpstrTitle = "ファイルを開く";
            }

            ofn.flags = OFN_EXPLORER | OFN_FILEMUSTEXIST | OFN_HIDEREADONLY; //フラグ(共有ダイアログの動作をきめる)

            //Windowsのファイルを開く共有ダイアログを表示
            //[キャンセル]→0 [開く]→else
            if (GetOpenFileName(ofn) == 0) return "";
            else return ofn.lpstrFile;
        }

        /// <summary>
        /// ファイルを保存する共有ダイアログを表示します。
        /// 成功するとファイル名を返却し、失敗すると空文字列を返却します。
        /// </summary>
        /// <param name="lngHWnd">SaveFileDialogの親ウィンドウのハンドル</param>
        /// <param name="strFilter">表示するファイルのフィルタ条件</param>
        /// <param name="strDefDir">初期フォルダ</param>
        /// <returns>Saveするファイル名</returns>
        public string SaveFileDialog(IntPtr lngHWnd, string strFilter, string strDefDir, string title)
        {
            OpenFileName ofn = new OpenFileName();

            ofn.lStructSize = Marshal.SizeOf(ofn);     //構造体のサイズ
            //OpenFileNameの構造体のデータを埋める
            ofn.hwndOwner = lngHWnd; //親ウィンドウのハンドル
            ofn.hInstance = lngHWnd; //アプリケーションinstance
            ofn.lpstrFilter = strFilter;                          //ファイルのフィルタ条件
            ofn.nFilterIndex = 1;                                 //フィルタ条件のデフォルトIndex
            ofn.lpstrFile = new string(new char[256]);         // selected file name
            ofn.nMaxFile = ofn.lpstrFile.Length;
            ofn.lpstrFileTitle = new string(new char[256]);    // selected file name (without path)
            ofn.nMaxFileTitle = ofn.lpstrFileTitle.Length;
            ofn.lpstrInitialDir = strDefDir;                   //初期フォルダ
            //ダイアログのタイトル
            if (title != "")
            {
                ofn.lpstrTitle = title;
            }
            else
            {
                ofn.lpstrTitle = "ファイルの保存";
            }
            // Leaves out OFN_FILEMUSTEXIST so that a name which does not exist yet can be chosen.
            ofn.flags = OFN_EXPLORER | OFN_HIDEREADONLY; //フラグ(共有ダイアログの動作をきめる)

            //Windowsのファイルを保存する共有ダイアログを表示
            //[キャンセル]→0 [保存]→else
            if (GetSaveFileName(ofn) == 0) return "";
            else return ofn.lpstrFile;
        }

        //OpenFileName API の引数のデータを格納します。
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        protected class OpenFileName
        {
            /// <summary>
            /// Field order and types must match the native OPENFILENAME layout. Sequential layout
            /// marshals the fields in declaration order, and lStructSize is set to its size.
            /// </summary>
            public int lStructSize = 0;
            public IntPtr hwndOwner = IntPtr.Zero;
            public IntPtr hInstance = IntPtr.Zero;
            public string lpstrFilter;
            public string lpstrCustomFilter = null;
            public int nMaxCustomFilter = 0;
            public int nFilterIndex = 0;
            public string lpstrFile = null;
            public int nMaxFile = 0;
            public string lpstrFileTitle = null;
            public int nMaxFileTitle = 0;
            public string lpstrInitialDir = null;
            public string lpstrTitle = null;
            public int flags = 0;
            public short nFileOffset = 0;
            public short nFileExtension = 0;
            public string lpstrdefext = null;
            public IntPtr lCustData = IntPtr.Zero;
            public IntPtr lpfnHook = IntPtr.Zero;
            public string lpTemplateName = null;
        }
    }
}
