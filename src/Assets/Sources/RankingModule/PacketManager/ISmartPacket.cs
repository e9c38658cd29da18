/*
 * Declares two packet interfaces: one whose implementers return a key object for a factory, and
 * one with no members.
 */
namespace BrateBex.Foundation.Network
{
	interface IFactoryPacket
	{
		// abstract function
		object GetFactoryKey();
	}

	interface ISmartPacket
	{
	}
}
