/*
 * Declares running and clearing a search, plus loading and saving search settings.
 */
namespace ElleVan.Model.Transaction
{
	public interface SearchTransactionInterface
	{
		void SearchExecute();
		void ClearSearchExecute();
		void LoadSearchSetting();
		void SaveSearchSetting();
	}
}
