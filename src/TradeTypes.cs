/*
 * The trade types a trade can have; the trade management panel (TransactionManage) lists them
 * in its search, as the edit form does.
 */
namespace DentoriKun
{
    class TradeTypes
    {
        public static readonly string[] TradeType = new string[] { "売上", "仕入・購入" };
    }
}
