namespace TrainUSB.SCPI
{
	/**
	 * RMI用のIDを保持するクラスです。
	 */
	internal class RemoteId
	{
		/** RMI用の機能にアクセスするためのネームスペースです。 */
        public const string TrainUSB = "USB Link Training";
	}
}
