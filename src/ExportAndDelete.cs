/*
 * Exports the data up to a date and removes it from the store (skeleton: its issue finishes it).
 */
namespace DentoriKun
{
    class ExportAndDelete
    {
        public static string PartialFileIdentifier = "partial.txt";
    }
}
