/*
 * Start and Stop plus three parameterless timer methods every implementer must provide.
 */
namespace Framework
{
	public interface StateInterface
	{
		void Start();
		void Stop();
		void WaitingTimer();
		void SettlingTimer();
		void GaitingTimer();
	}
}
