using System;
using System.Collections.Generic;
using System.Text;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings;

// Stand-in for a user at the pull-print panel of a DRADEVIO (Konica) MFP (a device that can't be had here):
// runs the steps of one session on a PullPanel and writes what the panel shows after each. The steps:
//   open                         open the session and show the application's first screen
//   login <control>=<value>...   fill in and submit the application's login screen
//   device-login <user> [<id>]   the user the MFP itself logged in, handed to the application
//   list [page=<n>]              the documents of the list screen, fetched <n> at a time
//   show <document>              the information of a listed document
//   release <document>... [copies=<n>] [duplex=<value>] [color=<value>] [staple=<value>]
//   print <document>...          start printing the documents without the print-setting screen
//   delete <document>...
//   close                        end the session (log out)
//   pause <file>                 make the file and wait until it is gone (another panel's steps come between)
// A step that finds no answer from the application stops the run.
namespace DradevioMfp
{
    public class PanelSteps
    {
        private readonly PullPanel m_Panel;
        private readonly StringBuilder m_Shown = new StringBuilder();
        private List<PrintObject> m_Documents;

        public PanelSteps(PullPanel panel)
        {
            m_Panel = panel;
        }

        /// <summary>Runs the steps and returns what the panel showed, a line or more a step.</summary>
        public string Run(IEnumerable<string> steps)
        {
            foreach (string step in steps)
            {
                try
                {
                    Run(step.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
                catch (Exception ex)
                {
                    Show("{0}: error: {1}", step, ex.Message);
                    break;
                }
            }
            return m_Shown.ToString();
        }

        private void Show(string format, params object[] values)
        {
            m_Shown.AppendFormat(format, values).Append('\n');
        }

        private static string Describe(PanelScreen screen)
        {
            return screen == null ? "no screen" : "screen " + screen.GetType().Name + " " + screen.ID + " \"" + screen.Title + "\"";
        }

        private void Run(string[] words)
        {
            List<string> names = new List<string>();
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int i = 1; i < words.Length; i++)
            {
                int equals = words[i].IndexOf('=');
                if (equals > 0)
                    values[words[i].Substring(0, equals)] = words[i].Substring(equals + 1);
                else
                    names.Add(words[i]);
            }
            switch (words.Length == 0 ? string.Empty : words[0])
            {
                case "open":
                    PanelScreenResponse opened = m_Panel.Begin();
                    Show("open: " + (opened.Result ? Describe(m_Panel.Screen) : "refused: " + opened.ErrorMessage));
                    break;
                case "login":
                    if (m_Panel.Screen == null)
                        m_Panel.Begin();
                    List<InputControl> controls = m_Panel.AuthenticationItems();
                    Show("login: controls {0}", controls == null ? "none" : string.Join(", ", controls.ConvertAll(control => control.ID)));
                    ApplicationAuthenticateResponse login = m_Panel.Login(values);
                    Show("login: " + (login.Result ? "logged in as " + m_Panel.UserName + ", " + Describe(m_Panel.Screen) : "refused: " + login.ErrorMessage));
                    break;
                case "device-login":
                    ApplicationAuthenticateResponse accepted = m_Panel.LoginExternal(names.Count > 1 ? names[1] : "1", names[0]);
                    Show("device-login: " + (accepted.Result ? "accepted " + accepted.UserName : "refused: " + accepted.ErrorMessage));
                    break;
                case "list":
                    m_Documents = m_Panel.Documents(values.ContainsKey("page") ? int.Parse(values["page"]) : 10);
                    Show("list: {0} documents", m_Documents == null ? "no" : m_Documents.Count.ToString());
                    foreach (PrintObject document in m_Documents ?? new List<PrintObject>())
                        Show("  {0}: {1}", document.Name, document.Description);
                    break;
                case "show":
                    Show("show {0}:\n  {1}", names[0], (m_Panel.Information(Document(names[0])) ?? "refused").TrimEnd('\n').Replace("\n", "\n  "));
                    break;
                case "release":
                    PrintSettingResponse offered = m_Panel.PrintSettings();
                    SelectedPrintSetting chosen = new SelectedPrintSetting();
                    if (values.ContainsKey("copies")) chosen.Copies = int.Parse(values["copies"]);
                    if (values.ContainsKey("duplex")) chosen.Duplex.Value = (PrintDuplexType)Enum.Parse(typeof(PrintDuplexType), values["duplex"]);
                    if (values.ContainsKey("color")) chosen.Color.Value = (PrintColorType)Enum.Parse(typeof(PrintColorType), values["color"]);
                    if (values.ContainsKey("staple")) chosen.Staple.Value = (PrintStapleType)Enum.Parse(typeof(PrintStapleType), values["staple"]);
                    Show("release: print settings {0}", offered.Result && offered.PrintSetting.Enabled ? "offered" : "not offered");
                    JobStartResponse started = m_Panel.Start(names.ConvertAll(Document), chosen);
                    Show("release {0}: {1}", string.Join(" ", names), started.Result ? started.JobStartMessage : "refused: " + started.ErrorMessage);
                    break;
                case "print":
                    JobStartEventArgs print = new JobStartEventArgs();
                    foreach (PrintObject document in names.ConvertAll(Document))
                        print.Request.SelectedPrintObjects.Add(new SelectedPrintObject(document.ID));
                    JobStartResponse printed = m_Panel.Send(print).Response;
                    Show("print {0}: {1}", string.Join(" ", names), printed.Result ? printed.JobStartMessage : "refused: " + printed.ErrorMessage);
                    break;
                case "delete":
                    PullDevResponse deleted = m_Panel.Delete(names.ConvertAll(Document));
                    Show("delete {0}: {1}", string.Join(" ", names), deleted.Result ? "deleted" : "refused: " + deleted.ErrorMessage);
                    break;
                case "close":
                    m_Panel.End();
                    Show("close: session ended");
                    break;
                case "pause":
                    Pause(names[0]);
                    break;
                default:
                    Show("{0}: unknown step", string.Join(" ", words));
                    break;
            }
        }

        public static void Pause(string file)
        {
            System.IO.File.WriteAllText(file, string.Empty);
            while (System.IO.File.Exists(file))
                System.Threading.Thread.Sleep(100);
        }

        /// <summary>A document of the last list by name or ID; the list is fetched when there is none.</summary>
        private PrintObject Document(string name)
        {
            if (m_Documents == null)
                m_Documents = m_Panel.Documents(10) ?? new List<PrintObject>();
            PrintObject document = m_Documents.Find(d => d.Name == name || d.ID == name);
            if (document == null)
                throw new ArgumentException("No document " + name + " in the list.");
            return document;
        }
    }
}
