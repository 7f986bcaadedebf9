/*
 * Decodes, loads, edits and writes back a game's save data for a Windows Forms editor. LoadIniFile
 * fills the SaveData1 and SaveData2 settings from an .ini file named after the executable.
 * TranscodeSaveFile and TranscodeSystemSaveFile XOR fixed byte ranges of a whole file with bytes
 * from a key file, walking the key by values read from a small header in front of each range.
 * OpenDataFile reads character stats, item counts, money, party and recipe flags from the
 * AddressSeting offsets into DataBuffer and calls ReadDataView to show them on MainForm.
 * SaveDataFile writes DataBuffer back to the same offsets and then calls OpenDataFile again, so
 * the form shows what is now in the file. The Close methods delete work files, clear paths and
 * disable the form's controls, so MainForm must be assigned before any of these form-touching
 * methods run.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace drabedor
{
	/// <summary>
	/// Holds one editing session's state: the key and save file paths, the per-slot settings
	/// objects, and DataBuffer, which OpenDataFile fills and SaveDataFile writes out.
	/// </summary>
	class SaveDataEdit
	{
		/// <summary>
		/// Dereferenced without a null check by OpenDataFile, ReadDataView and both Close methods,
		/// so it has to be set before those are called.
		/// </summary>
		public MainForm MainForm;

		/// <summary>
		/// CheckSaveData sets entry 0 to 1 when a file passes its check; no other entry is written
		/// here.
		/// </summary>
		public byte[] SaveDataStatus = new byte[64];
		/// <summary>
		/// Both Transcode methods return false at once if this path does not name an existing file,
		/// which includes the empty default.
		/// </summary>
		public string KeyFilePath = "";//キーファイルパス

		public string SaveDataFilePath = "";//セーブデータファイルパス
		/// <summary>
		/// CloseScenarioDataFile resets this to 0.
		/// </summary>
		public long SaveDataNo;//セーブデータNo

		/// <summary>
		/// Gets the [SaveDataStatus1] settings from LoadIniFile, supplies the game title for the
		/// window caption, and gets the save path from CheckSaveData; CloseScenarioDataFile deletes
		/// its work file.
		/// </summary>
		public PlayStation2SaveData SaveData1 = new PlayStation2SaveData();
		/// <summary>
		/// Gets the [SaveDataStatus2] settings; OpenSystemDataFile, SaveSystemDataFile and
		/// CloseSystemDataFile create, save and delete its work file.
		/// </summary>
		public PlayStation2SaveData SaveData2 = new PlayStation2SaveData();//セーブデータ
		public PlayStation2SaveData SaveData3 = new PlayStation2SaveData();

		public byte[] ScenarioCodeList = new byte[42];
		public byte[] BGMCodeList = new byte[92];

		//セーブデータバッファ
		public DataSet DataBuffer = new DataSet();

		/// <summary>
		/// Set by LoadIniFile to the .ini path it found, set back to "" if reading a value fails,
		/// and left "" when no .ini exists.
		/// </summary>
		protected string iniFilePath = "";
		public string IniFilePath
		{
			get
			{
				return this.iniFilePath;
			}
			set
			{
				this.iniFilePath = value;
			}
		}
		/// <summary>
		/// Returns true only when the .ini exists and all ten values read and convert; if a
		/// conversion throws partway, the SaveData fields assigned before it keep their new values
		/// while IniFilePath is cleared.
		/// </summary>
		public bool LoadIniFile()
		{
			// The executable's file name and extension give the .ini name; StartupPath gives its
			// folder.
			System.IO.FileInfo ResultFileInfo = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
			string WkIniFilePath = System.Windows.Forms.Application.StartupPath;
			// Adds a separator only when the folder does not already end in one, so the name is
			// joined as a child of the folder either way.
			if (WkIniFilePath.Substring(WkIniFilePath.Length - 1, 1) != "\\")
			{
				WkIniFilePath += "\\";
			}
			// Strips the extension by length: for a Name of "editor.exe" (10 characters) and
			// Extension ".exe" (4), Substring(0, 6) gives "editor", and the result is the folder
			// plus "editor.ini".
			WkIniFilePath = WkIniFilePath + ResultFileInfo.Name.Substring(0, ResultFileInfo.Name.Length - ResultFileInfo.Extension.Length) + ".ini";
			if (File.Exists(WkIniFilePath))
			{
				try
				{
					// Assigned before the reads because every GetKeyString call below takes this
					// property as the file to read.
					this.IniFilePath = WkIniFilePath;
					SaveData1.DataName = IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus1", "DataName");
					// A value that is not a decimal integer makes Convert.ToInt64 throw
					// FormatException, which lands in the catch below.
					SaveData1.DataSize = Convert.ToInt64(IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus1", "DataSize"));
					SaveData1.WorkFileName = IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus1", "WorkFileName");
					SaveData1.WorkFileSize = Convert.ToInt64(IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus1", "WorkFileSize"));
					SaveData1.WorkFileDataStartAddress = Convert.ToInt64(IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus1", "WorkDataStartAddress"));
					SaveData2.DataName = IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus2", "DataName");
					SaveData2.DataSize = Convert.ToInt64(IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus2", "DataSize"));
					SaveData2.WorkFileName = IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus2", "WorkFileName");
					SaveData2.WorkFileSize = Convert.ToInt64(IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus2", "WorkFileSize"));
					SaveData2.WorkFileDataStartAddress = Convert.ToInt64(IniFileHandler.GetKeyString(this.IniFilePath, "SaveDataStatus2", "WorkDataStartAddress"));
					return true;
				}
				catch
				{
					this.IniFilePath = "";
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// CloseScenarioDataFile and CloseSystemDataFile set the bare title as the window caption;
		/// OpenDataFile adds the file name to it.
		/// </summary>
		public string GetGameTitle()
		{
			return SaveData1.GameTitle;
		}
		public void SetGameTitle(string GameTitle)
		{
			SaveData1.GameTitle = GameTitle;
		}

		//Read
		public bool TranscodeSaveFile(BinaryReader ReadDataFile, BinaryWriter WriterDataFile)
		{
			// Reads the whole key file and the whole input, decodes three ranges in memory, and
			// writes the full buffer to the writer from offset 0. Each range has a 3-byte header
			// just before it: byte 0 gives a wrap length of 0x4000 minus that byte, and bytes 1
			// and 2 form a little-endian value V whose low two bits plus 2 give the step and whose
			// upper bits give the first key index. Header bytes and bytes outside the ranges are
			// copied unchanged. Because XOR undoes itself and the headers stay as they were, a
			// second pass over the output gives back the input.
			bool ResultFlag = false;
			try
			{
				// Returns false without opening anything when the key file is missing, including
				// when KeyFilePath is still empty.
				if (!File.Exists(this.KeyFilePath))
				{
					return ResultFlag;
				}
				FileStream KeyFileStream = null;
				BinaryReader KeyFileRead = null;
				KeyFileStream = new FileStream(this.KeyFilePath, FileMode.Open, FileAccess.ReadWrite);
				KeyFileRead = new BinaryReader(KeyFileStream);

				//暗号化の鍵ファイル長
				System.IO.FileInfo KeyFileInfo;
				//暗号化の鍵ファイルデータ
				byte[] CryptKey;
				//データファイルデータ
				byte[] Data;

				//ブロック先頭アドレス
				long BlockStartSeek;
				//ブロック内容要素アドレス
				long BlockElementSeek;
				//暗号化の鍵ファイルから参照する要素数
				long KeyLength;
				//暗号化の鍵ファイルから参照する位置
				long KeySeek;
				long Loop;

				try
				{
					KeyFileInfo = new System.IO.FileInfo(this.KeyFilePath);
					// Reads the key file's full length; every key index reached below is at most
					// 0x3FFF, so a key of 0x4000 bytes or more covers every header value.
					CryptKey = BinaryFileHandler.ReadBytes(KeyFileRead, 0, KeyFileInfo.Length);

					// The input must reach offset 0x9336; a shorter file makes an index fail, the
					// exception is swallowed, and the method returns false with nothing written.
					Data = BinaryFileHandler.ReadBytes(ReadDataFile, 0, ReadDataFile.BaseStream.Length);

					// The wrap length is taken from byte 4 before BlockStartSeek is reused for the
					// 16-bit value, so this order must be kept.
					BlockStartSeek = Data[0x0004];//ブロック先頭位置
					BlockElementSeek = 0x4000 - BlockStartSeek;//ブロック長

					BlockStartSeek = Data[0x0006];
					BlockStartSeek <<= 8;
					// Byte 6 is the high byte and byte 5 the low byte: bytes 0x0D at offset 5 and
					// 0x02 at offset 6 give V = 0x020D = 525.
					BlockStartSeek += Data[0x0005];

					// With V = 525, the step is (525 & 3) + 2 = 3 and the first key index is 525
					// >> 2 = 131. The step is always 2 to 5 and the first index 0 to 0x3FFF.
					KeyLength = (BlockStartSeek & 0x0003) + 2;
					KeySeek = BlockStartSeek >> 2;

					//0x00007から0x07ab6
					for (Loop = 0x0007;Loop <= 0x07ab6;Loop ++)
					{
						// The loop bound is inclusive, so offset 0x7AB6 is decoded too; offsets
						// 0x7AB7 to 0x804B are not touched.
						Data[Loop] ^= CryptKey[KeySeek];

						// The key is walked downward; with a header byte 4 of 0x10 the wrap length
						// is 0x3FF0, so index 131 steps through 128, 125 and so on, and index 2
						// minus 3 becomes -1 + 0x3FF0 = 0x3FEF.
						KeySeek -= KeyLength;
						if (KeySeek < 0)
						{
							KeySeek += BlockElementSeek;
						}
					}

					// Second range: its header sits at 0x804C to 0x804E and the range runs 0x804F
					// to 0x8627, decoded the same way as the first.
					BlockStartSeek = Data[0x804c];//ブロック先頭位置
					BlockElementSeek = 0x4000 - BlockStartSeek;//ブロック長

					BlockStartSeek = Data[0x804e];
					BlockStartSeek <<= 8;
					BlockStartSeek += Data[0x804d];

					KeyLength = (BlockStartSeek & 0x0003) + 2;
					KeySeek = BlockStartSeek >> 2;

					//0x0804f-0x08627
					for (Loop = 0x0804f;Loop <= 0x08627;Loop ++)
					{
						Data[Loop] ^= CryptKey[KeySeek];

						KeySeek -= KeyLength;
						if (KeySeek < 0)
						{
							KeySeek += BlockElementSeek;
						}
					}

					// Third range: its header starts at 0x8628, the first byte past the second
					// range, and the range ends at 0x9336.
					BlockStartSeek = Data[0x8628];//ブロック先頭位置
					BlockElementSeek = 0x4000 - BlockStartSeek;//ブロック長

					BlockStartSeek = Data[0x862a];
					BlockStartSeek <<= 8;
					BlockStartSeek += Data[0x8629];

					KeyLength = (BlockStartSeek & 0x0003) + 2;
					KeySeek = BlockStartSeek >> 2;

					//0x0862b-0x09336
					for (Loop = 0x0862b;Loop <= 0x09336;Loop ++)
					{
						Data[Loop] ^= CryptKey[KeySeek];

						KeySeek -= KeyLength;
						if (KeySeek < 0)
						{
							KeySeek += BlockElementSeek;
						}
					}

					// Written only after all three ranges are processed, so an exception during
					// decoding writes nothing.
					BinaryFileHandler.WriterBytes(WriterDataFile, 0x0000, Data);
					ResultFlag = true;
				}
				catch
				{}
				finally
				{
					// Runs whether or not decoding threw, so the key file is closed on both paths;
					// the outer catch turns a failure to open the key file into false.
					if (KeyFileRead != null)
					{
						KeyFileRead.Close();
					}
					if (KeyFileStream != null)
					{
						KeyFileStream.Close();
					}
				}
			}
			catch
			{}
			return ResultFlag;
		}

		//ファイルサイズチェック
		public bool CheckFileSize(string filePath)
		{
			// Returns false when the file does not exist. A length other than 0x55000 (348,160
			// bytes) asks the user whether to open it anyway; No gives false, while Yes or the
			// exact length gives true.
			bool ResultFlag = false;
			System.IO.FileInfo ResultFileInfo = new System.IO.FileInfo(filePath);
			if (!ResultFileInfo.Exists)
			{
				return ResultFlag;
			}
			if (ResultFileInfo.Length != 0x55000)
			{
				if (MessageBox.Show("ファイルサイズが誤っていますが、強引に開きますか？", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == DialogResult.No)
				{
					return ResultFlag;
				}
			}
			ResultFlag = true;
			return ResultFlag;
		}
		//Read
		public bool CheckSaveData(string filePath)
		{
			// Cleared first so that a failed check leaves no path from an earlier file behind.
			this.SaveDataFilePath = "";
			bool ResultFlag = false;
			System.IO.FileInfo ResultFileInfo = new System.IO.FileInfo(filePath);
			if (!ResultFileInfo.Exists)
			{
				return false;
			}
			FileStream ReadDataStream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
			BinaryReader ReadDataFile = new BinaryReader(ReadDataStream);
			// Four bytes at offset 0x360 are turned into a string and compared with a fixed value;
			// only a match records the path and marks slot 0.
			string SaveDataString = BinaryFileHandler.ReadBytesString(ReadDataFile, 0x0360, 4, 1);
			if (SaveDataString == "4"+"E4D07E9")
			{
				this.SaveDataFilePath = filePath;
				this.SaveData1.SaveDataFilePath = filePath;
				// このサイズのファイルはセーブデータ1件(0番)のみ
				this.SaveDataStatus[0] = 1;
				ResultFlag = true;
			}
			ReadDataFile.Close();
			ReadDataStream.Close();
			return ResultFlag;
		}
		//Read
		public bool OpenDataFile(string filePath)
		{
			// Reads the decoded file into DataBuffer and shows it. The offsets come from
			// AddressSeting, which SaveDataFile writes back to.
			bool ResultFlag = false;
			//変数
			string ResultData = "";
			//ファイルオープン
			FileStream ReadDataStream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
			// The reader and writer share one stream; the finally block below closes writer,
			// reader and stream in that order.
			BinaryReader ReadDataFileReader = new BinaryReader(ReadDataStream);
			BinaryWriter ReadDataFileWriter = new BinaryWriter(ReadDataStream);
			try
			{
				//キャラクタParam
				for (long Loop = 0; Loop < DataBuffer.CharacterData.Length; Loop ++)
				{
					DataBuffer.CharacterData[Loop].Initialize();
					// Character records repeat every 0x3F40 bytes, so field offsets add 0x3F40
					// times the index: NowHP for character 2 is 0x15CD4 + 0x7E80 = 0x1DB54. Values
					// are parsed as hexadecimal with the high bit as sign, so "FFFFFFFF" becomes
					// -1.
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.NowHP + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].NowHP = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.NowTP + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].NowTP = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.MaxHP1 + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].MaxHP = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.MaxTP1 + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].MaxTP = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.EXP + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].EXP = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.BATK + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].BATK = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.MATK + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].MATK = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.BDEF + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].BDEF = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.MDEF + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].MDEF = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.SPD + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].SPD = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.LUK + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].LUK = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.NowSP + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].NowSP = Convert.ToInt32(ResultData, 16);
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.CharacterAddress.MaxSP + (0x00003F40 * Loop), 4, 1);
					DataBuffer.CharacterData[Loop].MaxSP = Convert.ToInt32(ResultData, 16);
					// WkSP starts equal to MaxSP; SaveDataFile treats any difference between them
					// as the change to apply to both SP values.
					DataBuffer.CharacterData[Loop].WkSP = DataBuffer.CharacterData[Loop].MaxSP;//ワーク用

				}
				//アイテムデータ
				AddressSeting.ItemAddress AddressSetingItemAddress = new AddressSeting.ItemAddress();
				// Each loop's count comes from DataBuffer and indexes the matching ItemAddress
				// list, so every address list must be at least as long as its buffer array.
				for (long Loop = 0; Loop < DataBuffer.Item1.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item1[Loop], 4, 1);
					DataBuffer.Item1[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item2.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item2[Loop], 4, 1);
					DataBuffer.Item2[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item3.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item3[Loop], 4, 1);
					DataBuffer.Item3[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item4.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item4[Loop], 4, 1);
					DataBuffer.Item4[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item5.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item5[Loop], 4, 1);
					DataBuffer.Item5[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item6.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item6[Loop], 4, 1);
					DataBuffer.Item6[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item7.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item7[Loop], 4, 1);
					DataBuffer.Item7[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item8.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item8[Loop], 4, 1);
					DataBuffer.Item8[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item9.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item9[Loop], 4, 1);
					DataBuffer.Item9[Loop] = Convert.ToInt32(ResultData, 16);
				}
				for (long Loop = 0; Loop < DataBuffer.Item10.Length; Loop ++)
				{
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSetingItemAddress.Item10[Loop], 4, 1);
					DataBuffer.Item10[Loop] = Convert.ToInt32(ResultData, 16);
				}
				//GALD
				ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.GALD, 4, 1);
				DataBuffer.GALD = Convert.ToInt32(ResultData, 16);
				//Luckyリング
				ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.Ring, 1);
				DataBuffer.Ring = Convert.ToByte(ResultData, 16);
				//パーティDataTop
				ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.PartyTop, 4, 1);
				DataBuffer.PartyTop = Convert.ToInt32(ResultData, 16);
				// The file holds this value one-based while the buffer keeps it zero-based for
				// P4_1_PartyTop's SelectedIndex: a stored 1 becomes index 0, and a stored 0
				// becomes -1.
				DataBuffer.PartyTop = DataBuffer.PartyTop - 1;
				//パーティ
				for (long Loop = 0; Loop < DataBuffer.Party.Length; Loop ++)
				{
					// Eight 4-byte entries follow one another from 0x112B0, so entry 3 is at
					// 0x112BC.
					ResultData = BinaryFileHandler.ReadBytesString(ReadDataFileReader, AddressSeting.Party + (0x00000004 * Loop), 4, 1);
					DataBuffer.Party[Loop] = Convert.ToInt32(ResultData, 16);
				}
				//レシピ
				AddressSeting.RecipeAddress AddressSetingRecipeAddress = new AddressSeting.RecipeAddress();
				for (long Loop = 0; Loop < DataBuffer.Recipe.Length; Loop ++)
				{
					// Entry Loop pairs Address[Loop] with bit[Loop]; ReadDataView treats a parsed
					// value of 1 as checked and anything else as unchecked.
					ResultData = BinaryFileHandler.ReadBitsString(ReadDataFileReader, AddressSetingRecipeAddress.Address[Loop], AddressSetingRecipeAddress.bit[Loop], 1);
					DataBuffer.Recipe[Loop] = Convert.ToInt32(ResultData, 16);
				}
			}
			catch
			{
				// A file too short for these offsets fails to parse; the caller reports it.
				return ResultFlag;
			}
			finally
			{
				//クローズ
				ReadDataFileWriter.Close();
				// Runs even when the catch returns, so the file is closed before false is
				// returned.
				ReadDataFileReader.Close();
				ReadDataStream.Close();
			}
			//データ表示用
			if (this.ReadDataView())
			{
				// The caption becomes the game title followed by the file name in brackets, for
				// example "Title [save.bin]".
				this.MainForm.Text = this.GetGameTitle() + " [" + System.IO.Path.GetFileName(filePath) + "]";
				ResultFlag = true;
			}
			return ResultFlag;
		}
		//データ表示用
		public bool ReadDataViewFlag = false;
		//Read
		public bool ReadDataView()
		{
			// ReadDataViewFlag is true only while the value controls are filled; it is cleared
			// before the list selections below are reset, so those selection changes happen with
			// the flag false.
			bool ResultFlag = false;
			//リード中フラグ
			this.ReadDataViewFlag = true;
			//GALD
			this.MainForm.P4_1_GALD.Text = DataBuffer.GALD.ToString();
			//Luckyリング
			if (DataBuffer.Ring < this.MainForm.P4_1_Ring.Items.Count)
			{
				// The range check is needed because SelectedIndex throws when given an index at or
				// past Count; an out-of-range ring value clears the selection instead.
				this.MainForm.P4_1_Ring.SelectedIndex = DataBuffer.Ring;
			}
			else
			{
				this.MainForm.P4_1_Ring.SelectedIndex = -1;
			}
			//パーティTOP
			this.MainForm.P4_1_PartyTop.SelectedIndex = DataBuffer.PartyTop;
			//パーティ
			this.MainForm.P4_1_PartyList.Items.Clear();
			for (long Loop = 0; Loop < DataBuffer.Party.Length; Loop ++)
			{
				// Each party value is used as an index into P4_1_PartySelect, and that item's text
				// is added to the party list.
				this.MainForm.P4_1_PartyList.Items.Add(this.MainForm.P4_1_PartySelect.Items[DataBuffer.Party[Loop]].ToString());
			}
			//レシピ
			for (int Loop = 0; Loop < DataBuffer.Recipe.Length; Loop ++)
			{
				if (DataBuffer.Recipe[Loop] == 1)
				{
					this.MainForm.P4_2_RecipeList.SetItemChecked(Loop, true);
				}
				else
				{
					this.MainForm.P4_2_RecipeList.SetItemChecked(Loop, false);
				}
			}
			//リード中フラグ
			this.ReadDataViewFlag = false;
			//カレント位置を一旦リセット
			this.MainForm.P1_CharacterList.SelectedIndex = -1;
			this.MainForm.P1_CharacterList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P2_1_ItemList.SelectedIndex = -1;
			this.MainForm.P2_1_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P2_2_ItemList.SelectedIndex = -1;
			this.MainForm.P2_2_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P2_3_ItemList.SelectedIndex = -1;
			this.MainForm.P2_3_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P2_4_ItemList.SelectedIndex = -1;
			this.MainForm.P2_4_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P2_5_ItemList.SelectedIndex = -1;
			this.MainForm.P2_5_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P3_1_ItemList.SelectedIndex = -1;
			this.MainForm.P3_1_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P3_2_ItemList.SelectedIndex = -1;
			this.MainForm.P3_2_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P3_3_ItemList.SelectedIndex = -1;
			this.MainForm.P3_3_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P3_4_ItemList.SelectedIndex = -1;
			this.MainForm.P3_4_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P3_5_ItemList.SelectedIndex = -1;
			this.MainForm.P3_5_ItemList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P4_1_PartyList.SelectedIndex = -1;
			this.MainForm.P4_1_PartyList.SelectedIndex = 0;
			//カレント位置を一旦リセット
			this.MainForm.P4_2_RecipeList.SelectedIndex = -1;
			this.MainForm.P4_2_RecipeList.SelectedIndex = 0;
			ResultFlag = true;
			return ResultFlag;
		}
		//Write
		public bool SaveDataFile(string filePath)
		{
			// Writes DataBuffer back to the offsets OpenDataFile reads. Values go out as eight hex
			// digits, for example 1000 as "000003E8" and -1 as "FFFFFFFF"; the file is then reread
			// so the form and buffer match what was written.
			bool ResultFlag = false;
			//ファイルオープン
			FileStream WriteDataStream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
			BinaryReader WriteDataFileReader = new BinaryReader(WriteDataStream);
			BinaryWriter WriteDataFileWriter = new BinaryWriter(WriteDataStream);
			//キャラクタParam
			for (long Loop = 0; Loop < DataBuffer.CharacterData.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.NowHP + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].NowHP.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.NowTP + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].NowTP.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.MaxHP1 + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].MaxHP.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.MaxTP1 + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].MaxTP.ToString("X8"), 1);
				// Max HP and max TP are also written to the second copy at offsets 0x18 and 0x1C,
				// keeping both copies equal; OpenDataFile reads only the first.
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.MaxHP2 + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].MaxHP.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.MaxTP2 + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].MaxTP.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.EXP + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].EXP.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.BATK + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].BATK.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.MATK + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].MATK.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.BDEF + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].BDEF.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.MDEF + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].MDEF.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.SPD + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].SPD.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.LUK + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].LUK.ToString("X8"), 1);
				//最大数の増減分を現在値へ反映
				DataBuffer.CharacterData[Loop].NowSP = DataBuffer.CharacterData[Loop].NowSP + (DataBuffer.CharacterData[Loop].WkSP - DataBuffer.CharacterData[Loop].MaxSP);
				DataBuffer.CharacterData[Loop].MaxSP = DataBuffer.CharacterData[Loop].WkSP;
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.NowSP + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].NowSP.ToString("X8"), 1);
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.CharacterAddress.MaxSP + (0x00003F40 * Loop), DataBuffer.CharacterData[Loop].MaxSP.ToString("X8"), 1);
			}
			//アイテムデータ
			AddressSeting.ItemAddress AddressSetingItemAddress = new AddressSeting.ItemAddress();
			for (long Loop = 0; Loop < DataBuffer.Item1.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item1[Loop], DataBuffer.Item1[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item2.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item2[Loop], DataBuffer.Item2[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item3.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item3[Loop], DataBuffer.Item3[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item4.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item4[Loop], DataBuffer.Item4[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item5.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item5[Loop], DataBuffer.Item5[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item6.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item6[Loop], DataBuffer.Item6[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item7.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item7[Loop], DataBuffer.Item7[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item8.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item8[Loop], DataBuffer.Item8[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item9.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item9[Loop], DataBuffer.Item9[Loop].ToString("X8"), 1);
			}
			for (long Loop = 0; Loop < DataBuffer.Item10.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSetingItemAddress.Item10[Loop], DataBuffer.Item10[Loop].ToString("X8"), 1);
			}
			//GALD
			BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.GALD, DataBuffer.GALD.ToString("X8"), 1);
			//Luckyリング
			BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.Ring, DataBuffer.Ring.ToString("X2"));
			//パーティDataTop
			DataBuffer.PartyTop = DataBuffer.PartyTop + 1;
			BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.PartyTop, DataBuffer.PartyTop.ToString("X8"), 1);
			//パーティ
			for (long Loop = 0; Loop < DataBuffer.Party.Length; Loop ++)
			{
				BinaryFileHandler.WriterBytesString(WriteDataFileWriter, AddressSeting.Party + (0x00000004 * Loop), DataBuffer.Party[Loop].ToString("X8"), 1);
			}
			//レシピ
			AddressSeting.RecipeAddress AddressSetingRecipeAddress = new AddressSeting.RecipeAddress();
			for (long Loop = 0; Loop < DataBuffer.Recipe.Length; Loop ++)
			{
				// Recipe flags go out as two hex digits, so a checked flag of 1 is written as "01"
				// at its address and bit.
				BinaryFileHandler.WriterBitsString(WriteDataFileWriter, WriteDataFileReader, AddressSetingRecipeAddress.Address[Loop], AddressSetingRecipeAddress.bit[Loop], 1, DataBuffer.Recipe[Loop].ToString("X2"));
			}
			//クローズ
			WriteDataFileReader.Close();
			WriteDataFileWriter.Close();
			WriteDataStream.Close();
			//再読込
			ResultFlag = this.OpenDataFile(filePath);
			return ResultFlag;
		}
		//チェックサム計算
		public bool CheckSumCalc(BinaryReader readFile, BinaryWriter writerFile, long Plus)
		{
			// Adds the bytes from Plus + 0x10 up to, but not including, Plus + 0xE00 (0xDF0
			// bytes), keeping the low 16 bits after each addition. The result goes out as four hex
			// digits at Plus + 0x0C: a raw total of 0x12345 is written as "2345".
			bool ResultFlag = false;
			long CheckSum = 0;
			for (long Loop = Plus + 0x0010; Loop < Plus + 0x0E00; Loop ++)
			{
				CheckSum += Convert.ToInt64(BinaryFileHandler.ReadBytesString(readFile, Loop, 1), 16);
				CheckSum &= 0xFFFF;
			}
			BinaryFileHandler.WriterBytesString(writerFile, Plus + 0x000C, CheckSum.ToString("X4"));
			ResultFlag = true;
			return ResultFlag;
		}
		//クローズ
		public void CloseScenarioDataFile()
		{
			// Deletes SaveData1's work file, clears both save paths and SaveDataNo, disables the
			// tab and action buttons, and sets the caption back to the bare game title.
			SaveData1.DeleteWorkFile();
			SaveData1.SaveDataFilePath = "";
			this.SaveDataFilePath = "";
			this.SaveDataNo = 0;
			this.MainForm.MainTab.Enabled = false;
			this.MainForm.DataSelectButton.Enabled = false;
			this.MainForm.ReLoadButton.Enabled = false;
			this.MainForm.SaveButton.Enabled = false;
			this.MainForm.OpenSearchWindowButton.Enabled = false;
			this.MainForm.AutoRunButton1.Enabled = false;
			this.MainForm.AutoRunButton2.Enabled = false;
			this.MainForm.AutoRunButton3.Enabled = false;
			this.MainForm.AutoRunButton4.Enabled = false;
			this.MainForm.AutoRunButton5.Enabled = false;
			this.MainForm.AutoRunButton6.Enabled = false;
			this.MainForm.Text = this.GetGameTitle();
		}

		//Read
		public bool TranscodeSystemSaveFile(BinaryReader ReadDataFile, BinaryWriter WriterDataFile)
		{
			// Uses the same header-driven XOR walk as TranscodeSaveFile over two ranges: a header
			// at 4 to 6 for 0x0007 to 0xDA4D, and one at 0x10008 to 0x1000A for 0x1000B to
			// 0x24C92. The input must reach 0x24C92 for true to be returned; bytes outside the
			// ranges are copied unchanged.
			bool ResultFlag = false;
			try
			{
				if (!File.Exists(this.KeyFilePath))
				{
					return ResultFlag;
				}
				FileStream KeyFileStream = null;
				BinaryReader KeyFileRead = null;
				KeyFileStream = new FileStream(this.KeyFilePath, FileMode.Open, FileAccess.ReadWrite);
				KeyFileRead = new BinaryReader(KeyFileStream);

				//暗号化の鍵ファイルデータ
				byte[] CryptKey;
				//データファイルデータ
				byte[] Data;

				//ブロック先頭アドレス
				long BlockStartSeek;
				//ブロック内容要素アドレス
				long BlockElementSeek;
				//暗号化の鍵ファイルから参照する要素数
				long KeyLength;
				//暗号化の鍵ファイルから参照する位置
				long KeySeek;
				long Loop;

				try
				{
					// The key length here comes from the open stream rather than from FileInfo;
					// the same 0x4000-byte limit on key indexes applies.
					CryptKey = BinaryFileHandler.ReadBytes(KeyFileRead, 0, KeyFileRead.BaseStream.Length);

					Data = BinaryFileHandler.ReadBytes(ReadDataFile, 0, ReadDataFile.BaseStream.Length);

					BlockStartSeek = Data[0x0004];//ブロック先頭位置
					BlockElementSeek = 0x4000 - BlockStartSeek;//ブロック長

					BlockStartSeek = Data[0x0006];
					BlockStartSeek <<= 8;
					BlockStartSeek += Data[0x0005];

					KeyLength = (BlockStartSeek & 0x0003) + 2;
					KeySeek = BlockStartSeek >> 2;

					//0x00007-0x0da4d
					for (Loop = 0x0007;Loop <= 0x0da4d;Loop ++)
					{
						Data[Loop] ^= CryptKey[KeySeek];

						KeySeek -= KeyLength;
						if (KeySeek < 0)
						{
							KeySeek += BlockElementSeek;
						}
					}

					// The second header sits well past the end of the first range; bytes 0xDA4E to
					// 0x10007 are left as they are.
					BlockStartSeek = Data[0x10008];//ブロック先頭位置
					BlockElementSeek = 0x4000 - BlockStartSeek;//ブロック長

					BlockStartSeek = Data[0x1000a];
					BlockStartSeek <<= 8;
					BlockStartSeek += Data[0x10009];

					KeyLength = (BlockStartSeek & 0x0003) + 2;
					KeySeek = BlockStartSeek >> 2;

					//0x1000b-0x24c92
					for (Loop = 0x1000b;Loop <= 0x24c92;Loop ++)
					{
						Data[Loop] ^= CryptKey[KeySeek];

						KeySeek -= KeyLength;
						if (KeySeek < 0)
						{
							KeySeek += BlockElementSeek;
						}
					}

					BinaryFileHandler.WriterBytes(WriterDataFile, 0x0000, Data);
					ResultFlag = true;
				}
				catch
				{}
				finally
				{
					if (KeyFileRead != null)
					{
						KeyFileRead.Close();
					}
					if (KeyFileStream != null)
					{
						KeyFileStream.Close();
					}
				}
			}
			catch
			{}
			return ResultFlag;
		}
		//Read
		public bool OpenSystemDataFile(string filePath)
		{
			// Returns false when SaveData2 cannot create its work file from the given path.
			bool ResultFlag = false;
			SaveData2.SaveDataFilePath = filePath;
			if (!SaveData2.CreateWorkFile())
			{
				return ResultFlag;
			}
			//ファイルオープン
			FileStream ReadDataStream = new FileStream(SaveData2.WorkFilePath, FileMode.Open, FileAccess.ReadWrite);
			BinaryReader ReadDataFileReader = new BinaryReader(ReadDataStream);
			BinaryWriter ReadDataFileWriter = new BinaryWriter(ReadDataStream);
			//クローズ
			ReadDataFileWriter.Close();
			ReadDataFileReader.Close();
			ReadDataStream.Close();
			ResultFlag = true;
			return ResultFlag;
		}
		//Read
		public bool ReadSystemDataView()
		{
			bool ResultFlag = false;
			//リード中フラグ
			this.ReadDataViewFlag = true;
			//リード中フラグ
			this.ReadDataViewFlag = false;
			ResultFlag = true;
			return ResultFlag;
		}
		//Write
		public bool SaveSystemDataFile(string filePath)
		{
			// Returns false when SaveData2 cannot save its work file; otherwise calls
			// OpenSystemDataFile, which creates the work file again from filePath and returns its
			// result.
			bool ResultFlag = false;
			//ファイルオープン
			FileStream WriteDataStream = new FileStream(SaveData2.WorkFilePath, FileMode.Open, FileAccess.ReadWrite);
			BinaryReader WriteDataFileReader = new BinaryReader(WriteDataStream);
			BinaryWriter WriteDataFileWriter = new BinaryWriter(WriteDataStream);
			//クローズ
			WriteDataFileReader.Close();
			WriteDataFileWriter.Close();
			WriteDataStream.Close();
			if (!SaveData2.SaveWorkFile())
			{
				return ResultFlag;
			}
			//再読込
			ResultFlag = this.OpenSystemDataFile(filePath);
			return ResultFlag;
		}
		//チェックサム計算
		public bool SystemDataCheckSumCalc(BinaryReader readFile, BinaryWriter writerFile)
		{
			bool ResultFlag = false;
			ResultFlag = true;
			return ResultFlag;
		}
		//クローズ
		public void CloseSystemDataFile()
		{
			// Unlike CloseScenarioDataFile, this leaves SaveDataFilePath and SaveDataNo as they
			// are and clears only SaveData2's path and work file before disabling the same
			// controls.
			SaveData2.DeleteWorkFile();
			SaveData2.SaveDataFilePath = "";
			this.MainForm.MainTab.Enabled = false;
			this.MainForm.DataSelectButton.Enabled = false;
			this.MainForm.ReLoadButton.Enabled = false;
			this.MainForm.SaveButton.Enabled = false;
			this.MainForm.OpenSearchWindowButton.Enabled = false;
			this.MainForm.AutoRunButton1.Enabled = false;
			this.MainForm.AutoRunButton2.Enabled = false;
			this.MainForm.AutoRunButton3.Enabled = false;
			this.MainForm.AutoRunButton4.Enabled = false;
			this.MainForm.AutoRunButton5.Enabled = false;
			this.MainForm.AutoRunButton6.Enabled = false;
			this.MainForm.Text = this.GetGameTitle();
		}

		//セーブデータデータ集合
		public class DataSet
		{
			//キャラクター
			public struct CharacterDataStruct
			{
				//HP
				public int NowHP;
				//TP
				public int NowTP;
				//HP
				public int MaxHP;
				//TP
				public int MaxTP;
				//EXP
				public int EXP;
				//近接攻撃力
				public int BATK;
				//魔法攻撃力
				public int MATK;
				//近接防御力
				public int BDEF;
				//魔法防御力
				public int MDEF;
				//素早さ
				public int SPD;
				//ラック
				public int LUK;
				//魔法
				public int NowSP;
				//魔法
				public int MaxSP;
				//最大数(ワーク用)
				public int WkSP;
				/// <summary>
				/// OpenDataFile calls this on each record before reading its fields from the file.
				/// </summary>
				public void Initialize()
				{
					NowHP = 0;
					NowTP = 0;
					MaxHP = 0;
					MaxTP = 0;
					EXP = 0;
					BATK = 0;
					MATK = 0;
					BDEF = 0;
					MDEF = 0;
					LUK = 0;
					NowSP = 0;
					MaxSP = 0;
					WkSP = 0;
				}
			}
			/// <summary>
			/// Array lengths in this class set the loop counts in both OpenDataFile and
			/// SaveDataFile: 8 characters, 8 party slots, 41 recipe flags and ten item groups. GALD
			/// is read and written as four bytes.
			/// </summary>
			public int GALD;
			//Luckyリングのステータス
			public byte Ring;
			//パーティトップ
			public int PartyTop;
			//キャラクター
			public CharacterDataStruct[] CharacterData = new CharacterDataStruct[8];
			//アイテム1
			public int[] Item1 = new int[47];
			//アイテム2
			public int[] Item2 = new int[34];
			//アイテム3
			public int[] Item3 = new int[150];
			//アイテム4
			public int[] Item4 = new int[147];
			//アイテム5
			public int[] Item5 = new int[110];
			//アイテム6
			public int[] Item6 = new int[397];
			//アイテム7
			public int[] Item7 = new int[47];
			//アイテム8
			public int[] Item8 = new int[50];
			//アイテム9
			public int[] Item9 = new int[100];
			//アイテム10
			public int[] Item10 = new int[87];
			//パーティ
			public int[] Party = new int[8];
			//レシピ
			public int[] Recipe = new int[41];
		}
		/// <summary>
		/// Absolute offsets into the decoded save file, shared by OpenDataFile and SaveDataFile, so
		/// changing one moves both the read and the write.
		/// </summary>
		public static class AddressSeting
		{
			public const long GALD = 0x112D8;
			public const long Ring = 0x0D5C8;
			/// <summary>
			/// PartyTop sits four bytes before the party list, which covers 0x112B0 to 0x112CF and
			/// ends before GALD at 0x112D8.
			/// </summary>
			public const long PartyTop = 0x112AC;
			public const long Party = 0x112B0;
			/// <summary>
			/// Each list gives, in decimal, the offset of one 4-byte value for each entry of the
			/// matching DataBuffer array. The offsets are not in ascending order: Item1[21] is
			/// 73392 between 70452 and 70456, so list order follows the buffer, not the file
			/// layout.
			/// </summary>
			public class ItemAddress
			{
				public long[] Item1 = new long[]{
					70372L, 70376L, 70380L, 70384L, 70388L, 70392L, 70396L, 70400L, 70404L, 70408L, 70412L, 70416L, 70420L, 70424L, 70428L, 70432L, 70436L, 70440L, 70444L, 70448L, 70452L, 73392L, 70456L, 70460L, 70464L, 77336L, 70472L, 70476L, 70480L, 70484L, 70488L, 70492L, 70496L, 70500L, 70504L, 70508L, 70512L, 70516L, 70520L, 70524L, 70532L, 70536L, 70528L, 73400L, 73404L, 73408L, 73412L
				};
				public long[] Item2 = new long[]{
					72600L, 72604L, 72608L, 72624L, 72628L, 72632L, 72636L, 72644L, 72648L, 72652L, 72656L, 72660L, 72664L, 72668L, 72672L, 72676L, 72680L, 72684L, 72688L, 72692L, 72696L, 72700L, 72704L, 72708L, 74512L, 72712L, 72716L, 72720L, 72724L, 72728L, 72732L, 72736L, 72640L, 72740L
				};
				public long[] Item3 = new long[]{
					72752L, 72888L, 72900L, 73472L, 73476L, 73480L, 72844L, 73488L, 73492L, 73496L, 73500L, 73504L, 73512L, 73516L, 73528L, 73532L, 73536L, 73540L, 73544L, 73552L, 73556L, 73560L, 73756L, 73704L, 73708L, 73716L, 73720L, 73728L, 73732L, 73736L, 73740L, 73748L, 73752L, 72760L, 74768L, 74772L, 74776L, 74780L, 74784L, 74788L, 74792L, 74796L, 74800L, 74804L, 74808L, 74812L, 74816L, 74820L, 74824L, 74828L, 74832L, 74836L, 74840L, 74844L, 74848L, 74852L, 74856L, 74860L, 74864L, 74868L, 74872L, 74876L, 74880L, 74884L, 74888L, 74892L, 74896L, 74900L, 74904L, 74908L, 74912L, 74916L, 74920L, 74924L, 74928L, 74932L, 74936L, 74940L, 74944L, 74948L, 74952L, 74956L, 74960L, 74964L, 74968L, 74972L, 74976L, 74980L, 74984L, 74988L, 74992L, 74996L, 75000L, 75004L, 75008L, 75012L, 75016L, 75020L, 75024L, 75028L, 75032L, 75036L, 75040L, 75044L, 75048L, 75052L, 75056L, 75060L, 75064L, 75068L, 75072L, 75076L, 75080L, 75084L, 75088L, 75092L, 75096L, 75100L, 75104L, 75108L, 75112L, 75116L, 75120L, 75124L, 75128L, 75132L, 75136L, 72772L, 72856L, 72860L, 72936L, 72948L, 74480L, 74484L, 74492L, 76448L, 76452L, 76456L, 76364L, 76368L, 76376L, 76384L, 76400L, 76404L, 76424L, 76428L, 76432L, 76436L, 77040L, 77044L
				};
				public long[] Item4 = new long[]{
					72992L, 72996L, 73000L, 73004L, 73008L, 73012L, 73016L, 73020L, 73028L, 73036L, 73040L, 73064L, 73068L, 73076L, 73080L, 73084L, 73124L, 73128L, 73132L, 73140L, 73148L, 73152L, 73184L, 73188L, 73192L, 73200L, 73204L, 73208L, 73212L, 73216L, 73220L, 73224L, 73228L, 73232L, 73236L, 73240L, 73248L, 73300L, 73304L, 73332L, 74448L, 74452L, 74460L, 74464L, 74468L, 74472L, 74476L, 74508L, 74524L, 74528L, 74532L, 74536L, 74540L, 74544L, 76460L, 76464L, 76468L, 76472L, 76476L, 76480L, 76484L, 76488L, 76492L, 76496L, 76500L, 76504L, 76508L, 76512L, 76516L, 76520L, 76524L, 76528L, 76532L, 76536L, 76540L, 76544L, 76548L, 76552L, 77176L, 74548L, 74552L, 74556L, 74560L, 74564L, 74568L, 74572L, 74576L, 74580L, 74584L, 74588L, 74592L, 74596L, 74600L, 74608L, 74612L, 74616L, 74620L, 74624L, 74628L, 74632L, 74636L, 74640L, 74648L, 74652L, 74656L, 74660L, 74664L, 74668L, 74672L, 74676L, 74680L, 74684L, 74692L, 74696L, 74700L, 74704L, 74708L, 74716L, 74724L, 74728L, 74732L, 76940L, 76944L, 76948L, 76952L, 76956L, 77184L, 76560L, 76564L, 76568L, 76572L, 76576L, 76580L, 76584L, 76588L, 76592L, 76596L, 76600L, 76604L, 76608L, 76612L, 76616L, 76620L, 76632L, 76640L, 77256L, 77260L
				};
				public long[] Item5 = new long[]{
					76660L, 76664L, 76668L, 76672L, 76676L, 76680L, 76684L, 76688L, 76692L, 76696L, 76700L, 76704L, 76708L, 76712L, 76716L, 76720L, 76724L, 76728L, 76732L, 76736L, 76740L, 76744L, 76748L, 76752L, 76756L, 76760L, 76764L, 76768L, 76772L, 76776L, 76780L, 76784L, 76788L, 76792L, 76796L, 76800L, 76804L, 76808L, 76812L, 76816L, 76820L, 76824L, 76828L, 76832L, 76836L, 76840L, 76844L, 76848L, 76852L, 76856L, 76860L, 76864L, 76868L, 76872L, 76876L, 76880L, 76884L, 76888L, 76892L, 76896L, 76900L, 76904L, 76908L, 76912L, 76916L, 76920L, 76924L, 76928L, 76932L, 76936L, 77084L, 77160L, 77164L, 77168L, 77092L, 77056L, 77136L, 77140L, 77144L, 77060L, 77148L, 77152L, 77156L, 77388L, 77048L, 77052L, 77340L, 77344L, 77348L, 77108L, 77112L, 77116L, 77120L, 77352L, 77356L, 77360L, 77364L, 77368L, 77372L, 77376L, 77124L, 77288L, 77292L, 77296L, 77300L, 77304L, 77308L, 77104L, 77380L, 77384L
				};
				public long[] Item6 = new long[]{
					70540L, 76964L, 70548L, 75328L, 70552L, 70556L, 70560L, 70564L, 70568L, 70572L, 70576L, 75156L, 70580L, 73784L, 70584L, 73796L, 70588L, 75160L, 70592L, 75164L, 70596L, 75172L, 70600L, 76976L, 76980L, 70604L, 75340L, 70608L, 75176L, 70612L, 73820L, 73824L, 70616L, 75184L, 70620L, 70624L, 70628L, 70632L, 70636L, 75204L, 70640L, 75368L, 70644L, 75376L, 75380L, 70648L, 70652L, 70656L, 75224L, 70660L, 75384L, 75388L, 70664L, 70668L, 75236L, 70672L, 70676L, 75396L, 75400L, 70680L, 70684L, 75252L, 70688L, 75408L, 75412L, 70692L, 75416L, 70696L, 70700L, 70704L, 77200L, 70708L, 70712L, 70716L, 70720L, 70724L, 70728L, 70736L, 70740L, 70744L, 70748L, 70752L, 70756L, 73416L, 74736L, 74740L, 76644L, 70760L, 70764L, 73832L, 70768L, 73848L, 70772L, 70776L, 75280L, 70780L, 77004L, 70784L, 75432L, 75436L, 70788L, 73864L, 73868L, 70792L, 75284L, 70796L, 75440L, 70800L, 75452L, 75456L, 70804L, 77204L, 70808L, 75300L, 70812L, 75304L, 70816L, 75312L, 70820L, 70824L, 75472L, 70828L, 75480L, 75484L, 70832L, 70836L, 74744L, 70840L, 75492L, 70844L, 70848L, 70852L, 70856L, 75520L, 75524L, 70860L, 70864L, 70868L, 70872L, 70876L, 70880L, 70884L, 75576L, 70888L, 70892L, 70896L, 75596L, 77208L, 70900L, 70904L, 75608L, 75612L, 70908L, 70912L, 73436L, 74748L, 70916L, 73892L, 70920L, 73900L, 70924L, 73912L, 73916L, 70928L, 73936L, 70932L, 70936L, 70940L, 70944L, 75644L, 75648L, 70948L, 70952L, 70956L, 75668L, 75672L, 70960L, 70544L, 73952L, 70964L, 70968L, 70972L, 70976L, 70980L, 70984L, 70988L, 70992L, 75740L, 75744L, 77212L, 70996L, 75748L, 75752L, 71000L, 77216L, 77220L, 71004L, 75756L, 71008L, 71012L, 71016L, 71020L, 73976L, 71024L, 73992L, 74000L, 71028L, 75764L, 75768L, 71032L, 75772L, 75776L, 71036L, 75780L, 71040L, 71044L, 71048L, 71052L, 77224L, 76648L, 71056L, 74056L, 71060L, 74080L, 71064L, 74104L, 71068L, 74128L, 71072L, 75808L, 77240L, 71076L, 75816L, 75820L, 71080L, 71084L, 75832L, 75836L, 71088L, 71092L, 75848L, 71096L, 75860L, 75864L, 77228L, 71100L, 75868L, 71104L, 75876L, 71108L, 71112L, 71116L, 74156L, 71120L, 74168L, 71124L, 77244L, 71128L, 75892L, 71132L, 75900L, 75904L, 71136L, 75908L, 75912L, 71140L, 75916L, 75920L, 71144L, 75924L, 75928L, 71148L, 71152L, 75940L, 71156L, 71160L, 75956L, 75960L, 71164L, 71168L, 74752L, 74756L, 71172L, 74216L, 74220L, 71176L, 74232L, 74236L, 71180L, 75968L, 75972L, 75976L, 71184L, 75980L, 75984L, 71188L, 75988L, 75992L, 71192L, 76000L, 77232L, 71196L, 71200L, 71204L, 76020L, 76024L, 71208L, 71212L, 76036L, 76040L, 71216L, 76048L, 71220L, 76060L, 76064L, 71224L, 71228L, 74760L, 71232L, 76076L, 77236L, 76080L, 71236L, 71240L, 71244L, 71248L, 71252L, 71256L, 71260L, 76144L, 76148L, 71264L, 71268L, 71272L, 76168L, 71276L, 76176L, 71284L, 76180L, 71296L, 76184L, 77248L, 77252L, 71300L, 76188L, 74380L, 74384L, 71304L, 76192L, 76196L, 76200L, 71312L, 76204L, 71292L, 76216L, 76220L, 71320L, 76224L, 76228L, 76232L, 71316L, 76236L, 76240L, 76244L, 71324L, 76248L, 76252L, 76256L, 71328L, 76260L, 76264L, 76268L, 71332L, 76272L, 71336L, 76284L, 76288L, 76292L, 71308L, 76296L, 76300L, 71352L, 71344L, 71348L, 71280L, 76316L, 76320L, 77032L, 76324L, 76328L, 77036L, 71288L, 76332L, 76336L, 71340L, 76340L, 74764L
				};
				public long[] Item7 = new long[]{
					71416L, 71420L, 71424L, 71428L, 71432L, 71436L, 71440L, 71444L, 71448L, 71452L, 71456L, 71460L, 76652L, 76656L, 76960L, 77088L, 71468L, 71472L, 71476L, 71480L, 71484L, 71488L, 71492L, 71496L, 71500L, 71504L, 71508L, 71512L, 71516L, 71520L, 71524L, 71528L, 77196L, 71532L, 71536L, 71540L, 73396L, 71548L, 71552L, 77188L, 77192L, 71556L, 71560L, 71564L, 71568L, 71572L, 71576L
				};
				public long[] Item8 = new long[]{
					72000L, 72004L, 72008L, 72012L, 72016L, 72020L, 72024L, 72028L, 72032L, 72036L, 72040L, 72044L, 72048L, 72052L, 72056L, 72060L, 72064L, 72068L, 72072L, 72076L, 72080L, 72084L, 72088L, 72092L, 72096L, 72100L, 72104L, 72108L, 72112L, 72116L, 72120L, 72124L, 72128L, 72132L, 72136L, 72140L, 72144L, 72148L, 72152L, 72156L, 72160L, 72164L, 72168L, 72172L, 72176L, 72180L, 72184L, 72188L, 72192L, 72196L
				};
				public long[] Item9 = new long[]{
					71600L, 71604L, 71608L, 71612L, 71616L, 71620L, 71624L, 71628L, 71632L, 71636L, 71640L, 71644L, 71648L, 71652L, 71656L, 71660L, 71664L, 71668L, 71672L, 71676L, 71680L, 71684L, 71688L, 71692L, 71696L, 71700L, 71704L, 71708L, 71712L, 71716L, 71720L, 71724L, 71728L, 71732L, 71736L, 71740L, 71744L, 71748L, 71752L, 71756L, 71760L, 71764L, 71768L, 71772L, 71776L, 71780L, 71784L, 71788L, 71792L, 71796L, 71800L, 71804L, 71808L, 71812L, 71816L, 71820L, 71824L, 71828L, 71832L, 71836L, 71840L, 71844L, 71848L, 71852L, 71856L, 71860L, 71864L, 71868L, 71872L, 71876L, 71880L, 71884L, 71888L, 71892L, 71896L, 71900L, 71904L, 71908L, 71912L, 71916L, 71920L, 71924L, 71928L, 71932L, 71936L, 71940L, 71944L, 71948L, 71952L, 71956L, 71960L, 71964L, 71968L, 71972L, 71976L, 71980L, 71984L, 71988L, 71992L, 71996L
				};
				public long[] Item10 = new long[]{
					72200L, 72204L, 72208L, 72212L, 72216L, 72220L, 72224L, 72228L, 72232L, 72236L, 72240L, 72244L, 72248L, 72252L, 72256L, 73460L, 73464L, 72260L, 72264L, 72268L, 72272L, 72276L, 72280L, 72284L, 74520L, 72288L, 72292L, 72296L, 72300L, 72320L, 72324L, 72328L, 72336L, 72340L, 72344L, 72348L, 72352L, 72356L, 72360L, 72364L, 72368L, 72372L, 72376L, 72380L, 72384L, 72388L, 72392L, 72396L, 72400L, 72408L, 72412L, 72416L, 72420L, 72424L, 72428L, 72436L, 72440L, 72444L, 72452L, 72456L, 72460L, 72464L, 72468L, 72472L, 72476L, 72480L, 72484L, 72488L, 72492L, 72504L, 72512L, 72516L, 72520L, 72524L, 72528L, 72532L, 72536L, 72572L, 72584L, 72588L, 72592L, 77312L, 77316L, 77320L, 77324L, 77328L, 77332L
				};
			}
			/// <summary>
			/// Address and bit are parallel arrays of 41 entries matched by index; bit runs from 1
			/// to 8 within the byte named by Address.
			/// </summary>
			public class RecipeAddress{
				public long[] Address = new long[]{
					0x14C93, 0x14C93, 0x14C93, 0x14C93, 0x14C93, 0x14C93, 0x14C93, 0x14C92, 0x14C92, 0x14C92, 0x14C92, 0x14C92, 0x14C92, 0x14C92, 0x14C92, 0x14C91, 0x14C91, 0x14C91, 0x14C91, 0x14C91, 0x14C91, 0x14C91, 0x14C91, 0x14C90, 0x14C90, 0x14C90, 0x14C90, 0x14C90, 0x14C90, 0x14C90, 0x14C90, 0x14C97, 0x14C97, 0x14C97, 0x14C97, 0x14C97, 0x14C97, 0x14C97, 0x14C97, 0x14C96, 0x14C96
				};
				public int[] bit = new int[]{
					2, 3, 4, 5, 6, 7, 8, 1, 2, 3, 4, 5, 6, 7, 8, 1, 2, 3, 4, 5, 6, 7, 8, 1, 2, 3, 4, 5, 6, 7, 8, 1, 2, 3, 4, 5, 6, 7, 8, 1, 2
				};
			}
			/// <summary>
			/// Offsets for character 0; callers add 0x3F40 per character, and the "* 0" term adds
			/// nothing. SP fields start 0x24AC after the stats base (0x18180 - 0x15CD4) and repeat
			/// with the same stride.
			/// </summary>
			public static class CharacterAddress
			{
				//HP
				public const long NowHP = 0x15CD4 + (0x00003F40 * 0) + 0x00000000;
				//TP
				public const long NowTP = 0x15CD4 + (0x00003F40 * 0) + 0x00000004;
				//HP
				public const long MaxHP1 = 0x15CD4 + (0x00003F40 * 0) + 0x00000008;
				//TP
				public const long MaxTP1 = 0x15CD4 + (0x00003F40 * 0) + 0x0000000C;
				//HP
				public const long MaxHP2 = 0x15CD4 + (0x00003F40 * 0) + 0x00000018;
				//TP
				public const long MaxTP2 = 0x15CD4 + (0x00003F40 * 0) + 0x0000001C;
				//EXP
				public const long EXP = 0x15CD4 + (0x00003F40 * 0) + 0x00000014;
				//近接攻撃力
				public const long BATK = 0x15CD4 + (0x00003F40 * 0) + 0x00000020;
				//魔法攻撃力
				public const long MATK = 0x15CD4 + (0x00003F40 * 0) + 0x00000024;
				//近接防御力
				public const long BDEF = 0x15CD4 + (0x00003F40 * 0) + 0x00000028;
				//魔法防御力
				public const long MDEF = 0x15CD4 + (0x00003F40 * 0) + 0x0000002C;
				//素早さ
				public const long SPD = 0x15CD4 + (0x00003F40 * 0) + 0x00000034;
				//ラック
				public const long LUK = 0x15CD4 + (0x00003F40 * 0) + 0x00000038;
				//魔法
				public const long NowSP = 0x18180 + (0x00003F40 * 0) + 0x00000000;
				
				//魔法
				public const long MaxSP = 0x18180 + (0x00003F40 * 0) + 0x00000004;
			}
		}
	}
}
