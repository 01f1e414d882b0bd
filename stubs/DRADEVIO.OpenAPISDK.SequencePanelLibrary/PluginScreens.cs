using System.Collections.Generic;

// Stand-in for more of the DRADEVIO OpenAPI SDK's panel library (a device SDK that can't be had here):
// the screens and controls of authentication, scan and pull-print applications beyond the pull-print
// list, the authentication devices of an authentication screen and a scan job ticket's settings. Only
// the members the callers use; the MFP stand-in's panels (stubs/DradevioMfp) read them.
namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens
{
    using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;

    /// <summary>The languages of the panel.</summary>
    public enum PanelLanguage { English, Japanese, ChineseSimplified }

    /// <summary>An authentication device (card reader) of the MFP, and the input controls its users need not fill in.</summary>
    public class AuthenticationDeviceSetting
    {
        public string Product;
        public string Manufacturer;
        public string SerialNumber;
        public string FirmwareVersion;
        public List<InputControl> DisusedInputControls = new List<InputControl>();
    }

    /// <summary>A screen of the application's input controls, with a link button.</summary>
    public class CustomSettingScreen : PanelScreen
    {
        public bool Validate;
        public Button LinkButton = new Button();

        public CustomSettingScreen(string id, string title) : base(id, title) { }
        public CustomSettingScreen(string id, string title, bool validate) : base(id, title) { Validate = validate; }
    }

    /// <summary>A folder screen; its folders come with the directory items request.</summary>
    public class DirectoryScreen : PanelScreen
    {
        public ButtonSize ButtonSize;

        public DirectoryScreen(string id, string title) : base(id, title) { }
    }

    /// <summary>A text the panel asks for again every PollingInterval seconds until the application ends it.</summary>
    public class ServerStatusScreen : PanelScreen
    {
        public int PollingInterval;

        public ServerStatusScreen(string id, string title) : base(id, title) { }
    }

    /// <summary>The job tickets (scan settings) to pick from; they come with the job-ticket items request.</summary>
    public class JobTicketScreen : PanelScreen
    {
        public bool Validate;
        public ButtonSize ButtonSize;

        public JobTicketScreen(string id, string title, bool validate) : base(id, title) { Validate = validate; }
    }

    /// <summary>Categories to pick from; they come with the category items request.</summary>
    public class CategoryScreen : PanelScreen
    {
        public bool Validate;
        public ButtonSize ButtonSize;

        public CategoryScreen(string id, string title, bool validate) : base(id, title) { Validate = validate; }
    }

    /// <summary>The screen a user registers an unknown card on; its controls come with the registration items request.</summary>
    public class UserRegistrationScreen : PanelScreen
    {
        public string Label;

        public UserRegistrationScreen(string id, string title, string label) : base(id, title) { Label = label; }
    }
}

namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls
{
    using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.ScanSettings;

    /// <summary>An item of a selection list.</summary>
    public class Selection
    {
        public string ID;
        public string Name;

        public Selection(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    /// <summary>A category button of a category screen.</summary>
    public class CategoryControl
    {
        public string ID;
        public string Name;

        public CategoryControl(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    /// <summary>A scan job ticket: the button the user presses and the scan settings it starts the scan with.</summary>
    public class JobTicket
    {
        public string ID;
        public string Name;
        public ScanSetting ScanSetting = new ScanSetting();
        public CustomSettingLink CustomSetting = new CustomSettingLink();

        public JobTicket(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    public class CustomSettingLink
    {
        public bool Enabled;
        public bool LinkCustomSettingScreen;
    }
}

namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input
{
    /// <summary>A yes/no switch.</summary>
    public class ToggleControl : InputControl
    {
        public bool CausesValidation;
        public string TrueButtonName;
        public string FalseButtonName;
        public bool State;

        public ToggleControl(string id, string name, string text) : base(id, name, text) { }
    }
}

namespace DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.ScanSettings
{
    public enum ScanFileType { Tiff, Pdf }
    public enum ScanColorType { AutoColor, FullColor, GrayScale, Black }
    public enum ScanResolutionType { Dpi200x200, Dpi300x300, Dpi400x400, Dpi600x600 }
    public enum ScanStandardSizeType { Auto }
    public enum ScanSizeType { A3, A4, A5 }

    /// <summary>A setting of the scan: may the user change it, is it shown, is it greyed out.</summary>
    public class ScanSettingItem<TValue, TSelectable> where TSelectable : new()
    {
        public bool AllowEdit;
        public bool Visible;
        public bool GrayOut;
        public TValue Default;
        public TSelectable Selectable = new TSelectable();
    }

    public class FileTypeSelectable { public bool Tiff, Pdf; }
    public class ColorSelectable { public bool AutoColor, FullColor, GrayScale, Black; }
    public class ResolutionSelectable { public bool Dpi200x200, Dpi300x300, Dpi400x400, Dpi600x600; }

    public class ScanSizeSetting
    {
        public ScanStandardSizeType StandardSize;
        public ScanSizeType Default;
        public bool AllowEdit;
        public bool Visible;
        public bool GrayOut;
    }

    /// <summary>The settings a job ticket scans with; Enabled false leaves the device's own.</summary>
    public class ScanSetting
    {
        public bool Enabled;
        public ScanSettingItem<ScanFileType, FileTypeSelectable> FileType = new ScanSettingItem<ScanFileType, FileTypeSelectable>();
        public ScanSettingItem<ScanColorType, ColorSelectable> Color = new ScanSettingItem<ScanColorType, ColorSelectable>();
        public ScanSettingItem<ScanResolutionType, ResolutionSelectable> Resolution = new ScanSettingItem<ScanResolutionType, ResolutionSelectable>();
        public ScanSizeSetting ScanSize = new ScanSizeSetting();
    }
}
