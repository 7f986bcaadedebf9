/*
 * Copies one save entry, found by DataName and DataSize, between a save container and either a
 * flat work file or a separate raw file. Every transfer first finds the entry's data offset. It
 * dispatches on the container's lower-cased extension to a scanner for .psu, .dm2 or .mem layouts,
 * and CreateWorkFile and SaveWorkFile also accept extensionless files as raw dumps with data at
 * offset 0. A result of -1 means no match, and the transfer then stops with false. CreateWorkFile
 * builds a zero-filled work file holding the data at WorkFileDataStartAddress, and SaveWorkFile
 * later copies that block back to the offset found again in the container. ExportDataFile and
 * InportDataFile do the same copy to and from a standalone file of exactly DataSize bytes, and the
 * transfers report failure as false instead of throwing.
 */
using System;
using System.IO;

namespace drabedor
{
    /// <summary>
    /// PS2ゲームのセーブデータ処理クラス
    /// </summary>
    class PlayStation2SaveData
    {
        /// <summary>
        /// ゲームタイトル
        /// </summary>
        protected string gameTitle = "さんぷるつーる";
        /// <summary>
        /// ゲームタイトルを取得・設定する
        /// </summary>
        public string GameTitle
        {
            get { return gameTitle; }
            set { gameTitle = value; }
        }
        /// <summary>
        /// ゲームのオリジナルセーブデータファイルのパス
        /// </summary>
        protected string saveDataFilePath = "";
        /// <summary>
        /// ゲームのオリジナルセーブデータファイルのパスを取得・設定する
        /// </summary>
        public string SaveDataFilePath
        {
            // The extension of this path, compared in lower case, selects the container scanner; a
            // path with no extension is treated as a raw dump only by CreateWorkFile and
            // SaveWorkFile.
            get { return saveDataFilePath; }
            set { saveDataFilePath = value; }
        }
        /// <summary>
        /// データ名
        /// </summary>
        protected string dataName = "";
        /// <summary>
        /// データ名を取得・設定する
        /// </summary>
        public string DataName
        {
            // Every check requires this to be non-empty, because entry names read from the
            // container are compared against it with an ordinal, case-sensitive test.
            get { return dataName; }
            set { dataName = value; }
        }
        /// <summary>
        /// データサイズ
        /// </summary>
        protected long dataSize = 0;
        /// <summary>
        /// データサイズを取得・設定する
        /// </summary>
        public long DataSize
        {
            // Serves both as the exact size an entry header must declare to match and as the
            // number of bytes copied; zero makes every property check fail.
            get { return dataSize; }
            set { dataSize = value; }
        }
        /// <summary>
        /// 作業用ファイル名
        /// </summary>
        protected string workFileName = "";
        /// <summary>
        /// 作業用ファイル名を取得・設定する
        /// </summary>
        public string WorkFileName
        {
            // Used only to build WorkFilePath when that is empty, yet PropertyCheck still requires
            // it to be non-empty and free of invalid file-name characters.
            get { return workFileName; }
            set { workFileName = value; }
        }
        /// <summary>
        /// 作業用ファイルのフォルダ名
        /// </summary>
        protected string workFilePath = "";
        /// <summary>
        /// 作業用ファイルのフォルダ名を取得・設定する
        /// </summary>
        public string WorkFilePath
        {
            // When empty, CreateWorkFile fills it with the startup folder plus WorkFileName; once
            // set, later calls reuse it even if WorkFileName changes.
            get { return workFilePath; }
            set { workFilePath = value; }
        }
        /// <summary>
        /// 作業用ファイルサイズ
        /// </summary>
        protected long workFileSize = 0;
        /// <summary>
        /// 作業用ファイルサイズを取得・設定する
        /// </summary>
        public long WorkFileSize
        {
            // Length of the zero-filled work file; SaveWorkFile accepts the work file only when
            // its length is exactly this value.
            get { return workFileSize; }
            set { workFileSize = value; }
        }
        /// <summary>
        /// 作業用ファイルデータスタートアドレス
        /// </summary>
        protected long workFileDataStartAddress = 0;
        /// <summary>
        /// 作業用ファイルデータスタートアドレスを取得・設定する
        /// </summary>
        public long WorkFileDataStartAddress
        {
            // Offset inside the work file where CreateWorkFile places the data and SaveWorkFile
            // reads it back; zero is allowed, negatives fail PropertyCheck.
            get { return workFileDataStartAddress; }
            set { workFileDataStartAddress = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlayStation2SaveData()
        {

        }
        /// <summary>
        /// プロパティが正常化チェックを行う
        /// </summary>
        /// <returns>チェック結果(正常:true 異常:false)</returns>
        protected bool PropertyCheck()
        {
            // Checks run in order and the first failure returns false; a null WorkFileName passes
            // the equality test but throws in Contains, which the catch turns into false.
            try
            {
                if (SaveDataFilePath == "")
                {
                    return false;
                }

                if (!File.Exists(SaveDataFilePath))
                {
                    return false;
                }

                if (DataName == "")
                {
                    return false;
                }

                if (DataSize == 0)
                {
                    return false;
                }

                if (WorkFileName == "")
                {
                    return false;
                }

                // Any invalid file-name character fails the check, and the path separators are
                // among them, so WorkFileName must be a bare name rather than a path.
                char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();

                for (int i = 0; i < invalidPathChars.GetLength(0); i++)
                {
                    if (WorkFileName.Contains(invalidPathChars[i].ToString()))
                    {
                        return false;
                    }
                }

                if (WorkFileSize == 0)
                {
                    return false;
                }

                // Only negative offsets are rejected; zero places the data at the start of the
                // work file.
                if (WorkFileDataStartAddress < 0)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// プロパティが正常化チェックを行う
        /// </summary>
        /// <param name="OpenFilePath">作業用ファイル</param>
        /// <param name="ExportFilePath">エクスボート先ファイル</param>
        /// <returns>チェック結果(正常:true 異常:false)</returns>
        protected bool ExportPropertyCheck(string OpenFilePath,string ExportFilePath)
        {
            // Validates the caller's paths instead of SaveDataFilePath and WorkFileName; the
            // export target need not exist, since ExportDataFile creates it.
            try
            {
                if (OpenFilePath == "")
                {
                    return false;
                }

                if (!File.Exists(OpenFilePath))
                {
                    return false;
                }

                if (DataName == "")
                {
                    return false;
                }

                if (DataSize == 0)
                {
                    return false;
                }

                if (ExportFilePath == "")
                {
                    return false;
                }

                char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();

                // Only the file-name part of ExportFilePath is scanned, so separators in its
                // directory portion do not fail this check.
                for (int i = 0; i < invalidPathChars.GetLength(0); i++)
                {
                    if (System.IO.Path.GetFileName(ExportFilePath).Contains(invalidPathChars[i].ToString()))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// プロパティが正常化チェックを行う
        /// </summary>
        /// <param name="OpenFilePath">作業用ファイル</param>
        /// <param name="InportFilePath">インポート先ファイル</param>
        /// <returns>チェック結果(正常:true 異常:false)</returns>
        protected bool InportPropertyCheck(string OpenFilePath, string InportFilePath)
        {
            // Both files must already exist, because the entry offset has to be found inside the
            // import target before anything is written to it.
            try
            {
                if (OpenFilePath == "")
                {
                    return false;
                }

                if (!File.Exists(OpenFilePath))
                {
                    return false;
                }

                if (DataName == "")
                {
                    return false;
                }

                if (DataSize == 0)
                {
                    return false;
                }

                if (InportFilePath == "")
                {
                    return false;
                }

                if (!File.Exists(InportFilePath))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// プロパティが正常化チェックを行う
        /// </summary>
        /// <param name="OpenFilePath">作業用ファイル</param>
        /// <returns>チェック結果(正常:true 異常:false)</returns>
        protected bool GetStartAddressPropertyCheck(string OpenFilePath)
        {
            // Gate shared by the three container scanners: DataName and DataSize are their match
            // keys, and a failing check makes a scanner return -1 without opening the file.
            try
            {
                if (OpenFilePath == "")
                {
                    return false;
                }

                if (!File.Exists(OpenFilePath))
                {
                    return false;
                }

                if (DataName == "")
                {
                    return false;
                }

                if (DataSize == 0)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 作業用ファイルをエクスポートする
        /// </summary>
        /// <param name="OpenFilePath">作業用ファイル</param>
        /// <param name="ExportFilePath">エクスポート先ファイル</param>
        /// <returns>処理結果(正常:true 異常:false)</returns>
        public bool ExportDataFile(string OpenFilePath, string ExportFilePath)
        {
            // -1 is the not-found value every scanner returns; it stays -1 for unlisted
            // extensions, and the export then returns false without opening either file.
            long StartAddress = -1;
            MemoryStream memoryStream = new MemoryStream();
            bool result = false;
            BinaryReader reader = null;
            BinaryWriter write = null;
            if (ExportPropertyCheck(OpenFilePath, ExportFilePath))
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(OpenFilePath);
                    // Lower-casing makes .PSU and .psu equivalent; files with no extension fall to
                    // default and fail here, while CreateWorkFile accepts them.
                    switch (fileInfo.Extension.ToLower())
                    {
                        case ".psu":
                            StartAddress = this.GetPSUStartAddress(OpenFilePath);
                            break;
                        case ".dm2":
                            StartAddress = this.GetDM2StartAddress(OpenFilePath);
                            break;
                        case ".mem":
                            StartAddress = this.GetMEMStartAddress(OpenFilePath);
                            break;
                        default:
                            break;
                    }
                    if (StartAddress != -1)
                    {
                        reader = new BinaryReader(File.Open(OpenFilePath, FileMode.Open));
                        // FileMode.Create truncates any existing export file, so the result holds
                        // only the bytes written below.
                        write = new BinaryWriter(File.Open(ExportFilePath, FileMode.Create));

                        if (BinaryFileHandler.WriterBytes(write, 0, memoryStream.ToArray()))
                        {
                            // Reads DataSize bytes from the entry's data offset and writes them at
                            // offset 0; e.g. data found at 1536 with DataSize 8192 copies
                            // container bytes 1536 to 9727.
                            if (BinaryFileHandler.WriterBytes(write, 0, BinaryFileHandler.ReadBytes(reader, StartAddress, this.DataSize)))
                            {
                                result = true;
                            }
                        }
                        // Both files are closed on this path whether or not the writes succeeded;
                        // result turns true only when both writes report success.
                        reader.Close();
                        write.Close();
                    }
                }
                catch
                {
                    // Closes what was opened before the failure, so no file stays locked.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (write != null)
                    {
                        write.Close();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 作業用ファイルにインポートする
        /// </summary>
        /// <param name="OpenFilePath">作業用ファイル</param>
        /// <param name="InportFilePath">インポート先ファイル</param>
        /// <returns>処理結果(正常:true 異常:false)</returns>
        public bool InportDataFile(string OpenFilePath, string InportFilePath)
        {
            long StartAddress = -1;
            bool result = false;
            BinaryReader reader = null;
            BinaryWriter write = null;
            if (InportPropertyCheck(OpenFilePath, InportFilePath))
            {
                try
                {
                    FileInfo OpenfileInfo = new FileInfo(OpenFilePath);
                    // The source must be exactly DataSize bytes, matching what ExportDataFile
                    // produces; any other length returns false before the container is scanned.
                    if (OpenfileInfo.Exists && OpenfileInfo.Length == this.DataSize)
                    {
                        FileInfo InportfileInfo = new FileInfo(InportFilePath);
                        switch (InportfileInfo.Extension.ToLower())
                        {
                            case ".psu":
                                // The offset is looked up in the import target, the container that
                                // receives the data.
                                StartAddress = this.GetPSUStartAddress(InportFilePath);
                                break;
                            case ".dm2":
                                StartAddress = this.GetDM2StartAddress(InportFilePath);
                                break;
                            case ".mem":
                                StartAddress = this.GetMEMStartAddress(InportFilePath);
                                break;
                            default:
                                break;
                        }
                        if (StartAddress != -1)
                        {
                            reader = new BinaryReader(File.Open(OpenFilePath, FileMode.Open));
                            // OpenOrCreate does not truncate, so bytes outside the overwritten
                            // range keep their values and the other entries in the container
                            // survive.
                            write = new BinaryWriter(File.Open(InportFilePath, FileMode.OpenOrCreate));
                            byte[] temp = BinaryFileHandler.ReadBytes(reader, 0, this.DataSize);

                            // Guards against a short read; only a complete DataSize block is
                            // written.
                            if (temp.GetLength(0) == this.DataSize)
                            {
                                if (BinaryFileHandler.WriterBytes(write, StartAddress, temp))
                                {
                                    result = true;
                                }
                            }
                            reader.Close();
                            write.Close();
                        }
                    }
                }
                catch
                {
                    // Closes what was opened before the failure, so no file stays locked.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (write != null)
                    {
                        write.Close();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 作業用ファイルを作成する
        /// </summary>
        /// <returns>処理結果(正常:true 異常:false)</returns>
        public bool CreateWorkFile()
        {
            // Requires every property to pass PropertyCheck, because both the source container and
            // the work file layout come from instance state.
            long StartAddress = -1;
            MemoryStream memoryStream = new MemoryStream();
            bool result = false;
            BinaryReader reader = null;
            BinaryWriter write = null;
            if (PropertyCheck())
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(this.SaveDataFilePath);
                    switch (fileInfo.Extension.ToLower())
                    {
                        case ".psu":
                            StartAddress = this.GetPSUStartAddress(this.SaveDataFilePath);
                            break;
                        case ".dm2":
                            StartAddress = this.GetDM2StartAddress(this.SaveDataFilePath);
                            break;
                        case ".mem":
                            StartAddress = this.GetMEMStartAddress(this.SaveDataFilePath);
                            break;
                        // An empty extension marks a raw dump; GetBINStartAddress accepts it only
                        // when the file length equals DataSize, with data at offset 0.
                        case "":
                            StartAddress = this.GetBINStartAddress(this.SaveDataFilePath);
                            break;
                        default:
                            break;
                    }
                    if (StartAddress != -1)
                    {

                        if (this.WorkFilePath == "")
                        {
                            String _BaseDir = System.Windows.Forms.Application.StartupPath;
                            // Appends a backslash only when the folder lacks one, so joining the
                            // folder and WorkFileName always yields folder\name.
                            if (_BaseDir.Substring(_BaseDir.Length - 1, 1) != "\\")
                            {
                                _BaseDir += "\\";
                            }
                            _BaseDir += this.workFileName;
                            this.WorkFilePath = _BaseDir;
                        }

                        // Deleting first keeps bytes of a longer old work file from surviving the
                        // non-truncating OpenOrCreate below; the return value is ignored, so a
                        // failed delete does not stop creation.
                        DeleteWorkFile();
                        // SetLength fills the stream with zeros, so the work file begins as
                        // WorkFileSize zero bytes.
                        memoryStream.SetLength(this.WorkFileSize);
                        reader = new BinaryReader(File.Open(this.SaveDataFilePath, FileMode.Open));
                        write = new BinaryWriter(File.Open(this.WorkFilePath, FileMode.OpenOrCreate));

                        if (BinaryFileHandler.WriterBytes(write, 0, memoryStream.ToArray()))
                        {
                            // Overlays the entry's data at WorkFileDataStartAddress; with
                            // WorkFileSize 65536, offset 16 and DataSize 1000, bytes 16 to 1015
                            // hold the data and the rest stay zero.
                            if (BinaryFileHandler.WriterBytes(write, this.WorkFileDataStartAddress, BinaryFileHandler.ReadBytes(reader, StartAddress, this.DataSize)))
                            {
                                result = true;
                            }
                        }
                        reader.Close();
                        write.Close();
                    }
                }
                catch
                {
                    // Closes what was opened before the failure, so no file stays locked.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (write != null)
                    {
                        write.Close();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 作業用ファイルをセーブデータに保存する
        /// </summary>
        /// <returns>処理結果(正常:true 異常:false)</returns>
        public bool SaveWorkFile()
        {
            // Reverses CreateWorkFile: copies DataSize bytes from the work file back into the
            // container, at an entry offset that is looked up again rather than remembered.
            long StartAddress = -1;
            bool result = false;
            BinaryReader reader = null;
            BinaryWriter write = null;
            if (PropertyCheck())
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(this.WorkFilePath);
                    // Proceeds only when the work file is exactly WorkFileSize bytes long, as
                    // CreateWorkFile made it; otherwise the save data is never opened.
                    if (fileInfo.Exists && fileInfo.Length == this.WorkFileSize)
                    {
                        FileInfo saveFileInfo = new FileInfo(this.SaveDataFilePath);
                        switch (saveFileInfo.Extension.ToLower())
                        {
                            case ".psu":
                                StartAddress = this.GetPSUStartAddress(this.SaveDataFilePath);
                                break;
                            case ".dm2":
                                StartAddress = this.GetDM2StartAddress(this.SaveDataFilePath);
                                break;
                            case ".mem":
                                StartAddress = this.GetMEMStartAddress(this.SaveDataFilePath);
                                break;
                            case "":
                                StartAddress = this.GetBINStartAddress(this.SaveDataFilePath);
                                break;
                            default:
                                break;
                        }
                        if (StartAddress != -1)
                        {
                            reader = new BinaryReader(File.Open(this.WorkFilePath, FileMode.Open));
                            // OpenOrCreate keeps the container's length and all bytes outside the
                            // block written below.
                            write = new BinaryWriter(File.Open(this.SaveDataFilePath, FileMode.OpenOrCreate));
                            // Reads from the offset CreateWorkFile wrote to, so
                            // WorkFileDataStartAddress must stay the same between the two calls.
                            byte[] temp = BinaryFileHandler.ReadBytes(reader, this.WorkFileDataStartAddress, this.DataSize);

                            if (temp.GetLength(0) == this.DataSize)
                            {
                                if (BinaryFileHandler.WriterBytes(write, StartAddress, temp))
                                {
                                    result = true;
                                }
                            }
                            reader.Close();
                            write.Close();
                        }
                    }
                }
                catch
                {
                    // Closes what was opened before the failure, so no file stays locked.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (write != null)
                    {
                        write.Close();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 作業用ファイルを削除する
        /// </summary>
        /// <returns>処理結果(正常:true 異常:false)</returns>
        public bool DeleteWorkFile()
        {
            // Returns true both when the file was deleted and when none existed, including an
            // empty WorkFilePath; it returns false only when deletion throws.
            try
            {
                if (File.Exists(this.WorkFilePath))
                {
                    File.Delete(this.WorkFilePath);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// PSUファイルのスタートアドレス取得
        /// </summary>
        /// <param name="FilePath">FilePath</param>
        /// <returns>スタートアドレス(-1:失敗)</returns>
        protected long GetPSUStartAddress(string FilePath)
        {
            // Returns the data offset of the first matching entry, or -1 when none matches or the
            // file cannot be parsed.
            string HeadInfoFlg = "";
            long AttributeDataSize = 0;
            string AttributeDataName = "";
            long StartAddress = -1;
            BinaryReader reader = null;
            if (!GetStartAddressPropertyCheck(FilePath))
            {
                return StartAddress;
            }
            try
            {
                FileInfo fileInfo = new FileInfo(FilePath);
                long fileLength = fileInfo.Length;
                // Scanning begins 512 bytes into the file, where the first entry header is read.
                long address = 512;

                reader = new BinaryReader(File.Open(FilePath, FileMode.Open));
                // Stops at a match or once the next header would start at or past the end of the
                // file.
                while (StartAddress == -1 && address < fileLength)
                {
                    // Flag, declared size and name are read at offsets 0, 4 and 64 from the header
                    // start, and the size string is parsed as hexadecimal.
                    HeadInfoFlg = BinaryFileHandler.ReadBytesString(reader, address, 2, 1);
                    AttributeDataSize = Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address + 4, 4, 0), 16);
                    AttributeDataName = BinaryFileHandler.ReadString(reader, address + 64);
                    // Only entries with one of these two flag strings are candidates; the others
                    // are skipped but still used to advance.
                    if (HeadInfoFlg == "1784" || HeadInfoFlg == "9784")
                    {
                        // DataName is matched as a prefix; a stored name shorter than DataName
                        // does not match, and the scan goes on to the next entry.
                        if (AttributeDataSize == this.DataSize && AttributeDataName.StartsWith(this.DataName, StringComparison.Ordinal))
                        {
                            // The entry's data begins 512 bytes after its header's start.
                            StartAddress = address + 512;
                            break;
                        }
                    }
                    // Rounds the size up to a multiple of 1024 for stepping: 1500 becomes 1500 -
                    // 476 + 1024 = 2048, while 2048 and 0 stay unchanged, so a zero size still
                    // advances by 512.
                    if (AttributeDataSize % 1024 != 0)
                    {
                        AttributeDataSize = AttributeDataSize - (AttributeDataSize % 1024) + 1024;
                    }
                    address = address + 512 + AttributeDataSize;
                }
                reader.Close();
            }
            catch
            {
                // Closes the file when a header fails to parse, so it does not stay locked.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return StartAddress;
        }
        /// <summary>
        /// DM2ファイルのスタートアドレス取得
        /// </summary>
        /// <param name="FilePath">FilePath</param>
        /// <returns>スタートアドレス(-1:失敗)</returns>
        protected long GetDM2StartAddress(string FilePath)
        {
            // Returns the data offset of the first entry whose flag, size and name match, or -1,
            // after skipping a prologue of length-prefixed blocks.
            string HeadInfoFlg = "";
            long AttributeDataSize = 0;
            string AttributeDataName = "";
            long StartAddress = -1;
            BinaryReader reader = null;
            if (!GetStartAddressPropertyCheck(FilePath))
            {
                return StartAddress;
            }
            try
            {
                FileInfo fileInfo = new FileInfo(FilePath);
                // The loop bound stops four bytes short of the file end, so a header starting in
                // the last four bytes is never read.
                long fileLength = fileInfo.Length - 4;
                long address = 0;

                reader = new BinaryReader(File.Open(FilePath, FileMode.Open));

                // Skips five blocks, each a four-byte hexadecimal length followed by that many
                // bytes; e.g. lengths 16 then 8 move address from 0 to 20 to 32.
                for (long i = 0; i < 5; i++)
                {
                    address = address + Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address, 4, 0), 16) + 4;
                }
                // Steps over four more bytes, then adds the two-byte value read there, which
                // counts from its own position to the first header.
                address = address + 4;
                address = address + Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address, 2, 0), 16);
                while (StartAddress == -1 && address < fileLength)
                {
                    // Header fields sit at fixed offsets: name at 2, size at 66, flag at 78; the
                    // flag must be one of the two accepted strings.
                    HeadInfoFlg = BinaryFileHandler.ReadBytesString(reader, address + 78, 2, 1);
                    AttributeDataSize = Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address + 66, 4, 0), 16);
                    AttributeDataName = BinaryFileHandler.ReadString(reader, address + 2);
                    if (HeadInfoFlg == "8417" || HeadInfoFlg == "8497")
                    {
                        if (AttributeDataSize == this.DataSize && AttributeDataName.StartsWith(this.DataName, StringComparison.Ordinal))
                        {
                            // The two-byte value at the header start is the distance to the data;
                            // e.g. a header at 1000 holding 128 puts the data at 1128.
                            StartAddress = address + Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address, 2, 0), 16);
                            break;
                        }
                    }
                    // The next header follows the current header and its data without rounding;
                    // with the numbers above and size 8192 it starts at 1000 + 128 + 8192 = 9320.
                    address = address + Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address, 2, 0), 16) + AttributeDataSize;
                }
                reader.Close();
            }
            catch
            {
                // Closes the file when a header fails to parse, so it does not stay locked.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return StartAddress;
        }
        /// <summary>
        /// MEMファイルのスタートアドレス取得
        /// </summary>
        /// <param name="FilePath">FilePath</param>
        /// <returns>スタートアドレス(-1:失敗)</returns>
        protected long GetMEMStartAddress(string FilePath)
        {
            // Uses the same entry walk as GetDM2StartAddress behind a shorter prologue, and
            // returns -1 when nothing matches.
            string HeadInfoFlg = "";
            long AttributeDataSize = 0;
            string AttributeDataName = "";
            long StartAddress = -1;
            BinaryReader reader = null;
            if (!GetStartAddressPropertyCheck(FilePath))
            {
                return StartAddress;
            }
            try
            {
                FileInfo fileInfo = new FileInfo(FilePath);
                long fileLength = fileInfo.Length - 4;
                long address = 0;
                // Skips four bytes, then jumps by the two-byte value stored there, measured from
                // its own position; e.g. a value of 64 puts the first header at 68.
                address = address + 4;
                reader = new BinaryReader(File.Open(FilePath, FileMode.Open));
                address = address + Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address, 2, 0), 16);

                // The loop matches GetDM2StartAddress field for field, including the four-byte end
                // margin set above.
                while (StartAddress == -1 && address < fileLength)
                {
                    HeadInfoFlg = BinaryFileHandler.ReadBytesString(reader, address + 78, 2, 1);
                    AttributeDataSize = Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address + 66, 4, 0), 16);
                    AttributeDataName = BinaryFileHandler.ReadString(reader, address + 2);
                    if (HeadInfoFlg == "8417" || HeadInfoFlg == "8497")
                    {
                        if (AttributeDataSize == this.DataSize && AttributeDataName.StartsWith(this.DataName, StringComparison.Ordinal))
                        {
                            StartAddress = address + Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address, 2, 0), 16);
                            break;
                        }
                    }
                    address = address + Convert.ToInt64(BinaryFileHandler.ReadBytesString(reader, address, 2, 0), 16) + AttributeDataSize;
                }
                reader.Close();
            }
            catch
            {
                // Closes the file when a header fails to parse, so it does not stay locked.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return StartAddress;
        }
        /// <summary>
        /// BINファイルのスタートアドレス(0固定)
        /// </summary>
        /// <param name="FilePath">FilePath</param>
        /// <returns>スタートアドレス(-1:失敗)</returns>
        protected long GetBINStartAddress(string FilePath)
        {
            // Treats the whole file as the entry's data, returning offset 0 when its length equals
            // DataSize and -1 otherwise; it skips GetStartAddressPropertyCheck, and any exception
            // leaves -1.
            long StartAddress = -1;
            try
            {
                FileInfo fileInfo = new FileInfo(FilePath);
                if (fileInfo.Length == this.DataSize)
                {
                    StartAddress = 0;
                }
            }
            catch
            {

            }
            return StartAddress;
        }
    }
}
