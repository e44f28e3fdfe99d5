/*
 * 検索・閲覧 (skeleton: its issue finishes it).
 */
namespace DentoriKun
{
    public class SearchTransactions : SubPanel
    {
    }
}
