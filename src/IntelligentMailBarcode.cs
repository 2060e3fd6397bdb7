using System;
using System.Linq;
using System.Numerics;

namespace BririMex
{
    /// <summary>
    /// The USPS Intelligent Mail barcode (USPS-B-3200): a 20-digit tracking code and a 0-, 5-, 9-
    /// or 11-digit routing code become 65 bars, written as the letters A (ascender), D
    /// (descender), F (full) and T (tracker).
    /// </summary>
    internal static class IntelligentMailBarcode
    {
        /// <summary>
        /// The specification's bar-to-character table: for each bar, the character (A-J) and bit
        /// of its descender, then those of its ascender.
        /// </summary>
        private const string BAR_TABLE =
            "H2E3 B10A0 J12C8 F5G11 I9D1 A1F12 C5B8 E4J11 G3I10 D9H6 F11B4 I5C12 J10A2 " +
            "H1G7 D6E9 A3I6 G4C7 B1J9 H10F2 E0D8 G2A4 I11B0 J8D12 C6H7 F1E10 B12G9 " +
            "H3I0 F8J7 E6C10 D4A5 I4F7 H11B9 G0J6 A6E8 C1D2 F9I12 E11G1 J5H4 D3B2 " +
            "A7C0 B3E1 G10D5 I7J4 C11F6 A8H12 E2I1 F10D0 J3A9 G5C4 H8B7 F0E5 C3A10 " +
            "G12J2 D11B6 I8H9 F4A11 B5C2 J1E12 I3G6 H0D7 E7H5 A12B11 C9J0 G8F3 D10I2";

        private static readonly int[] mTable5of13 = NOf13Table(5, 1287);
        private static readonly int[] mTable2of13 = NOf13Table(2, 78);

        /// <summary>The 65 bar letters, or "" when a code is not all digits or has a wrong length.</summary>
        public static string Encode(string strTracking, string strRouting)
        {
            strTracking = strTracking ?? string.Empty;
            strRouting = strRouting ?? string.Empty;
            if (strTracking.Length != 20 || !strTracking.All(char.IsDigit) || strTracking[1] > '4') return string.Empty;
            if (!new[] { 0, 5, 9, 11 }.Contains(strRouting.Length) || !strRouting.All(char.IsDigit)) return string.Empty;

            // Step 1: the routing code, offset by its length, then the tracking digits.
            BigInteger value = strRouting.Length == 0 ? 0 : BigInteger.Parse(strRouting);
            if (strRouting.Length == 5) value += 1;
            else if (strRouting.Length == 9) value += 100001;
            else if (strRouting.Length == 11) value += 1000100001;
            value = value * 10 + (strTracking[0] - '0');
            value = value * 5 + (strTracking[1] - '0');
            foreach (char c in strTracking.Substring(2)) value = value * 10 + (c - '0');

            // Step 2: the 11-bit CRC of the 102-bit value, as 13 bytes.
            byte[] bytes = new byte[13];
            BigInteger rest = value;
            for (int i = 12; i >= 0; i--) { bytes[i] = (byte)(rest % 256); rest /= 256; }
            int fcs = Crc11(bytes);

            // Step 3 and 4: ten codewords, J doubled, A carrying the CRC's top bit.
            int[] codewords = new int[10];
            codewords[9] = (int)(value % 636);
            value /= 636;
            for (int i = 8; i >= 0; i--) { codewords[i] = (int)(value % 1365); value /= 1365; }
            codewords[9] *= 2;
            if ((fcs & 0x400) != 0) codewords[0] += 659;

            // Step 5: codewords to 13-bit characters, inverted where the CRC has a bit.
            int[] characters = new int[10];
            for (int i = 0; i < 10; i++)
            {
                characters[i] = codewords[i] < 1287 ? mTable5of13[codewords[i]] : mTable2of13[codewords[i] - 1287];
                if ((fcs & (1 << i)) != 0) characters[i] = ~characters[i] & 0x1FFF;
            }

            // Step 6: characters to bars.
            string[] bars = BAR_TABLE.Split(' ');
            char[] letters = new char[65];
            for (int b = 0; b < 65; b++)
            {
                int split = bars[b].IndexOfAny("ABCDEFGHIJ".ToCharArray(), 1);
                bool descender = IsSet(characters, bars[b].Substring(0, split));
                bool ascender = IsSet(characters, bars[b].Substring(split));
                letters[b] = descender ? (ascender ? 'F' : 'D') : (ascender ? 'A' : 'T');
            }
            return new string(letters);
        }

        private static bool IsSet(int[] characters, string strCharAndBit)
        {
            return (characters[strCharAndBit[0] - 'A'] & (1 << int.Parse(strCharAndBit.Substring(1)))) != 0;
        }

        /// <summary>The specification's 11-bit frame check sequence (generator 0xF35) over 102 bits.</summary>
        private static int Crc11(byte[] bytes)
        {
            int fcs = 0x7FF;
            for (int i = 0; i < 13; i++)
            {
                int data = bytes[i] << (i == 0 ? 5 : 3);
                for (int bit = i == 0 ? 2 : 0; bit < 8; bit++)
                {
                    fcs = ((fcs ^ data) & 0x400) != 0 ? (fcs << 1) ^ 0xF35 : fcs << 1;
                    fcs &= 0x7FF;
                    data <<= 1;
                }
            }
            return fcs;
        }

        /// <summary>
        /// The 13-bit values with n bits set, in the specification's order: each value and its
        /// bit-reverse in pairs from the front, the symmetric ones from the back.
        /// </summary>
        private static int[] NOf13Table(int n, int intLength)
        {
            int[] table = new int[intLength];
            int lower = 0, upper = intLength - 1;
            for (int count = 0; count < 8192; count++)
            {
                if (Enumerable.Range(0, 13).Count(b => (count & (1 << b)) != 0) != n) continue;
                int reverse = 0;
                for (int b = 0; b < 13; b++) if ((count & (1 << b)) != 0) reverse |= 1 << (12 - b);
                if (reverse < count) continue;
                if (reverse == count) table[upper--] = count;
                else { table[lower++] = count; table[lower++] = reverse; }
            }
            return table;
        }
    }
}
