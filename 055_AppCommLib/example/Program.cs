/*
 * Wires two handlers that build their answers from the event arguments, then sends each server one
 * JSON request through a single client object and prints each reply. The servers are stopped only
 * after both replies have come back.
 */
using System;
using AppCommLib;

namespace AppCommLibExample
{
    // AppCommLib's host in short: it starts the browser server and the card-authentication server on
    // 127.0.0.1, then plays the MFP with the client, sending one message to each and printing the replies.
    // Usage: AppCommLibExample.exe [browserPort] [extAuthPort]   (defaults 9055 and 9056)
    class Program
    {
        static void Main(string[] args)
        {
            // A non-numeric argument makes int.Parse throw before any server starts.
            int browserPort = args.Length > 0 ? int.Parse(args[0]) : 9055;
            int extAuthPort = args.Length > 1 ? int.Parse(args[1]) : 9056;

            var browser = new BrowserCommunication();
            browser.BrowserEvent += (sender, e) =>
            {
                Console.WriteLine("browser request: id={0} app={1} session={2} dirId={3}", e.FunctionID, e.ApplicationType, e.SessionID, e.DirId);
                // For dirId "7" this returns DirIds "71,72", paired with the two names.
                return new BrowserResponce { Status = "ok", FileType = "", DirIds = e.DirId + "1," + e.DirId + "2", DirNames = "Inbox,Archive" };
            };
            browser.ServerStart(browserPort);

            var extAuth = new ExtAuthCommunication();
            extAuth.ExtAuthEvent += (sender, e) =>
            {
                Console.WriteLine("card event: in={0} user={1} mfp={2}", e.IsCardIn, e.UserName, e.MfpIPAddress);
                // A card-in event answers {"result":"login"}, and a card-out event answers
                // {"result":"logout"}.
                return "{\"result\":\"" + (e.IsCardIn ? "login" : "logout") + "\"}";
            };
            extAuth.ServerStart(extAuthPort);

            // The same client object talks to both servers; only the port changes.
            var client = new ExtAuthCommunication();
            // Trailing NUL characters are trimmed from the reply before printing.
            Console.WriteLine("browser reply: " + client.ServerSend("127.0.0.1", browserPort,
                "{\"id\":\"tree\",\"ip\":\"127.0.0.1\",\"sessionID\":\"s1\",\"app\":\"pull\",\"dirId\":\"7\"}").TrimEnd('\0'));
            Console.WriteLine("card reply: " + client.ServerSend("127.0.0.1", extAuthPort,
                "{\"card\":\"in\",\"username\":\"alice\",\"password\":\"secret\",\"MfpIPAddress\":\"127.0.0.1\"}").TrimEnd('\0'));

            browser.ServerStop();
            extAuth.ServerStop();
        }
    }
}
