/*
 * Computes CRC-32 checksums over a stream, a string or a byte array. The constructor builds a
 * 256-entry lookup table once. Each getCRC32 overload starts from 0xFFFFFFFF, feeds every byte
 * through CalcCrc32, and returns the complement widened to long.
 */
using System;
using System.IO;

namespace HPScriptManifest
{
    public class CheckSumUtil
    {
        protected UInt32[] tableCRC32_; // CRC-32計算用テーブル

        /// <summary>
        /// コンストラクタ（初期化処理を行う）
        /// </summary>
        public CheckSumUtil()
        {
            tableCRC32_ = new UInt32[256];

            UInt32 ul_value;
            UInt32 ul_polynomial = 0xedb88320; // 多項式係数
            // Each entry is one byte value shifted right eight times, XORing the polynomial
            // whenever the dropped low bit was 1. CalcCrc32 can then fold a whole byte with one
            // lookup.
            for (int i = 0; i < 256; i++)
            {
                ul_value = (UInt32)i;
                for (int j = 8; j > 0; j--)
                {
                    if ((ul_value & 1) == 1)
                    {
                        ul_value = (ul_value >> 1) ^ ul_polynomial;
                    }
                    else
                    {
                        ul_value >>= 1;
                    }
                }
                tableCRC32_[i] = ul_value;
            }
        }

        /// <summary>
        /// CRC-32の値を算出する。
        /// </summary>
        /// <param name="_obj_buff_stream">[IN] バイトストリーム</param>
        /// <returns>CRC-32</returns>
        public long getCRC32(BufferedStream _obj_buff_stream)
        {
            int i_byte_buff;
            UInt32 ul_crc32_value = 0xFFFFFFFF;

            // Reads from the stream's current position until ReadByte returns -1, so the stream
            // ends up at its end.
            while ((i_byte_buff = _obj_buff_stream.ReadByte()) != -1)
            {
                CalcCrc32((byte)i_byte_buff, ref ul_crc32_value);
            }
            // Empty input leaves 0xFFFFFFFF, so the result is 0. The value is widened from uint,
            // so the long is never negative.
            return ~ul_crc32_value;
        }

        /// <summary>
        /// CRC-32の値を算出する。
        /// </summary>
        /// <param name="_str_buff">[IN] 文字列</param>
        /// <returns>CRC-32</returns>
        public long getCRC32(string _str_buff)
        {
            int i;
            UInt32 ul_crc32_value = 0xFFFFFFFF;

            for (i = 0; i < _str_buff.Length; i++)
            {
                // The cast keeps only the low 8 bits of each char.
                CalcCrc32((byte)_str_buff[i], ref ul_crc32_value);
            }
            return ~ul_crc32_value;
        }

        /// <summary>
        /// CRC-32の値を算出する。
        /// </summary>
        /// <param name="_buffer">[IN] バイトバッファ</param>
        /// <returns>CRC-32</returns>
        public long getCRC32(byte[] _buffer)
        {
            uint ul_crc32_value = 0xFFFFFFFF;
            for (int i = 0; i < _buffer.Length; i++)
            {
                CalcCrc32(_buffer[i], ref ul_crc32_value);
            }
            return ~ul_crc32_value;
        }

        /// <summary>
        /// CRC-32の値を計算する。（本処理の主体）
        /// </summary>
        /// <param name="_byte_buff">[IN] バイトデータ</param>
        /// <param name="_crc32_value">[INOUT] CRC-32の値</param>
        private void CalcCrc32(byte _byte_buff, ref UInt32 _crc32_value)
        {
            // The input byte XOR the register's low byte selects the entry, which is XORed with
            // the register shifted down 8 bits.
            _crc32_value = (_crc32_value >> 8)
                             ^ tableCRC32_[_byte_buff ^ (_crc32_value & 255)];
        }
    }
}
