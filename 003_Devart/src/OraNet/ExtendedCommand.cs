/*
 * An AttributeValue subtype adding no members; it only forwards its parent packet.
 */
using OraNet.Units;

namespace OraNet
{
	internal class ExtendedCommand : AttributeValue
	{
		public ExtendedCommand(NetPacketBase Parent)
			: base(Parent)
		{
		}
	}
}
