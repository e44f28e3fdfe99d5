/*
 * Declares the menu-selection callback type, the menu choices a user can pick, and the custom
 * message box's button sets.
 */
namespace DentoriKun
{
  public delegate void MenuEventHandler(object sender, MenuSelectionArgs e);

  public enum SelectedMenuItem
  {
    TRADESELECT, SEARCH, IMPORT, PASSWORD, LOGOUT, TRADEMANAGE, ADDTRADE, EDITTRADE, NEWDATA, TRADESAVED
  };

  public enum CustomMBButtons : int
  {
    /// <summary>
    /// No values are assigned, so these count up from zero in listed order.
    /// </summary>
    OK, OKCancel, AbortRetryIgnore, YesNoCancel, YesNo, RetryCancel, CancelTryContinue, ExecuteCancel 
  }
}
