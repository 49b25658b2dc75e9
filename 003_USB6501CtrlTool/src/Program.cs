/*
 * Command-line tool that drives a USB6501 board through the USB6501Ctrl wrapper. With no arguments
 * it prints usage and stops; otherwise it constructs the controller and checks that the device is
 * present before acting. One switch runs a single action and leaves the board in that state. A
 * switch plus a time in seconds initializes, runs the action, sleeps, then initializes again. A
 * non-OK result from the action prints "error.".
 */
using System;
using Framework.USB6501Ctrl;

namespace USB6501CtrlTool
{
    class Program
    {
        static void Main(string[] args)
        {
            string usage = "Controls USB6501.\r\n\r\nUSB6501Ctrl [-i] [-r time] [-o time] [-t time]\r\n\r\n -i Perform initialization to the initial state.\r\n -r Execute PowerReset for the time specified by time[s].\r\n    If time is omitted, it will remain in the PowerReset state. \r\n -o Execute PowerCycle for the time specified by time[s]. \r\n    If time is omitted, it will remain in the PowerCycle state. \r\n -t Execute CompTrigger for the time specified by time[s].\r\n    If time is omitted, it will remain in the CompTrigger state. \r\n";

            // Starts as OK so that paths that never call ResetCBB, PowerOFFCBB or SendTrigger (-i,
            // -h, parameter errors) print nothing extra at the end.
            USB6501Ctrl.RET ret = USB6501Ctrl.RET.OK;

            if (args.Length == 0)
            {
                Console.Write(usage);
                return;
            }

            // USB6501基板オブジェクト取得
            USB6501Ctrl ctrl;
            // Any exception from construction is reported as a missing driver, and the program
            // exits before the device check.
            try {
                ctrl = new USB6501Ctrl();
            } catch {
                Console.Write("Driver is not installed.");
                return;
            }
            if (USB6501Ctrl.IsUSB6501() == false)
            {
                Console.Write("USB6501 does not exist.");
                return;
            }

            if (args.Length == 1)
            {
                // With one argument there is no InitializeUSB6501 call after the action, so the
                // board stays in the state it sets; the -i case does not assign ret.
                switch (args[0])
                {
                    case "-i":
                        ctrl.InitializeUSB6501();
                        break;
                    case "-r":
                        ret = ctrl.ResetCBB();
                        break;
                    case "-o":
                        ret = ctrl.PowerOFFCBB();
                        break;
                    case "-t":
                        ret = ctrl.SendTrigger();
                        break;
                    case "-h":
                        Console.Write(usage);
                        break;
                    default:
                        Console.Write("Parameter error.");
                        break;
                }
            }
            else if (args.Length == 2)
            {
                double timeMs_dbl;
                int timeMs;
                try
                {
                    // The time is in seconds, fractions allowed, parsed with the current culture's
                    // number format; "-h abc" fails here before the switch is reached.
                    timeMs_dbl = double.Parse(args[1]);
                }
                catch (System.FormatException)
                {
                    Console.Write("Parameter error.");
                    return;
                }
                // Seconds become milliseconds, truncated toward zero: 1.5 gives 1500, 0.0004 gives
                // 0.
                timeMs = (int)(timeMs_dbl * 1000);

                switch (args[0])
                {
                    // Initializing before and after brackets the action, so "-r 2" holds the reset
                    // state for 2000 ms and then returns the board to its initial state.
                    case "-r":
                        ctrl.InitializeUSB6501();
                        ret = ctrl.ResetCBB();
                        System.Threading.Thread.Sleep(timeMs);
                        ctrl.InitializeUSB6501();
                        break;
                    case "-o":
                        ctrl.InitializeUSB6501();
                        ret = ctrl.PowerOFFCBB();
                        System.Threading.Thread.Sleep(timeMs);
                        ctrl.InitializeUSB6501();
                        break;
                    case "-t":
                        ctrl.InitializeUSB6501();
                        ret = ctrl.SendTrigger();
                        System.Threading.Thread.Sleep(timeMs);
                        ctrl.InitializeUSB6501();
                        break;
                    case "-h":
                        Console.Write(usage);
                        break;
                    default:
                        Console.Write("Parameter error.");
                        break;
                }
            }
            else
            {
                // Three or more arguments are rejected without calling any board action.
                Console.Write("not allowed.\n");
            }

            // Only the action's return value is checked; results of InitializeUSB6501 are not
            // captured.
            if (ret != USB6501Ctrl.RET.OK)
            {
                Console.Write("error.");
            }
        }
    }
}
