using System.Collections.Generic;

// Stand-in for the pull-print screens and controls of the DRADEVIO OpenAPI SDK's panel library (a
// device SDK that can't be had here): the screens a pull-print application asks the MFP panel to show,
// the documents in its list, and the values the user typed. Only the members the callers use; the
// MFP stand-in's panel (stubs/DradevioMfp/PullPanel.cs) reads them.
namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls
{
    public enum ColorType { Black, Blue }

    /// <summary>One document in a print-object list, with its information button.</summary>
    public class PrintObject
    {
        public string ID;
        public string Name;
        public string Description;
        public ColorType ColorType;
        public Button InfoButton = new Button();
        /// <summary>What the application keeps of the document (a path or its own key); not shown.</summary>
        public string FilePath;

        public PrintObject()
        {
        }

        public PrintObject(string id, string name, string description)
        {
            ID = id;
            Name = name;
            Description = description;
        }
    }

    /// <summary>A document the user picked in the list.</summary>
    public class SelectedPrintObject
    {
        public string ID;

        public SelectedPrintObject(string id)
        {
            ID = id;
        }
    }

    /// <summary>What the user entered in one input control.</summary>
    public class InputControlValue
    {
        public string ID;
        public string Value;

        public InputControlValue(string id, string value)
        {
            ID = id;
            Value = value;
        }
    }

    /// <summary>The entered values by control ID; null for a control the screen did not have.</summary>
    public class InputControlValueCollection : IEnumerable<InputControlValue>
    {
        private readonly Dictionary<string, InputControlValue> m_Values = new Dictionary<string, InputControlValue>();

        public InputControlValue this[string id]
        {
            get
            {
                InputControlValue value;
                m_Values.TryGetValue(id, out value);
                return value;
            }
        }

        public int Count { get { return m_Values.Count; } }

        public void Add(InputControlValue value)
        {
            m_Values[value.ID] = value;
        }

        public IEnumerator<InputControlValue> GetEnumerator()
        {
            return m_Values.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens
{
    using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;

    /// <summary>A screen the application shows on the panel, known by its ID.</summary>
    public abstract class PanelScreen
    {
        public string ID;
        public string Title;

        protected PanelScreen(string id, string title)
        {
            ID = id;
            Title = title;
        }
    }

    /// <summary>The application's own login screen; its controls come with the next items request.</summary>
    public class ApplicationAuthenticationScreen : PanelScreen
    {
        public ApplicationAuthenticationScreen(string id, string title) : base(id, title) { }
    }

    /// <summary>The document list; its documents come with print-object items requests.</summary>
    public class PrintObjectScreen : PanelScreen
    {
        public bool EnableDeleteButton;
        public bool EnablePrintObjectInfoButton;
        public bool EnableSelectAllButton;
        public Button CustomButton = new Button();
        public PanelLanguage Language;

        public PrintObjectScreen(string id, string title) : base(id, title) { }
    }

    /// <summary>A text screen; its text comes with the message items request.</summary>
    public class MessageScreen : PanelScreen
    {
        public MessageScreen(string id, string title) : base(id, title) { }
    }

    /// <summary>The values entered on the application's login screen.</summary>
    public class AuthenticationScreenValues
    {
        public string ID;
        public InputControlValueCollection InputControlValues = new InputControlValueCollection();
    }
}
