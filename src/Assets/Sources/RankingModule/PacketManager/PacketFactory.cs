// packet 팩토리 클래스
namespace BrateBex.Foundation.Network
{
	using System;
	using System.Reflection;
	using System.Collections.Specialized;

	/// PacketFactory는 싱글톤패턴을 따른다.
	/// 패킷이 추가될 때마다 생성자에 추가해 주어야 하는 부분을 개선하기 위해서
	/// 리플렉션 API를 이용해 IPacketFactory 인터페이스를 구현하고 있는
	/// 어셈블리의 클래스들을 조사하여 리스트를 작성하여 둔다.
	/// 어셈블리를 조사하기 위해서는 대상 어셈블리의 이름을 알고 있어야
	/// 하므로 클래스가 선언된 명칭 공간을 지정하여야 한다.

	// packet 팩토리 클래스
	internal class PacketFactory
	{
	    // 객체의 고유 식별자
		static volatile PacketFactory m_instance;
		// 패킷정보담는 리스트
		ListDictionary m_smartPackets;
		// 인스턴스를 생성한 어셈블리
		Assembly m_asm;

		PacketFactory()
		{
			m_smartPackets = new ListDictionary ();		
			Initialize();					
		}
		
		private static object m_syncRoot = new Object();
		public static PacketFactory Instance
		{			
		    // 동기화의 오버헤드를 방지하고자 이중 락을 사용함.            
			get
			{
				// Double-checked locking. m_instance is volatile so the outer check never sees a
				// half-built factory.
				if(m_instance == null)
		        {
				    lock(m_syncRoot)
					{
						if(m_instance == null)
						{
						    m_instance = new PacketFactory();
						}
					}
				}
				return m_instance;
			}
		}

		// 초기화
		private void Initialize() 
		{	
			// Called from the constructor, so this resolves to this class's own assembly. Only
			// packet types declared there are registered.
			Assembly asm = Assembly.GetCallingAssembly();
			Type[] tps = asm.GetTypes();
			foreach(Type tp in tps)
			{
				if( tp.IsClass && !tp.IsAbstract )
				{
					// Interfaces are matched by simple name, case-sensitively.
					Type factory = tp.GetInterface("IFactoryPacket"
														, false);
					
					if( factory != null )
					{
						object obj = asm.CreateInstance(tp.FullName, 
														true, 
														BindingFlags.CreateInstance,
														null, 
														null, 
														null, 
														null);
										
						if( obj != null )
						{
							IFactoryPacket factory_obj = (IFactoryPacket)obj;
							// Each candidate is constructed once only to read its key. For
							// SmartPacket types the key is the code set in their constructor.
							object key = factory_obj.GetFactoryKey();
							
							obj = null;
							
							Type smart = tp.GetInterface("ISmartPacket"
															, false);

							if( smart != null )
							{
								// ListDictionary.Add throws ArgumentException on a duplicate key,
								// so two packets sharing a code make construction fail.
								m_smartPackets.Add(key, tp);
							}
						}
					}
				}
			}

			m_asm = asm;
		}

		public ISmartPacket CreateSmartPacket(uint code)
		{			
			// The key is a boxed uint, matching the boxed m_code stored above. An unknown code
			// returns null rather than throwing.
			Type tp = (Type)m_smartPackets[code];

			if( tp != null )
			{
				object obj = m_asm.CreateInstance(tp.FullName, 
												true, 
												BindingFlags.CreateInstance,
												null, 
												null, 
												null, 
												null);

				if( obj == null )
				{
					throw new NullReferenceException(
						"Null product instance.  Unable to create necessary SmartPacket class." );
				}

				return (ISmartPacket)obj;
			}
			
			return null;
		}
	}
} // end of namespace
