// Stand-in for the panel-screen description types of the DRADEVIO OpenAPI SDK's panel library (a
// device SDK that can't be had here): the controls an application asks the MFP panel to show. Only
// the members the callers set; the device stand-in keeps them with the registered application.
namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls
{
    using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;

    public enum ButtonSize { Normal, Small, Large, FullSize, SmallSize }

    /// <summary>A button on a panel screen.</summary>
    public class Button
    {
        public string ID = string.Empty;
        public string Name;
        public bool Enable = true;
    }

    /// <summary>The button that opens a selection list.</summary>
    public class ListButton : Button
    {
        public string Text;

        public ListButton(string id, string text)
        {
            ID = id;
            Text = text;
        }
    }

    /// <summary>What every input control on a panel screen has.</summary>
    public abstract class InputControl
    {
        public string ID;
        public string Name;
        public string Text;
        public EditType EditType;
        public int IconNo;
        public MeaningType MeaningType;
        public UsageType UsageType;

        protected InputControl(string id, string name, string text)
        {
            ID = id;
            Name = name;
            Text = text;
        }
    }
}

namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input
{
    using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;

    // The input enums stand here: callers name them through this namespace alone (an alias of it).
    // Id/ID and Display/Show are the setup and pull callers' spellings of one value.
    // UserName/Username are the spellings of one value too.
    public enum EditType { Editable, ReadOnly, Numeric, Standard, SingleSelect, EditWithMemory, Such }

    public enum MeaningType { Id, Password, CardAuthentication, ID = Id, UserName, Username = UserName, PrintAllJob, Neutral, Unnecessary }

    public enum UsageType { Optional, InputRequired, NickName, OptionControl, Enabled, AcceptAndCustom, JobTicket }

    public enum KeyBoardType { QWERTY, HalfSizeAlphabetOrNumeric, NotOrder, Any, Ascii, Full }

    public enum AsteriskDisplayType { NonDisplay, Display, Show = Display, Normal, LastTime, ClearText, Asterisk }

    /// <summary>The kinds of input control an authentication screen's texts are given for.</summary>
    public enum InputControlType { String, Toggle }

    /// <summary>A text line, here the card-swipe prompt.</summary>
    public class TextControl : InputControl
    {
        public TextControl(string id, string name, string text) : base(id, name, text) { }
    }

    /// <summary>A string entry field.</summary>
    public class StringControl : InputControl
    {
        public int MinLength;
        public int MaxLength;
        public AsteriskDisplayType AsteriskDisplayType;
        public KeyBoardType KeyBoardType;

        public StringControl(string id, string name, string text) : base(id, name, text) { }
    }

    /// <summary>A string entry field with a search button.</summary>
    public class SearchStringControl : StringControl
    {
        public ButtonSize ButtonSize;
        public ListButton ListButton = new ListButton(string.Empty, string.Empty);

        public SearchStringControl(string id, string name, string text) : base(id, name, text) { }
    }

    /// <summary>A field whose value is picked from a list.</summary>
    public class StringSelectionControl : InputControl
    {
        public ButtonSize ButtonSize;
        public ListButton ListButton;

        public StringSelectionControl(string id, string name, string text) : base(id, name, text) { }
    }
}

namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens
{
    using System.Collections.Generic;
    using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;

    /// <summary>The screen that asks for the user's credentials.</summary>
    public class AuthenticationScreen
    {
        public string ID;
        public string Message;
        public string Title;
        public List<InputControl> InputControls = new List<InputControl>();
        public List<AnyParameterInputScreen> AnyParameterInputScreens = new List<AnyParameterInputScreen>();
        public PanelLanguage Language;
        public Button LinkButton = new Button();
        public List<AuthenticationDeviceSetting> AuthenticationDevices = new List<AuthenticationDeviceSetting>();

        public AuthenticationScreen(string id, string message, string title)
        {
            ID = id;
            Message = message;
            Title = title;
        }
    }

    /// <summary>A further screen shown after authentication, asking for more values.</summary>
    public class AnyParameterInputScreen
    {
        public string ID;
        public string Message;
        public Button CancelButton = new Button();
        public List<InputControl> InputControls = new List<InputControl>();

        public AnyParameterInputScreen(string id, string message)
        {
            ID = id;
            Message = message;
        }
    }
}
