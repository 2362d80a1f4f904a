/*
 * Holds a hardware address as a private byte array. The array is copied on the way in and cloned
 * on the way out, so the stored value cannot change after construction. It prints as lowercase
 * colon-separated hex and compares and hashes by content, so equal bytes mean equal addresses.
 */
using System;
using System.Text;
using System.Linq;

namespace VellaTra.BrineTec.BssidInfo
{
    public class MacAddress
    {
        private byte[] _bytes;

        private MacAddress()
        {
        }

        public MacAddress(byte[] bytes)
        {
            // Any non-empty length is accepted; nothing here limits the address to six bytes.
            if (bytes == null || bytes.Length == 0)
            {
                throw new ArgumentException("Invalid byte array argument.");
            }

            _bytes = new byte[bytes.Length];
            Array.Copy(bytes, _bytes, bytes.Length);
        }

        public byte[] Bytes
        {
            get { return (byte[]) _bytes.Clone(); }
        }

        public byte this[int index]
        {
            get { return _bytes[index]; }
        }

        public int Length
        {
            get { return _bytes.Length; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The delimiter starts empty so no colon leads; {0x00, 0x1A, 0xFF} prints as
            // "00:1a:ff".
            string delimiter = "";
            for (int idx = 0; idx < _bytes.Length; idx++)
            {
                sb.Append(delimiter);
                sb.AppendFormat("{0:x2}", _bytes[idx]);
                delimiter = ":";
            }

            return sb.ToString();
        }

        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if (obj is MacAddress)
            {
                MacAddress mac = (MacAddress)obj;

                // Different lengths give false at once; otherwise the loop stops at the first
                // differing byte.
                isEqual = (mac._bytes.Length == _bytes.Length);
                for (int idex = 0; (idex < _bytes.Length) && (isEqual != false); idex++)
                {
                    isEqual &= (mac._bytes[idex] == _bytes[idex]);
                }
            }

            return isEqual;
        }

        public override int GetHashCode()
        {
            // Hashing the same bytes in the same order keeps equal addresses on equal hashes, as
            // Equals requires.
            int hash = 17;
            if (_bytes != null)
            {
                foreach (byte value in _bytes)
                {
                    hash = unchecked(hash * 31 + value);
                }
            }

            return hash;
        }
    }
}
