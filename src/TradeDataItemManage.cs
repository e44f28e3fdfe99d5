/*
 * 取引データ管理 (skeleton: its issue finishes it).
 */
using DentoriKun.Data;

namespace DentoriKun
{
    public class TradeDataItemManage : SubPanel
    {
        public void SetID(TradesDataSet.TradeRow trade)
        {
        }
    }
}
