namespace BrateBex.Foundation.Network
{
	using System.Threading;

	
	// IO 버퍼풀 static 클래스
	internal static class IOBufferPool
	{
		/// <summary>
		/// With a single slot, Alloc and Free always use m_slots[0].
		/// </summary>
		private const int SLOT_SIZE = 1;			                 // IO 버퍼풀 크기
		
		static int m_indexAlloc;							// IO 버퍼풀 통합 인덱스
		static int m_indexFree;								// 반환된 IO 버퍼풀 통합 인덱스

		static IOSlot[] m_slots = new IOSlot[SLOT_SIZE];

        static IOBufferPool()
        {
			m_indexAlloc = 0;
			m_indexFree = -1;
			
			for(int i=0; i<SLOT_SIZE; ++i)
			{
				m_slots[i] = new IOSlot();
			}
        }
        

		internal static IOBuffer Alloc()
		{
			// alloc의 시점에서 다른 쓰레드에 의해서 m_alloc 값이 변경될 수 있음.
			// 따라서 Interlocked.Increment 를 통해 연산에 대해서 인터락을 걸어 줌.
			
			IOSlot slot = m_slots[0];
			Interlocked.Increment(ref m_indexAlloc);
		
			return slot.GetIOBuffer();
		}
		
		internal static void Free(IOBuffer buf)
		{
			if( buf == null )
			{
				return;
			}
			
			IOSlot slot = m_slots[0];
			Interlocked.Increment(ref m_indexFree);
		
			slot.GoBackIOBuffer(buf);
		}


		internal static void FreeAll()
		{
			for(int i=0; i<SLOT_SIZE; ++i)
			{
				// Only drops the buffers sitting in the stack. Buffers currently handed out are
				// unaffected.
				m_slots[i].ClearSlot();
			}
		}
	}
	
	// IO 버퍼풀을 구현하기 위한 클래스
	internal class IOSlot
	{
        private System.Collections.Generic.Stack<IOBuffer> m_stackIOBuffer = new System.Collections.Generic.Stack<IOBuffer>();
		
		// 기본 생성자
		public IOSlot()
		{
		}

		// 버퍼를 읽는다.
		internal IOBuffer GetIOBuffer()
		{
			IOBuffer buf = null;			
					
			lock ( m_stackIOBuffer )
			{
				// A pooled buffer went back at count 0, so AddRef brings it to 1 for the new
				// owner.
				if (m_stackIOBuffer.Count > 0)
				{
					buf = m_stackIOBuffer.Pop();					
					
					buf.AddRef();
				}
			}
			
			if ( buf == null )
			{
				// The pool is empty, so a new buffer is created outside the lock, already at count
				// 1.
				buf = new IOBuffer();
			}
			
			return buf;			
		}

		// 버퍼 큐에서 버퍼 정보를 해제한다.
		internal void GoBackIOBuffer(IOBuffer ioBuffer)
		{
			if( ioBuffer == null )
			{
				return;
			}
					
			lock ( m_stackIOBuffer )
			{
				// No upper limit, so the stack grows to the largest number of buffers ever
				// released while others were out.
				m_stackIOBuffer.Push( ioBuffer );
			}
		}
		
		// 슬롯을 클리어 시키기 위한 함수
		internal void ClearSlot()
		{
			lock ( m_stackIOBuffer )
			{
				m_stackIOBuffer.Clear();
			}
		}    
	}
}
