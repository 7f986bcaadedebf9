using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace drabedor
{
    static class IniFileHandler
    {
        /// <summary>
        /// No CharSet is given, so the ANSI entry points are used.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        private static extern uint GetPrivateProfileString(
            string lpAppName, string lpKeyName, string lpDefault,
            StringBuilder lpReturnedString, uint nSize, string lpFileName);

        [DllImport("KERNEL32.DLL")]
        private static extern uint WritePrivateProfileString(
            string lpAppName, string lpKeyName, string lpString, string lpFileName);

        public static string GetKeyString(string iniFilePath, string appName, string keyName)
        {
            //戻り値関数を定義
            string keyString = string.Empty;


            try
            {
                //ファイルがない場合キャンセル
                if (File.Exists(iniFilePath) == false)
                {
                    // A missing file returns "" without calling the API.
                    return keyString;
                }

                //情報を格納するための変数を作る
                StringBuilder retValue = new StringBuilder(1024);
                //指定したセクション、キーの値をretValueに取得
                GetPrivateProfileString(appName, keyName, "", retValue, (uint)retValue.Capacity, iniFilePath);

                // A missing key yields the "" default. Longer values are cut by the API to fit the
                // 1024-character buffer, terminator included.
                keyString = retValue.ToString();
            }
            catch
            {


            }

            return keyString;
        }

        public static void SetKeyString(string iniFilePath, string appName, string keyName, string keyData)
        {
            // The API result is ignored, so a failed write gives no sign. A null keyData removes
            // the key.
            try
            {
                //指定したセクション、キー、値を書き込み
                WritePrivateProfileString(appName, keyName, keyData, iniFilePath);
            }
            catch
            {


            }
        }

    }

    static class BinaryFileHandler
    {
        //指定アドレスで int 型、文字列ともに必要な分の byte stream を取得し返します。
        public static byte[] ReadBytes(BinaryReader readFile, long address, long getBytes)
        {
            // On any failure, including a read past the end, one zero byte is returned instead of
            // the requested length. A getBytes of 0 returns an empty array.
            byte[] byteDefault = new byte[1];

            byte[] returnByte = byteDefault;
            try
            {
                byte[] readByte = new byte[getBytes];
                readFile.BaseStream.Position = address;
                for (int i = 0; i < readByte.GetLength(0); i++)
                {
                    readByte[i] = readFile.ReadByte();
                }

                returnByte = readByte;
            }
            catch
            {
                returnByte = byteDefault;
            }
            return returnByte;
        }

        //指定アドレスで 大文字の16進数文字を取得する
        public static string ReadBytesString(BinaryReader readFile, long address, int getBytesLength, int endian)
        {
            string returnString = "";

            try
            {
                readFile.BaseStream.Position = address;
                for (int i = 0; i < getBytesLength; i++)
                {
                    // Endian 0 puts each later byte in front, so stored bytes 12 34 read as
                    // "3412". Any other value keeps file order, "1234".
                    if (endian == 0)
                    {
                        returnString = readFile.ReadByte().ToString("X2") + returnString;
                    }
                    else
                    {//リトルエンディアン
                        returnString = returnString + readFile.ReadByte().ToString("X2");
                    }
                }
            }
            catch
            {
                // A failure part way discards the bytes already read.
                returnString = "";
            }

            return returnString;
        }

        /// <summary>
        /// 指定アドレスで 大文字の16進数文字を取得する
        /// </summary>
        public static string ReadBytesString(BinaryReader readFile, long address, int getBytesLength)
        {
            string returnString = "";

            try
            {
                returnString = ReadBytesString(readFile, address, getBytesLength, 0);
            }
            catch
            {
                returnString = "";
            }

            return returnString;
        }

        //バイナリ通常 リトル
        public static string ReadBitsString(BinaryReader readFile, long address, int StartBit, int getBitsLength)
        {
            // StartBit counts from 1 at the least significant bit of the byte at address, and the
            // field may run into later bytes. Outside 1..8 the result is empty. Example: byte B4,
            // StartBit 3, length 4 gives "0D".
            string returnString = "";
            if (StartBit >= 1 && StartBit <= 8)
            {
                try
                {
                    Int64 maxByte = 0;
                    // Bytes to read are the bits up to the field end, rounded up. StartBit 3 with
                    // 10 bits spans 12 bits, so 2 bytes.
                    maxByte = StartBit - 1 + getBitsLength;

                    //バイト長に調整
                    if (maxByte % 8 == 0)
                    {
                        maxByte = (StartBit - 1 + getBitsLength) / 8;
                    }
                    else
                    {
                        maxByte = ((StartBit - 1 + getBitsLength) / 8) + 1;
                    }


                    string readByte = "";
                    string binaryString = "";
                    readFile.BaseStream.Position = address;
                    for (int i = 0; i < maxByte; i++)
                    {
                        // Each later byte goes in front, so bit i of the data is character i from
                        // the right.
                        readByte = Convert.ToString(readFile.ReadByte(), 2).PadLeft(8, '0') + readByte;
                    }


                    for (int i = StartBit; i <= getBitsLength + (StartBit - 1); i++)
                    {
                        binaryString = readByte.Substring(readByte.Length - i, 1) + binaryString;
                    }

                    //余裕分を0で埋める
                    while (binaryString.Length % 8 != 0)
                    {
                        binaryString = "0" + binaryString;
                    }

                    // The field is padded on the left to whole bytes and returned most significant
                    // byte first.
                    for (int i = 8; i <= binaryString.Length; i += 8)
                    {
                        returnString = Convert.ToByte(binaryString.Substring(binaryString.Length - i, 8), 2).ToString("X2") + returnString;
                    }

                }
                catch
                {
                    returnString = "";
                }
            }

            return returnString;
        }

        /// 指定アドレスで NULL が来るか最大全文字取得で終端する文字列を取得します。
        public static string ReadString(BinaryReader readFile, long address)
        {
            string returnString = "";

            MemoryStream memStream = new MemoryStream();
            byte intBytes = 255;
            int loop = 1;

            try
            {
                // Reading stops at a zero byte, which is not kept, or after 1022 bytes. The bytes
                // are decoded as Shift-JIS.
                while (intBytes != 0 && loop < 1023)
                {
                    intBytes = Convert.ToByte(ReadBytesString(readFile, address + (loop - 1), 1, 0), 16);

                    if (intBytes != 0)
                    {
                        memStream.SetLength(loop);
                        memStream.WriteByte(intBytes);
                        loop++;
                    }
                }

                returnString = System.Text.Encoding.GetEncoding("Shift-JIS").GetString(memStream.ToArray());

            }
            catch
            {
                // Any failure while reading gives an empty string, even when bytes were already
                // gathered.
                returnString = "";

            }

            return returnString;
        }

        //HEXBytesな byte配列を指定アドレスに書き込みます。
        public static bool WriterBytes(BinaryWriter writerFile, long address, byte[] writerBytes)
        {

            bool boolRetu = false;
            try
            {

                writerFile.BaseStream.Position = address;
                writerFile.Write(writerBytes);

                boolRetu = true;
            }
            catch
            {
            }

            return boolRetu;
        }

        //bigEndian(0) littleEndian(1) で HEXBytes を指定Adressに小文字で入力した文字列で書き込む
        public static bool WriterBytesString(BinaryWriter writerFile, long address, string writerBytesString, int endian)
        {
            bool boolRetu = false;
            try
            {
                // Empty or odd-length text writes nothing and returns false. Bad hex throws before
                // the write, so the file is left unchanged.
                if (writerBytesString.Length > 0 && writerBytesString.Length % 2 == 0)
                {
                    byte[] writerBytes = new byte[writerBytesString.Length / 2];
                    // Endian 0 mirrors the reader, so "3412" is stored as 12 34.
                    if (endian == 0)
                    {
                        for (int i = 0; i < writerBytes.GetLength(0); i++)
                        {
                            writerBytes[writerBytes.GetLength(0) - (i + 1)] = Convert.ToByte(writerBytesString.Substring(i * 2, 2), 16);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < writerBytes.GetLength(0); i++)
                        {
                            writerBytes[i] = Convert.ToByte(writerBytesString.Substring(i * 2, 2), 16);
                        }
                    }

                    try
                    {
                        writerFile.BaseStream.Position = address;
                        writerFile.Write(writerBytes);
                        boolRetu = true;
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {

            }

            return boolRetu;
        }

        //BigEndianで 文字長変わらず小文字の16進数文字列をバイトで指定してアドレスに書き込む
        public static bool WriterBytesString(BinaryWriter writerFile, long address, string writerBytesString)
        {
            return WriterBytesString(writerFile, address, writerBytesString, 0);
        }

        //指定ビット位置からビット長分の値を 16進数文字列で指定Adressに書き込む
        public static bool WriterBitsString(BinaryWriter writerFile, BinaryReader readFile, long address, int StartBit, int setBitsLength, string writerBytesString)
        {
            // readFile must read the same file that writerFile writes. StartBit 1 is the least
            // significant bit of the byte at address. When the field covers whole bytes from bit
            // 1, the value is written as given with no read.
            bool boolRetu = false;
            try
            {
                //指定スタート位置と書き込むタイトルパラメータが存在する場合のみ
                if (StartBit >= 1 && StartBit <= 8 && setBitsLength > 0 && writerBytesString.Length > 0 && writerBytesString.Length % 2 == 0)
                {


                    string writerBitString = "";

                    for (int i = 0; i < writerBytesString.Length; i += 2)
                    {
                        writerBitString += Convert.ToString(Convert.ToByte(writerBytesString.Substring(i, 2), 16), 2).PadLeft(8, '0');
                    }

                    // Unless the field starts at bit 1 and ends on a byte boundary, the bytes it
                    // spans are read back so the bits around it keep their values. Example:
                    // StartBit 3, length 4, stored byte B4 (10110100), value "0A": 10 + 1010 + 00
                    // gives A8.
                    if (StartBit != 1 || (setBitsLength + (StartBit - 1)) % 8 != 0)
                    {//始まりが0bit以外か 書き込む値のバイト境界が8の倍数目と異なるなら、戻して取得しなおす
                        string currentBitString = "";
                        int GetBitLength = 0;
                        GetBitLength = (StartBit - 1) + setBitsLength;
                        if (GetBitLength % 8 != 0)
                        {
                            GetBitLength = GetBitLength + (8 - (GetBitLength % 8));
                        }
                        currentBitString = ReadBitsString(readFile, address, 1, GetBitLength);

                        string currentBitBinaryString = "";
                        for (int i = 0; i < currentBitString.Length; i += 2)
                        {
                            currentBitBinaryString += Convert.ToString(Convert.ToByte(currentBitString.Substring(i, 2), 16), 2).PadLeft(8, '0');
                        }


                        // Only the low setBitsLength bits of the value are kept. A value with
                        // fewer bits throws here, and the method returns false with nothing
                        // written.
                        writerBitString = writerBitString.Substring(writerBitString.Length - setBitsLength, setBitsLength);
                        if (StartBit != 1)
                        {//先頭がビット境界ではない場合、最初の取得部分は先に取得しているのでそれを差し込む
                            writerBitString = writerBitString + currentBitBinaryString.Substring(currentBitBinaryString.Length - (StartBit - 1), (StartBit - 1));
                        }
                        if ((setBitsLength + (StartBit - 1)) % 8 != 0)
                        {//最後を含めたビットがビット境界でない場合は書き込む情報が足りないので取得した後尾の取得但し最後までを書き込む
                            int overBit = 8 - ((setBitsLength + (StartBit - 1)) % 8);

                            writerBitString = currentBitBinaryString.Substring(0, overBit) + writerBitString;
                        }




                    }


                    string writeBytesString = "";
                    for (int i = 8; i <= writerBitString.Length; i += 8)
                    {
                        writeBytesString = Convert.ToByte(writerBitString.Substring(writerBitString.Length - i, 8), 2).ToString("X2") + writeBytesString;
                    }


                    // The bit string has the last byte leftmost, so endian 0 turns it back into
                    // file order.
                    boolRetu = WriterBytesString(writerFile, address, writeBytesString);

                }

            }
            catch
            {

            }

            return boolRetu;
        }


        //指定アドレスから 制限のある文字列でエンコードして書き込む 
        public static bool WriterString(BinaryWriter writerFile, long address, long maxLength, string writerString)
        {
            bool boolRetu = false;
            try
            {
                MemoryStream memStream = new MemoryStream();
                byte[] bitBytes = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(writerString);
                memStream.Write(bitBytes, 0, bitBytes.GetLength(0));
                // SetLength cuts the encoded text to maxLength bytes or extends it, so a
                // successful write is always maxLength bytes. Text that fills the field leaves no
                // zero byte after it.
                memStream.SetLength(maxLength);

                if (memStream.Length > bitBytes.GetLength(0))
                {
                    // Zeros fill the field from the end of the text.
                    for (int i = bitBytes.GetLength(0); i < memStream.Length; i++)
                    {
                        memStream.Position = i;
                        memStream.WriteByte(0);
                    }
                }

                try
                {
                    writerFile.BaseStream.Position = address;
                    writerFile.Write(memStream.ToArray());
                    boolRetu = true;

                }
                catch
                {

                }
            }
            catch
            {

            }


            return boolRetu;
        }

    }
}
