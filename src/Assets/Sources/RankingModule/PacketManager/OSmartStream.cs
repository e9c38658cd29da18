/*
 * Writes values into a raw buffer and folds each write into a running 32-bit signature, then
 * CompressBuffer packs a header and the payload into a second buffer. The header holds a magic
 * byte, a 3-byte total size, a flags byte, a 3-byte payload size, a 4-byte seed and the 4-byte
 * signature, all high byte first. The payload can optionally be encrypted with the seed. Callers
 * make Encode calls in field order, then CompressBuffer once, then read m_compBuf. Clear resets
 * the stream for reuse, and Dispose releases both buffers.
 */
using System;
using System.Text;

namespace BrateBex.Foundation.Network
{
	enum CONSTANT
	{
		SS_MAGIC_NUMBER		= 0x18
	};
	
	class OSmartStream
	{
		/// <summary>
		/// Both buffers are allocated here and released only by Dispose; after Dispose they are
		/// null and any further call throws.
		/// </summary>
		public OSmartStream()
		{
			m_rawBuf	= IOBuffer.Alloc();
			m_compBuf	= IOBuffer.Alloc();
			
			Clear();
		}

		public void Dispose()
		{
			m_rawBuf.ReleaseRef();
			m_rawBuf	= null;
			
			m_compBuf.ReleaseRef();
			m_compBuf	= null;
		}
		
		public void Clear()
		{
			// Restarting the signature at 0 makes two streams that receive the same sequence of
			// calls end with the same signature.
			m_signature	= 0;
			m_rawBuf.Reset();
			m_compBuf.Reset();
		}
		
		public void Encode1(byte value)
		{
			m_rawBuf.Encode1(value);
			// Fixed-size writes fold in only their kind, not their value, so the signature depends
			// on the order and types of the calls.
			m_signature = ((m_signature << 3) ^ 0xF83D12A7);
		}
		public void Encode2(ushort value)
		{
			m_rawBuf.Encode2(value);
			m_signature = ((m_signature << 5) ^ 0x7A83DE11);
		}
		public void Encode4(uint value)
		{
			m_rawBuf.Encode4(value);
			m_signature = ((m_signature << 8) ^ 0xCDFF8135);
		}
		public void Encode8(ulong value)
		{
			m_rawBuf.Encode8(value);
			m_signature = ((m_signature << 8)^ 0x781FDEA9);
		}
		
		public void EncodeStringToAnsi(string value)
		{
			// The byte count is cast to ushort, so only its low 16 bits become the length prefix.
			ushort n = (ushort)Encoding.ASCII.GetByteCount(value);
			// Encode2 updates the signature for the prefix before this method applies its own
			// string step below.
			Encode2(n);
			
			m_rawBuf.EncodeBuffer(Encoding.ASCII.GetBytes(value));
			// Adding n makes the signature also depend on the string's byte length, e.g. "abc"
			// adds 3 after the shift and XOR.
			m_signature = ((m_signature << 7) ^ 0xABC7794F) + n;
		}
		public void EncodeStringToUnicode(string value)
		{
			ushort n = (ushort)Encoding.Unicode.GetByteCount(value);
			Encode2(n);
			
			m_rawBuf.EncodeBuffer(Encoding.Unicode.GetBytes(value));
			m_signature = ((m_signature << 7) ^ 0xAAC6784E) + n;
		}
		public void EncodeBuffer(byte[] value)
		{
			uint n = (uint)value.Length;
			Encode4(n);
			
			m_rawBuf.EncodeBuffer(value);
			m_signature = ((m_signature << 9) ^ 0x1945FACE) + n;
		}
		
		public void CompressBuffer(bool bCRCCheck, bool bEncrypt, uint encryptedSeed)
		{
			// A zero seed is replaced with one derived from the clock, so repeated calls with 0
			// get different seeds.
			if (encryptedSeed == 0)
			{
				encryptedSeed = (uint)(DateTime.Now.Ticks ^ 0x5F54CA13);
			}

			// The total-size field is the payload size plus 12; for example, a 20-byte payload
			// gives 32.
			uint compTotalSize = (uint)(m_rawBuf.Size + 12);
			
			// header first byte must be magic number 
			// if the value is changed, SmartStream is not usable
			// must not insert random number into this byte
			m_compBuf.Encode1((byte)CONSTANT.SS_MAGIC_NUMBER);

			// wholesize includes header(12) + packetsize.
			// totalsize(3bytes) = 12 + packetsize.
			m_compBuf.Encode1((byte)(((compTotalSize)&0xFF0000) >> 16));
			m_compBuf.Encode1((byte)(((compTotalSize)&0xFF00) >> 8));
			m_compBuf.Encode1((byte)(((compTotalSize)&0xFF)));
			
			// flags
			//  0x02: encrypt data
			//  0x04: crc check
			m_compBuf.Encode1((byte)((bEncrypt?0x02:0x00)|(bCRCCheck?0x04:0x00)));

			// packetsize(3bytes)
			m_compBuf.Encode1((byte)(((m_rawBuf.Size)&0xFF0000) >> 16));
			m_compBuf.Encode1((byte)(((m_rawBuf.Size)&0xFF00) >> 8));
			m_compBuf.Encode1((byte)(m_rawBuf.Size&0xFF));
			
			// encoding seed
			m_compBuf.Encode1((byte)(((encryptedSeed)&0xFF000000) >> 24));
			m_compBuf.Encode1((byte)(((encryptedSeed)&0xFF0000) >> 16));
			m_compBuf.Encode1((byte)(((encryptedSeed)&0xFF00) >> 8));
			m_compBuf.Encode1((byte)(encryptedSeed&0xFF));
			
			// signature(4bytes), high byte is inserted first into compressing buffer
			m_compBuf.Encode1((byte)(((m_signature)&0xFF000000) >> 24));
			m_compBuf.Encode1((byte)(((m_signature)&0xFF0000) >> 16));
			m_compBuf.Encode1((byte)(((m_signature)&0xFF00) >> 8));
			m_compBuf.Encode1((byte)(m_signature&0xFF));

			// Only the used Size bytes are copied, so encryption changes this copy and m_rawBuf
			// keeps the plain bytes.
			byte[] encodingEntity = new byte[m_rawBuf.Size];
			
			// prepare encoding entity
			Array.Copy(m_rawBuf.Buffer, 0, encodingEntity, 0, m_rawBuf.Size);
			
			if (bEncrypt)
			{
				NMCryptor.EncryptBuffer(ref encodingEntity, encryptedSeed);
			}
			
			m_compBuf.EncodeBuffer(encodingEntity, encodingEntity.Length);
		}
	
		uint m_signature;
		IOBuffer m_rawBuf;
		/// <summary>
		/// Holds the framed output that CompressBuffer builds; Clear resets it.
		/// </summary>
		internal IOBuffer m_compBuf;
	}
}
