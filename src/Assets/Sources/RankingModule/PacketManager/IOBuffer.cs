/*
 * Fixed-capacity byte buffer with a write cursor (Size) and a separate read cursor (Offset),
 * storing multi-byte values little-endian. Append reports overflow by returning false, Encode
 * throws OverflowException, and CopyIntoBuffer truncates without reporting. Decode never reads
 * past Size. Buffers are reference counted and recycled through IOBufferPool: Alloc takes one, and
 * the final ReleaseRef resets it and hands it back, so a buffer must not be used after its last
 * release.
 */
namespace BrateBex.Foundation.Network
{
	using System;
	using System.Threading;
	
	// 버퍼 관리 클래스
	internal class IOBuffer : ICloneable
	{
		/// <summary>
		/// Each buffer gets this many bytes up front and never grows, and every write path checks
		/// against it.
		/// </summary>
		private const int MAX_BUFFER_SIZE = 1200;	// 패킷 전송 사이즈 보다 큰값으로 지정
		private byte[] m_buffer;					// 바이트 배열로 버퍼를 구현한다.
		private int m_size;							// 버퍼의 사이즈
		private int m_offset;						// 버퍼의 오프셋 
		
		/// <summary>
		/// Starts at 1 for the creator. AddRef and ReleaseRef change it atomically, so holders on
		/// different threads can share one buffer.
		/// </summary>
		private int m_cntReference;					// 레퍼런스 카운트

		// 기본 생성자
		internal IOBuffer() 		        
		{
			m_buffer = new byte[MAX_BUFFER_SIZE];
			m_size = 0;
			m_offset = 0;
			m_cntReference = 1;
		}

		// 버퍼 프로퍼티
		public byte[] Buffer
		{
			get { return m_buffer; }
			// Assigning replaces the contents: the cursors are cleared first, then at most 1200
			// bytes are copied in, and the assigned array itself is not kept.
			set { Reset(); CopyIntoBuffer(value, value.Length); }
		}

		// 사이즈 프로퍼티
		public int Size
		{
			get { return m_size; }
			set { m_size = value;}
		}

		// 오프셋 프로퍼티
		public int Offset
		{
			get { return m_offset; }
			set { m_offset = value; }
		}

		public object Clone()
		{
			// The copy comes from the pool and gets only the bytes up to Size. It reads from
			// offset 0, because pooled buffers are reset before they are returned.
			IOBuffer buf = IOBuffer.Alloc();
			
			buf.Append(this);
			
			return buf;
		}

		// 버퍼에 바이트를 복사한다.
		private void CopyIntoBuffer(byte[] src, int size)
		{
			// Copies only what fits: with Size 1000 and size 300, 200 bytes are copied and Size
			// becomes 1200, with no error reported.
			int sz = size;
			
			if (sz + m_size > MAX_BUFFER_SIZE)
			{
				sz = MAX_BUFFER_SIZE - m_size;				
			}

			Array.Copy(src, 0, m_buffer, m_size, sz);			
					
			m_size += sz;
		}

		// 버퍼를 초기화 한다.
		public void Reset()
		{
			m_size = 0;		
			m_offset = 0;
		}

		// 인덱스에 해당하는 값을 값으로 수정
		public bool Change(int index, byte value)
		{
			// Change only overwrites bytes already written, so index must lie below Size and the
			// buffer never grows.
			if ((index < 0) || (index >= m_size))
			{
				return false;
			}
		
			m_buffer[index] = value;
			return true;
		}
		
		// 인덱스와 2바이트 크기의 인덱스+1 의 값을 값으로 수정
		public bool Change(int index, ushort value)
		{
			// Both bytes must be inside the written area. With Size 4, index 2 passes and index 3
			// is rejected.
			if ((index < 0) || ((index+1) >= m_size))
			{
				return false;
			}
					
			m_buffer[index] = (byte)value;         
			m_buffer[index+1] = (byte)(value>>8);
			
			return true;
		}
			
		// 인덱스부터 4바이트 크기의 값을 값으로 수정
		public bool Change(int index, uint value)
		{
			if ((index < 0) || ((index+3) >= m_size))
			{
				return false;
			}
			
			m_buffer[index] = (byte)value;        
			m_buffer[index+1] = (byte)(value>>8);
			m_buffer[index+2] = (byte)(value>>16);
			m_buffer[index+3] = (byte)(value>>24);
			
			return true;
		}
		
		// 인덱스부터 8바이트 크기의 값을 값으로 수정
		public bool Change(int index, ulong value)
		{
			if ((index < 0) || ((index+7) >= m_size) )
			{
				return false;
			}
	
			m_buffer[index] = (byte)value;        
			m_buffer[index+1] = (byte)(value>>8);
			m_buffer[index+2] = (byte)(value>>16);
			m_buffer[index+3] = (byte)(value>>24);
			m_buffer[index+4] = (byte)(value>>32);
			m_buffer[index+5] = (byte)(value>>40);
			m_buffer[index+6] = (byte)(value>>48);
			m_buffer[index+7] = (byte)(value>>56);
			
			return true;
		}

		// 1바이트 추가
		public bool Append(byte value)
		{
			// Returns false, leaving Size unchanged, when the value would not fit.
			if ((m_size + 1) > MAX_BUFFER_SIZE)
			{
				return false;
			}
			
			m_buffer[m_size++] = value;

			return true;
		}
		
		// 2바이트 추가			
		public bool Append(ushort value)
		{
			if ((m_size + 2) > MAX_BUFFER_SIZE)
			{
				return false;
			}            
			
			m_buffer[m_size++] = (byte)value; 
			m_buffer[m_size++] = (byte)(value>>8);
			
			return true;
		}
		
		// 4바이트 추가
		public bool Append(uint value)
		{
			if ((m_size + 4) > MAX_BUFFER_SIZE)
			{
				return false;
			}
			
			m_buffer[m_size++] = (byte)value; 
			m_buffer[m_size++] = (byte)(value>>8);
			m_buffer[m_size++] = (byte)(value>>16);
			m_buffer[m_size++] = (byte)(value>>24);
			
			return true;		
		}
		
		// 8바이트 추가
		public bool Append(ulong value)
		{
			if ((m_size + 8) > MAX_BUFFER_SIZE)
			{
				return false;
			}
			
			m_buffer[m_size++] = (byte)value;
			m_buffer[m_size++] = (byte)(value>>8);
			m_buffer[m_size++] = (byte)(value>>16);
			m_buffer[m_size++] = (byte)(value>>24);
			m_buffer[m_size++] = (byte)(value>>32);
			m_buffer[m_size++] = (byte)(value>>40);
			m_buffer[m_size++] = (byte)(value>>48);
			m_buffer[m_size++] = (byte)(value>>56);
			
			return true;
		}

		/// <summary>
		/// Copies only the other buffer's first Size bytes, truncating at capacity like the
		/// byte-array overload.
		/// </summary>
		public void Append( IOBuffer buf )
		{
			CopyIntoBuffer(buf.Buffer, buf.Size);
		}
		
		public void Append( byte[] bytes )
		{
			CopyIntoBuffer(bytes, bytes.Length);
		}

		/// <summary>
		/// Writes at Size, low byte first: Encode4(0x12345678) stores 78 56 34 12.
		/// </summary>
		public void Encode1(byte value)
		{
			if( m_size + 1 > MAX_BUFFER_SIZE )
			{
				throw new OverflowException("buffer overflow in Encode1()");
			}
			
			m_buffer[m_size++] = value;
		}

		public void Encode2(ushort value)
		{
			if( m_size + 2 > MAX_BUFFER_SIZE )
			{
				throw new OverflowException("buffer overflow in Encode2()");
			}
			
			m_buffer[m_size++] = (byte)value;
			m_buffer[m_size++] = (byte)(value>>8);
		}

		public void Encode4(uint value)
		{
			if( m_size + 4 > MAX_BUFFER_SIZE )
			{
				throw new OverflowException("buffer overflow in Encode4()");
			}
			
			m_buffer[m_size++] = (byte)value;
			m_buffer[m_size++] = (byte)(value>>8);
			m_buffer[m_size++] = (byte)(value>>16);
			m_buffer[m_size++] = (byte)(value>>24);
		}
		
		public void Encode8(ulong value)
		{
			if( m_size + 8 > MAX_BUFFER_SIZE )
			{
				throw new OverflowException("buffer overflow in Encode8()");
			}
		
			m_buffer[m_size++] = (byte)value;
			m_buffer[m_size++] = (byte)(value>>8);
			m_buffer[m_size++] = (byte)(value>>16);
			m_buffer[m_size++] = (byte)(value>>24);
			m_buffer[m_size++] = (byte)(value>>32);
			m_buffer[m_size++] = (byte)(value>>40);
			m_buffer[m_size++] = (byte)(value>>48);
			m_buffer[m_size++] = (byte)(value>>56);
		}

		public void EncodeBuffer(byte[] buffer)
		{
			if( m_size + buffer.Length > MAX_BUFFER_SIZE )
			{
				throw new OverflowException("buffer overflow in EncodeBuffer()");
			}
		
			Array.Copy(buffer, 0, m_buffer, m_size, buffer.Length);
			m_size += buffer.Length;
		}

		public void EncodeBuffer(byte[] buffer, int size)
		{
			// Throws if size is larger than the source array or the remaining room, and nothing is
			// copied in that case.
			if( buffer.Length < size || m_size + size > MAX_BUFFER_SIZE )
			{
				throw new OverflowException("buffer overflow in EncodeBuffer()");
			}
			
			Array.Copy(buffer, 0, m_buffer, m_size, size);
			m_size += size;
		}

		public byte Decode1()
		{
			if( m_offset + 1 > m_size )
			{
				throw new OverflowException("buffer overflow in Decode1()");
			}

			byte value = m_buffer[m_offset];
			m_offset++;
			
			return value;
		}

		public ushort Decode2()
		{
			if( m_offset + 2 > m_size )
			{
				throw new OverflowException("buffer overflow in Decode2()");
			}

			// Rebuilds the value low byte first, so bytes 34 12 at Offset give 0x1234. Offset
			// advances only after the bounds check passes.
			ushort value = (ushort)(m_buffer[m_offset] | m_buffer[m_offset+1]<<8);		
			m_offset += 2;
			
			return value;

		}

		public uint Decode4()
		{
			if( m_offset + 4 > m_size )
			{
				throw new OverflowException("buffer overflow in Decode4()");
			}
		
			uint value = (uint)(m_buffer[m_offset]
				 | m_buffer[m_offset+1]<<8
				 | m_buffer[m_offset+2]<<16
				 | m_buffer[m_offset+3]<<24);
				 	
			m_offset += 4;
		
			return value;
		}

		public ulong Decode8()
		{
			if( m_offset + 8 > m_size )
			{
				throw new OverflowException("buffer overflow in Decode8()");
			}
		
			// Each byte is widened to ulong before shifting, because an int shift by 32 or more
			// would wrap the shift count and leave the high half empty.
			ulong value = (ulong)m_buffer[m_offset]
				| (ulong)m_buffer[m_offset+1]<<8
				| (ulong)m_buffer[m_offset+2]<<16
				| (ulong)m_buffer[m_offset+3]<<24
				| (ulong)m_buffer[m_offset+4]<<32
				| (ulong)m_buffer[m_offset+5]<<40
				| (ulong)m_buffer[m_offset+6]<<48
				| (ulong)m_buffer[m_offset+7]<<56;

			m_offset += 8;

			return value;
		}
		
		/// <summary>
		/// Returns a new array of size bytes copied from Offset and moves Offset past them.
		/// </summary>
		public byte[] DecodeBuffer(int size)
		{
			if( (Offset + size) > m_size )
			{
				throw new OverflowException("buffer overflow in DecodeBuffer(int)");
			}

			byte[] buffer = new byte[size];
			
			Array.Copy(m_buffer, m_offset, buffer, 0, size);
			m_offset += size;
			
			return buffer;
		}

		// 다중 참조 카운트 증가 및 확인
		public int AddRef()
		{
			int cntReference = Interlocked.Increment(ref m_cntReference);
			
			return cntReference;
						
		}

		// 다중 참조 카운트 감소 및 확인
		public int ReleaseRef()
		{
			// When the count reaches zero, the cursors are reset and the instance goes back to the
			// pool for a later Alloc to reuse.
			int cntReference = Interlocked.Decrement(ref m_cntReference);
				
			if ( cntReference == 0 )
			{
				Reset();
				IOBufferPool.Free(this);
			}
			
			return cntReference;
		}

		/// <summary>
		/// Use this instead of the constructor so pooled instances get reused. The pool raises a
		/// reused buffer's count from 0 back to 1.
		/// </summary>
		public static IOBuffer Alloc()
		{	
			return IOBufferPool.Alloc();
		}
	}
}
