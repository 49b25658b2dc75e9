using System;

namespace Start
{
    static class Program
    {
        /// <summary>
        /// Hands over to the Framework's start-up: settings, selector, remote server.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Framework.Conts.Run();
        }
    }
}
