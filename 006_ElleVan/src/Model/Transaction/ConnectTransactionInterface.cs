/*
 * Declares connect and disconnect actions, plus loading and saving the connect key setting.
 */
namespace ElleVan.Model.Transaction
{
	public interface ConnectTransactionInterface
	{
		void ConnectExecute();
		void DisconnectExecute();
		void LoadConnectKeySetting();
		void SaveConnectKeySetting();
	}
}
