/*
 * 取引データ新規登録 (skeleton: its issue finishes it).
 */
namespace DentoriKun
{
    public class AddNewTradingData : SubPanel
    {
        public bool SetData(object args)
        {
            return false;
        }
    }
}
