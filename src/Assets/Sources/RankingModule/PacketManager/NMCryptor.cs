/*
 * Scrambles and restores a byte array in place, one 4-byte little-endian word at a time. Each word
 * is XORed with the seed, an entry from a 16-entry table picked by word index, and the previous
 * plaintext word. Bytes after the last whole word are left unchanged, so a 10-byte array has only
 * 8 bytes processed, and both methods always return true.
 */
namespace BrateBex.Foundation.Network
{
	// NM 암호화 및 복호화 클래스
	internal static class NMCryptor
	{
		static uint[] m_randomVal = new uint[] 
		{ 
			0x00000000,	0x00000000,	0x00000000,
			0x00000000,	0x00000000,	0x00000000,
			0x00000000,	0x00000000,	0x00000000,
			0x00000000,	0x00000000,	0x00000000,
			0x00000000,	0x00000000,	0x00000000,
			0x00000000
		};

		public static bool EncryptBuffer(ref byte[] buffer, uint seed)
		{
		//     [int    ], [byte]
		//     [int    ], [int  ], [int   ]
		//     [random ], [plain], [encrtp]
		// ret = random ^ plain ^ encrtp

			uint numQuads = (uint)buffer.Length >> 2;
			uint random = 0;
			uint xorKey = 0;
			uint result = 0;

			for(uint i=0; i<numQuads; ++i)
			{
				// The key chains on plaintext, so decryption must process the words in the same
				// order, starting from the first.
				random = seed ^ m_randomVal[i & 0xf] ^ xorKey;

				xorKey = (uint)(buffer[i*4] 
						 + (buffer[i*4+1]<<8) 
						 + (buffer[i*4+2]<<16) 
						 + (buffer[i*4+3]<<24));
				result = xorKey ^ random;

				buffer[i*4]   = (byte)(result);
				buffer[i*4+1] = (byte)(result>>8);
				buffer[i*4+2] = (byte)(result>>16);
				buffer[i*4+3] = (byte)(result>>24);
			}
			
			return true;
		}

		public static bool DecryptedBuffer(ref byte[] buffer, uint seed)
		{
			uint numQuads = (uint)buffer.Length >> 2;
			uint random = 0;
			uint xorKey = 0;
			uint cipher = 0;

			for(uint i=0; i<numQuads; ++i)
			{
				random = seed ^ m_randomVal[i & 0xf] ^ xorKey;

				cipher = (uint)(buffer[i*4] 
						 + (buffer[i*4+1]<<8) 
						 + (buffer[i*4+2]<<16) 
						 + (buffer[i*4+3]<<24));
				// XOR undoes the encryption, and the recovered plaintext becomes the next word's
				// key, matching the encrypt side.
				xorKey = cipher ^random;

				buffer[i*4]   = (byte)(xorKey);
				buffer[i*4+1] = (byte)(xorKey>>8);
				buffer[i*4+2] = (byte)(xorKey>>16);
				buffer[i*4+3] = (byte)(xorKey>>24);
			}
			
			return true;
		}
	}
}
