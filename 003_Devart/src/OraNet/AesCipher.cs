/*
 * Encrypts and decrypts byte arrays with a 16-byte block cipher whose round keys and round steps
 * come from lookup tables in AesTables. A caller builds the object with four mode selectors and
 * calls Init with the key, so InitKey fills FEKey and FDKey. Only then can it call Encrypt or
 * Decrypt, which need those schedules. Encrypt and Decrypt split data into 16-byte blocks, can
 * chain each block to the previous ciphertext block, and run EncryptECB or DecryptECB on each
 * block. Words are handled big-endian throughout through BytesToInt, IntToByte, RowToInt and
 * IntToRow.
 */
using System;
using AesTables = OraNet.Units.OraNet;

namespace OraNet
{
    internal class AesCipher
    {
        /// <summary>
        /// Chaining selector: when 1, Encrypt XORs each block after the first with the previous
        /// ciphertext block and Decrypt undoes it; any other value processes blocks independently.
        /// </summary>
        internal int FParam1;

        /// <summary>
        /// Key size selector read by Init: 1, 2 and 3 give 16, 24 and 32 key bytes; any other value
        /// gives 0.
        /// </summary>
        internal int FParam2;

        /// <summary>
        /// Layout selector: 2 means output is whole blocks whose pad bytes each hold the pad count;
        /// any other value appends one trailing byte holding the pad count plus one.
        /// </summary>
        internal int FParam3;

        /// <summary>
        /// Padding selector: when 1, Decrypt in layout 2 keeps the pad bytes, and Encrypt in the
        /// other layout switches to 1..16 pad bytes once input is at least 32 bytes.
        /// </summary>
        internal int FParam4;

        /// <summary>
        /// Number of round steps, set by InitKey to key words plus 6: 10, 12 or 14 for 16, 24 or 32
        /// key bytes.
        /// </summary>
        internal byte FRounds;

        /// <summary>
        /// Decryption schedule of FRounds+1 rows of four words; rows 1..FRounds-1 are remapped
        /// through tables, while rows 0 and FRounds stay equal to FEKey.
        /// </summary>
        internal uint[][] FDKey;

        /// <summary>
        /// Encryption schedule of FRounds+1 rows of four words, filled row by row from the expanded
        /// key words.
        /// </summary>
        internal uint[][] FEKey;

        /// <summary>
        /// Reads the four bytes of one key row as a big-endian word, e.g. row {0x01,0x02,0x03,0x04}
        /// gives 0x01020304.
        /// </summary>
        internal uint RowToInt(byte[][] Rows, int RowIndex)
        {
            uint fnResult = BytesToInt(Rows[RowIndex], 0);
            return fnResult;
        }

        /// <summary>
        /// Writes InParam2 big-endian into row InParam1, the inverse of RowToInt; the row is zeroed
        /// first, so a zero value can skip the byte splitting.
        /// </summary>
        internal void IntToRow(byte[][] Rows, uint InParam1, uint InParam2)
        {
            Rows[(int)InParam1][3] = 0;
            Rows[(int)InParam1][2] = 0;
            Rows[(int)InParam1][1] = 0;
            Rows[(int)InParam1][0] = 0;
            if (InParam2 != 0)
            {
                Rows[(int)InParam1][3] = (byte)(InParam2 & 0xFF);
                InParam2 >>= 8;
                Rows[(int)InParam1][2] = (byte)(InParam2 & 0xFF);
                InParam2 >>= 8;
                Rows[(int)InParam1][1] = (byte)(InParam2 & 0xFF);
                InParam2 >>= 8;
                Rows[(int)InParam1][0] = (byte)(InParam2 & 0xFF);
            }
        }

        /// <summary>
        /// Reads the WordIndex-th four-byte group of Data as a big-endian word; the index is
        /// multiplied by 4 through the shift, so WordIndex 2 reads bytes 8..11, and Data must hold
        /// at least 4*WordIndex+4 bytes.
        /// </summary>
        internal uint BytesToInt(byte[] Data, int WordIndex)
        {
            WordIndex <<= 2;
            uint fnResult = (uint)(Data[WordIndex] << 24 & 0xFF000000) | (uint)(Data[WordIndex + 1] << 16 & 0xFF0000) | (uint)(Data[WordIndex + 2] << 8 & 0xFF00) | (uint)(Data[WordIndex + 3] & 0xFF);
            return fnResult;
        }

        /// <summary>
        /// Returns byte ByteIndex of Value, counting from the most significant (index 0) to the
        /// least (index 3). The shift is (3-ByteIndex)*8 because subtraction binds tighter than
        /// &lt;&lt;, so for 0x11223344 index 1 shifts by 16 and gives 0x22. The zero and index-3
        /// branches give the same result as the general shift.
        /// </summary>
        internal byte IntToByte(uint Value, int ByteIndex)
        {
            byte fnResult;
            if (Value == 0)
            {
                fnResult = 0;
            }
            else if (ByteIndex == 3)
            {
                fnResult = (byte)(Value & 0xFF);
            }
            else
            {
                fnResult = (byte)(Value >> (3 - ByteIndex << 3) & 0xFF);
            }
            return fnResult;
        }

        /// <summary>
        /// Expands Key into FEKey and FDKey. Key.Length/4 words are used, so bytes past a multiple
        /// of 4 are ignored; Init only passes 16, 24 or 32 bytes, giving 4, 6 or 8 words.
        /// </summary>
        protected internal void InitKey(byte[] Key)
        {
            int keyWords = (Key != null ? Key.Length : 0) / 4;
            FRounds = (byte)(keyWords + 6);

            byte[][] words = new byte[keyWords][];
            for (int w = 0; w < keyWords; w++)
            {
                words[w] = new byte[4];
                for (int k = 0; k < 4; k++)
                {
                    words[w][k] = Key[(w << 2) + k];
                }
            }

            FEKey = new uint[FRounds + 1][];
            FDKey = new uint[FRounds + 1][];
            for (int r = 0; r < FRounds + 1; r++)
            {
                FEKey[r] = new uint[4];
                FDKey[r] = new uint[4];
            }

            // row and col mark the next schedule slot across both copy loops, so expansion resumes
            // mid-row; with 6 key words the first copy fills row 0 and columns 0 and 1 of row 1,
            // leaving col at 2.
            int row = 0;
            int col = 0;
            int word = 0;
            uint value;
            while (word < keyWords && row < FRounds + 1)
            {
                while (word < keyWords && col < 4)
                {
                    value = RowToInt(words, word);
                    FEKey[row][col] = value;
                    FDKey[row][col] = value;
                    word++;
                    col++;
                }
                if (col == 4)
                {
                    col = 0;
                    row++;
                }
            }

            // Each pass rewrites the keyWords words in place to produce the next keyWords schedule
            // words and copies them on until all FRounds+1 rows are full; with 6 words the last
            // pass stops partway because the copy loop also checks row.
            int rconIndex = 0;
            while (row < FRounds + 1)
            {
                // Word 0 absorbs the last word looked up through cAes15 with its bytes rotated by
                // one (byte 1 feeds byte 0, byte 0 feeds byte 3), then byte 0 absorbs the next
                // rcon entry; one rcon entry is used per pass.
                words[0][0] = (byte)(words[0][0] ^ AesTables.cAes15[words[keyWords - 1][1]]);
                words[0][1] = (byte)(words[0][1] ^ AesTables.cAes15[words[keyWords - 1][2]]);
                words[0][2] = (byte)(words[0][2] ^ AesTables.cAes15[words[keyWords - 1][3]]);
                words[0][3] = (byte)(words[0][3] ^ AesTables.cAes15[words[keyWords - 1][0]]);
                words[0][0] = (byte)(words[0][0] ^ AesTables.rcon[rconIndex]);
                rconIndex++;
                // Each following word absorbs the already updated word before it, so these steps
                // must run in this order after word 0 changes.
                IntToRow(words, 1, RowToInt(words, 1) ^ RowToInt(words, 0));
                IntToRow(words, 2, RowToInt(words, 2) ^ RowToInt(words, 1));
                IntToRow(words, 3, RowToInt(words, 3) ^ RowToInt(words, 2));
                switch (keyWords)
                {
                    case 6:
                        IntToRow(words, 4, RowToInt(words, 4) ^ RowToInt(words, 3));
                        IntToRow(words, 5, RowToInt(words, 5) ^ RowToInt(words, 4));
                        break;
                    case 4:
                        break;
                    default:
                        // 8-word keys also pass word 3 through cAes15 into word 4, without
                        // rotation or rcon, before chaining words 5 to 7.
                        if (keyWords == 8)
                        {
                            words[4][0] = (byte)(words[4][0] ^ AesTables.cAes15[words[3][0]]);
                            words[4][1] = (byte)(words[4][1] ^ AesTables.cAes15[words[3][1]]);
                            words[4][2] = (byte)(words[4][2] ^ AesTables.cAes15[words[3][2]]);
                            words[4][3] = (byte)(words[4][3] ^ AesTables.cAes15[words[3][3]]);
                            IntToRow(words, 5, RowToInt(words, 5) ^ RowToInt(words, 4));
                            IntToRow(words, 6, RowToInt(words, 6) ^ RowToInt(words, 5));
                            IntToRow(words, 7, RowToInt(words, 7) ^ RowToInt(words, 6));
                        }
                        else
                        {
                            // Word counts other than 4, 6 and 8 that get this far throw with code
                            // "102".
                            throw new Exception("102");
                        }
                        break;
                }
                // word restarts at 0 for the new words, while row and col carry over from the
                // previous copy.
                word = 0;
                while (word < keyWords && row < FRounds + 1)
                {
                    while (word < keyWords && col < 4)
                    {
                        value = RowToInt(words, word);
                        FEKey[row][col] = value;
                        FDKey[row][col] = value;
                        word++;
                        col++;
                    }
                    if (col == 4)
                    {
                        row++;
                        col = 0;
                    }
                }
            }

            // Only the middle rows are remapped, each byte of each word through cAes1..cAes4 by
            // its position; DecryptECB XORs FDKey[FRounds] and FDKey[0] unchanged at its start and
            // end, so those rows stay equal to FEKey.
            for (int r = 1; r <= FRounds - 1; r++)
            {
                for (int k = 0; k < 4; k++)
                {
                    value = FDKey[r][k];
                    FDKey[r][k] = AesTables.cAes1[IntToByte(value, 0)] ^ AesTables.cAes2[IntToByte(value, 1)] ^ AesTables.cAes3[IntToByte(value, 2)] ^ AesTables.cAes4[IntToByte(value, 3)];
                }
            }
        }

        /// <summary>
        /// Encrypts one 16-byte block with FEKey and returns a new array; Block must hold at least
        /// 16 bytes and only the first 16 are read.
        /// </summary>
        protected internal byte[] EncryptECB(byte[] Block)
        {
            uint[] state = new uint[4];
            for (int k = 0; k < 4; k++)
            {
                state[k] = BytesToInt(Block, k);
            }

            uint[] temp = new uint[4];
            // Each pass XORs the state with FEKey[round] into temp, then rebuilds every state word
            // from one byte of each temp word through cAes5..cAes8, with word k taking byte i from
            // temp[(k+i) mod 4].
            for (int round = 0; round <= FRounds - 1; round++)
            {
                temp[0] = state[0] ^ FEKey[round][0];
                temp[1] = state[1] ^ FEKey[round][1];
                temp[2] = state[2] ^ FEKey[round][2];
                temp[3] = state[3] ^ FEKey[round][3];
                state[0] = AesTables.cAes5[IntToByte(temp[0], 0)] ^ AesTables.cAes6[IntToByte(temp[1], 1)] ^ AesTables.cAes7[IntToByte(temp[2], 2)] ^ AesTables.cAes8[IntToByte(temp[3], 3)];
                state[1] = AesTables.cAes5[IntToByte(temp[1], 0)] ^ AesTables.cAes6[IntToByte(temp[2], 1)] ^ AesTables.cAes7[IntToByte(temp[3], 2)] ^ AesTables.cAes8[IntToByte(temp[0], 3)];
                state[2] = AesTables.cAes5[IntToByte(temp[2], 0)] ^ AesTables.cAes6[IntToByte(temp[3], 1)] ^ AesTables.cAes7[IntToByte(temp[0], 2)] ^ AesTables.cAes8[IntToByte(temp[1], 3)];
                state[3] = AesTables.cAes5[IntToByte(temp[3], 0)] ^ AesTables.cAes6[IntToByte(temp[0], 1)] ^ AesTables.cAes7[IntToByte(temp[1], 2)] ^ AesTables.cAes8[IntToByte(temp[2], 3)];
            }

            // The final step reads temp from the last pass, which already holds the state XORed
            // with FEKey[FRounds-1]. It maps each byte through cAes13 with the same (k+i) mod 4
            // word pattern and XORs the matching byte of FEKey[FRounds].
            uint[] lastKey = FEKey[FRounds];
            byte[] result = new byte[16];
            result[0] = (byte)(AesTables.cAes13[IntToByte(temp[0], 0)] ^ IntToByte(lastKey[0], 0));
            result[1] = (byte)(AesTables.cAes13[IntToByte(temp[1], 1)] ^ IntToByte(lastKey[0], 1));
            result[2] = (byte)(AesTables.cAes13[IntToByte(temp[2], 2)] ^ IntToByte(lastKey[0], 2));
            result[3] = (byte)(AesTables.cAes13[IntToByte(temp[3], 3)] ^ IntToByte(lastKey[0], 3));
            result[4] = (byte)(AesTables.cAes13[IntToByte(temp[1], 0)] ^ IntToByte(lastKey[1], 0));
            result[5] = (byte)(AesTables.cAes13[IntToByte(temp[2], 1)] ^ IntToByte(lastKey[1], 1));
            result[6] = (byte)(AesTables.cAes13[IntToByte(temp[3], 2)] ^ IntToByte(lastKey[1], 2));
            result[7] = (byte)(AesTables.cAes13[IntToByte(temp[0], 3)] ^ IntToByte(lastKey[1], 3));
            result[8] = (byte)(AesTables.cAes13[IntToByte(temp[2], 0)] ^ IntToByte(lastKey[2], 0));
            result[9] = (byte)(AesTables.cAes13[IntToByte(temp[3], 1)] ^ IntToByte(lastKey[2], 1));
            result[10] = (byte)(AesTables.cAes13[IntToByte(temp[0], 2)] ^ IntToByte(lastKey[2], 2));
            result[11] = (byte)(AesTables.cAes13[IntToByte(temp[1], 3)] ^ IntToByte(lastKey[2], 3));
            result[12] = (byte)(AesTables.cAes13[IntToByte(temp[3], 0)] ^ IntToByte(lastKey[3], 0));
            result[13] = (byte)(AesTables.cAes13[IntToByte(temp[0], 1)] ^ IntToByte(lastKey[3], 1));
            result[14] = (byte)(AesTables.cAes13[IntToByte(temp[1], 2)] ^ IntToByte(lastKey[3], 2));
            result[15] = (byte)(AesTables.cAes13[IntToByte(temp[2], 3)] ^ IntToByte(lastKey[3], 3));
            return result;
        }

        /// <summary>
        /// Inverse of EncryptECB for one 16-byte block, walking FDKey from the last row down; it
        /// only undoes EncryptECB when both schedules come from the same InitKey call.
        /// </summary>
        protected internal byte[] DecryptECB(byte[] Block)
        {
            uint[] state = new uint[4];
            for (int k = 0; k < 4; k++)
            {
                state[k] = BytesToInt(Block, k);
            }

            uint[] temp = new uint[4];
            // Rows FRounds down to 1 are mixed in, with byte i of word k taken from temp[(k-i) mod
            // 4], the opposite rotation to EncryptECB, through cAes9..cAes12.
            for (int round = FRounds; round >= 1; round--)
            {
                temp[0] = state[0] ^ FDKey[round][0];
                temp[1] = state[1] ^ FDKey[round][1];
                temp[2] = state[2] ^ FDKey[round][2];
                temp[3] = state[3] ^ FDKey[round][3];
                state[0] = AesTables.cAes9[IntToByte(temp[0], 0)] ^ AesTables.cAes10[IntToByte(temp[3], 1)] ^ AesTables.cAes11[IntToByte(temp[2], 2)] ^ AesTables.cAes12[IntToByte(temp[1], 3)];
                state[1] = AesTables.cAes9[IntToByte(temp[1], 0)] ^ AesTables.cAes10[IntToByte(temp[0], 1)] ^ AesTables.cAes11[IntToByte(temp[3], 2)] ^ AesTables.cAes12[IntToByte(temp[2], 3)];
                state[2] = AesTables.cAes9[IntToByte(temp[2], 0)] ^ AesTables.cAes10[IntToByte(temp[1], 1)] ^ AesTables.cAes11[IntToByte(temp[0], 2)] ^ AesTables.cAes12[IntToByte(temp[3], 3)];
                state[3] = AesTables.cAes9[IntToByte(temp[3], 0)] ^ AesTables.cAes10[IntToByte(temp[2], 1)] ^ AesTables.cAes11[IntToByte(temp[1], 2)] ^ AesTables.cAes12[IntToByte(temp[0], 3)];
            }

            // As in EncryptECB, the last step uses temp from the final pass, which is already
            // mixed with FDKey[1], maps it through cAes14 and finishes with the unmodified row
            // FDKey[0].
            uint[] firstKey = FDKey[0];
            byte[] result = new byte[16];
            result[0] = (byte)(AesTables.cAes14[IntToByte(temp[0], 0)] ^ IntToByte(firstKey[0], 0));
            result[1] = (byte)(AesTables.cAes14[IntToByte(temp[3], 1)] ^ IntToByte(firstKey[0], 1));
            result[2] = (byte)(AesTables.cAes14[IntToByte(temp[2], 2)] ^ IntToByte(firstKey[0], 2));
            result[3] = (byte)(AesTables.cAes14[IntToByte(temp[1], 3)] ^ IntToByte(firstKey[0], 3));
            result[4] = (byte)(AesTables.cAes14[IntToByte(temp[1], 0)] ^ IntToByte(firstKey[1], 0));
            result[5] = (byte)(AesTables.cAes14[IntToByte(temp[0], 1)] ^ IntToByte(firstKey[1], 1));
            result[6] = (byte)(AesTables.cAes14[IntToByte(temp[3], 2)] ^ IntToByte(firstKey[1], 2));
            result[7] = (byte)(AesTables.cAes14[IntToByte(temp[2], 3)] ^ IntToByte(firstKey[1], 3));
            result[8] = (byte)(AesTables.cAes14[IntToByte(temp[2], 0)] ^ IntToByte(firstKey[2], 0));
            result[9] = (byte)(AesTables.cAes14[IntToByte(temp[1], 1)] ^ IntToByte(firstKey[2], 1));
            result[10] = (byte)(AesTables.cAes14[IntToByte(temp[0], 2)] ^ IntToByte(firstKey[2], 2));
            result[11] = (byte)(AesTables.cAes14[IntToByte(temp[3], 3)] ^ IntToByte(firstKey[2], 3));
            result[12] = (byte)(AesTables.cAes14[IntToByte(temp[3], 0)] ^ IntToByte(firstKey[3], 0));
            result[13] = (byte)(AesTables.cAes14[IntToByte(temp[2], 1)] ^ IntToByte(firstKey[3], 1));
            result[14] = (byte)(AesTables.cAes14[IntToByte(temp[1], 2)] ^ IntToByte(firstKey[3], 2));
            result[15] = (byte)(AesTables.cAes14[IntToByte(temp[0], 3)] ^ IntToByte(firstKey[3], 3));
            return result;
        }

        /// <summary>
        /// Only stores the selectors; no key schedule exists until Init runs.
        /// </summary>
        public AesCipher(int Param1, int Param2, int Param3, int Param4)
        {
            FParam1 = Param1;
            FParam2 = Param2;
            FParam3 = Param3;
            FParam4 = Param4;
        }

        /// <summary>
        /// Key must hold at least as many bytes as FParam2 selects, or "102" is thrown; longer keys
        /// are cut to that length, so a 20-byte key with FParam2 = 1 uses its first 16 bytes.
        /// </summary>
        public void Init(byte[] Key)
        {
            int keyLength;
            switch (FParam2)
            {
                case 1:
                    keyLength = 16;
                    break;
                case 2:
                    keyLength = 24;
                    break;
                case 3:
                    keyLength = 32;
                    break;
                default:
                    keyLength = 0;
                    break;
            }
            if ((Key != null ? Key.Length : 0) < keyLength)
            {
                throw new Exception("102");
            }
            byte[] keyBytes = new byte[keyLength];
            if (keyLength > 0)
            {
                Array.Copy(Key, keyBytes, keyLength);
            }
            InitKey(keyBytes);
        }

        /// <summary>
        /// Returns null for null input. Otherwise it reverses Encrypt for the same selectors and
        /// key: layout 2 expects whole blocks and the other layout expects whole blocks plus one
        /// trailing count byte, and other lengths throw "106".
        /// </summary>
        public byte[] Decrypt(byte[] Data)
        {
            byte[] result = null;
            if (Data != null)
            {
                int length = Data.Length;
                byte padding;
                byte[] decrypted;
                byte[] block;
                byte[] previous = null;
                if (FParam3 == 2)
                {
                    if (length % 16 != 0)
                    {
                        throw new Exception("106");
                    }
                    result = new byte[length];
                    block = new byte[16];
                    if (FParam1 == 1)
                    {
                        previous = new byte[16];
                    }
                    // In chained mode previous holds the ciphertext block just read, and the next
                    // decrypted block is XORed with it; the first block is taken as is, matching
                    // Encrypt, which skips chaining at offset 0.
                    for (int offset = 0; offset < length; offset += 16)
                    {
                        Buffer.BlockCopy(Data, offset, block, 0, 16);
                        decrypted = DecryptECB(block);
                        if (FParam1 == 1)
                        {
                            if (offset > 0)
                            {
                                for (int k = 0; k < 16; k++)
                                {
                                    decrypted[k] ^= previous[k];
                                }
                            }
                            Buffer.BlockCopy(block, 0, previous, 0, 16);
                        }
                        Buffer.BlockCopy(decrypted, 0, result, offset, 16);
                    }
                    if (FParam4 != 1)
                    {
                        // The last plaintext byte gives the number of bytes to drop. Values above
                        // 16 are treated as 1, and Math.Max keeps the length from going negative;
                        // for example, 32 bytes ending in 5 give 27 bytes.
                        padding = result[result.Length - 1];
                        if (padding > 16)
                        {
                            padding = 1;
                        }
                        byte[] trimmed = new byte[Math.Max(length - padding, 0)];
                        Array.Copy(result, trimmed, trimmed.Length);
                        result = trimmed;
                    }
                }
                else
                {
                    // Data here is whole blocks plus one trailing byte, and that byte minus one is
                    // the zero padding in the last block. For example, 33 bytes ending in 13 give
                    // 33 - 13 = 20 bytes.
                    if ((length - 1) % 16 != 0)
                    {
                        throw new Exception("106");
                    }
                    padding = Data[length - 1];
                    if (padding > 16)
                    {
                        throw new Exception("106");
                    }
                    result = new byte[Math.Max(length - padding, 0)];
                    block = new byte[16];
                    if (FParam1 == 1)
                    {
                        previous = new byte[16];
                    }
                    for (int offset = 0; offset < length - 1; offset += 16)
                    {
                        Buffer.BlockCopy(Data, offset, block, 0, 16);
                        decrypted = DecryptECB(block);
                        if (FParam1 == 1)
                        {
                            if (offset > 0)
                            {
                                for (int k = 0; k < 16; k++)
                                {
                                    decrypted[k] ^= previous[k];
                                }
                            }
                            Buffer.BlockCopy(block, 0, previous, 0, 16);
                        }
                        // The last block copies only the bytes that fit in result, dropping the
                        // zero padding; for 33 input bytes and a result length of 20, the block at
                        // offset 16 contributes 4 bytes.
                        if (offset == length - 1 - 16)
                        {
                            Buffer.BlockCopy(decrypted, 0, result, offset, result.Length - offset);
                        }
                        else
                        {
                            Buffer.BlockCopy(decrypted, 0, result, offset, 16);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null for null input; otherwise it pads, chains and encrypts block by block, with
        /// the padding count and layout chosen by FParam3 and FParam4.
        /// </summary>
        public byte[] Encrypt(byte[] Data)
        {
            byte[] result = null;
            if (Data != null)
            {
                int length = Data.Length;
                byte padding;
                // Layout 2, and the other layout with FParam4 = 1 on input of at least 32 bytes,
                // add 1..16 pad bytes, a full block when length is already a multiple of 16;
                // otherwise 0..15 bytes are added. For example, 20 bytes need 12.
                if (FParam3 == 2 || FParam4 == 1 && length >= 32)
                {
                    if (length % 16 == 0)
                    {
                        padding = 16;
                    }
                    else
                    {
                        padding = (byte)(16 - length % 16);
                    }
                }
                else if (length % 16 == 0)
                {
                    padding = 0;
                }
                else
                {
                    padding = (byte)(16 - length % 16);
                }

                if (FParam3 == 2)
                {
                    result = new byte[length + padding];
                }
                else
                {
                    // The extra byte later holds padding + 1, so Decrypt can subtract the padding
                    // and the count byte together.
                    result = new byte[length + padding + 1];
                }

                byte[] block = new byte[16];
                byte[] encrypted;
                byte[] previous = null;
                if (FParam1 == 1)
                {
                    previous = new byte[16];
                }

                int offset;
                if (FParam3 == 2)
                {
                    offset = 0;
                    // Each block is prefilled with the pad count and then overwritten with
                    // whatever data remains, so the tail carries pad bytes equal to their count;
                    // 20 bytes give a second block with 4 data bytes and 12 bytes of value 12.
                    while (offset < result.Length)
                    {
                        for (int k = 0; k < 16; k++)
                        {
                            block[k] = padding;
                        }
                        if (offset + 16 <= length)
                        {
                            Buffer.BlockCopy(Data, offset, block, 0, 16);
                        }
                        else
                        {
                            Buffer.BlockCopy(Data, offset, block, 0, length - offset);
                        }
                        // Chaining XORs the plaintext block with the previous ciphertext block
                        // before encryption, and previous is updated after each block so Decrypt
                        // can undo the steps in the same order.
                        if (FParam1 == 1 && offset > 0)
                        {
                            for (int k = 0; k < 16; k++)
                            {
                                block[k] ^= previous[k];
                            }
                        }
                        encrypted = EncryptECB(block);
                        if (FParam1 == 1)
                        {
                            Buffer.BlockCopy(encrypted, 0, previous, 0, 16);
                        }
                        Buffer.BlockCopy(encrypted, 0, result, offset, 16);
                        offset += 16;
                    }
                    if (offset == 16)
                    {
                        for (int k = 0; k < 16; k++)
                        {
                            block[k] = padding;
                        }
                        if (FParam1 == 1)
                        {
                            for (int k = 0; k < 16; k++)
                            {
                                block[k] ^= previous[k];
                            }
                        }
                        encrypted = EncryptECB(block);
                        if (FParam1 == 1)
                        {
                            Buffer.BlockCopy(encrypted, 0, previous, 0, 16);
                        }
                        Buffer.BlockCopy(encrypted, 0, result, offset, 16);
                    }
                }
                else
                {
                    // Only blocks that hold data are encrypted here, the last one zero-filled past
                    // the end of the data; the trailing count byte is written after the loop.
                    for (offset = 0; offset < length; offset += 16)
                    {
                        for (int k = 0; k < 16; k++)
                        {
                            block[k] = 0;
                        }
                        if (offset + 16 <= length)
                        {
                            Buffer.BlockCopy(Data, offset, block, 0, 16);
                        }
                        else
                        {
                            Buffer.BlockCopy(Data, offset, block, 0, length - offset);
                        }
                        if (FParam1 == 1 && offset > 0)
                        {
                            for (int k = 0; k < 16; k++)
                            {
                                block[k] ^= previous[k];
                            }
                        }
                        encrypted = EncryptECB(block);
                        if (FParam1 == 1)
                        {
                            Buffer.BlockCopy(encrypted, 0, previous, 0, 16);
                        }
                        Buffer.BlockCopy(encrypted, 0, result, offset, 16);
                    }
                    // For example, 20 input bytes give 32 encrypted bytes plus a final byte of 13.
                    result[result.Length - 1] = (byte)(padding + 1);
                }
            }
            return result;
        }
    }
}
