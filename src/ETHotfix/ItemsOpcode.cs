/*
 * Holds ushort message opcodes for store, exchange, bag and item-use actor messages, numbered
 * consecutively from 21001.
 */
namespace ETHotfix
{
	public static  class ItemsOpcode
	{
		public const ushort Actor_StoreInfo_Req = 21001;

		public const ushort Actor_StoreInfo_Back = 21002;
		
		public const ushort Actor_ExchangeInfo = 21003;

		public const ushort Actor_ExchangeItem = 21004;

		public const ushort Actor_BagInfo = 21005;

		public const ushort Actor_UseItem = 21006;
	}
}
