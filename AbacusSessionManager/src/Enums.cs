namespace AbacusSessionManager
{
    /// <summary>
    /// The screens of a device's login and billing flow. The pages name them differently, so every
    /// name they use is declared, and names of one screen share one value.
    /// </summary>
    public enum eAbacusScreen
    {
        NONE = 0,
        PIN = 1,
        eAbacusScreen_Home = PIN,
        USER = 2,
        cUserScreen = USER,
        PASSWORD = 3,
        Password = PASSWORD,
        USER_LIST = 4,
        PROJECT = 5,
        ProjectScreen = PROJECT,
        PHASE = 6,
        SCREEN_PHASE = PHASE,
        CUSTOM_FIELD = 7,
        CustomField = CUSTOM_FIELD,
        CustomFieldInfo = CUSTOM_FIELD,
        BILL = 8,
        Billcode = BILL,
        Billcode_Req = BILL,
        NOTE = 9,
        eScreen_Notes = NOTE,
        NotesAccessCodeEntry = NOTE,
        QUICKSELECT = 10,
        QuickSelect = QUICKSELECT,
        eAbacusScreen_EprEdit = QUICKSELECT
    }

    /// <summary>
    /// What follows a screen: nothing, the next screen (NEXT), or the end of the flow, which
    /// unlocks the device (COMPLETE).
    /// </summary>
    public enum eAbacusAction
    {
        NONE = 0,
        NEXT = 1,
        ChangeScreen = NEXT,
        ACTION_NEXT_SCREEN = NEXT,
        GoToScreen = NEXT,
        COMPLETE = 2,
        Unlock = COMPLETE,
        Cancel = COMPLETE,
        eAction_Unlock = COMPLETE,
        Idle = COMPLETE,
        ACTION_START_JOB = COMPLETE,
        eAbacusAction_Continue = COMPLETE,
        ShowResult = COMPLETE,
        eUnlockDevice = COMPLETE,
        cprompt_page = COMPLETE
    }

    /// <summary>
    /// The kind of device a web session comes from.
    /// </summary>
    public enum eDeviceManufacturer
    {
        eDefault = 0,
        Obrefen = 1,
        ObrefenDevice = Obrefen,
        obrefen = Obrefen,
        ANT = 2
    }

    /// <summary>
    /// Device functions a user can be restricted from; the values are flags of the user's
    /// deviceopcontrol.
    /// </summary>
    public enum eDeviceOperationPermissions
    {
        COPY = 1,
        Copy = COPY,
        PRINT = 2,
        Print = PRINT,
        FAX = 4,
        IFAX = 8,
        IFax = IFAX,
        SCAN = 16,
        Scan = SCAN,
        RemoteScan = 32,
        Color = 64,
        Duplex = 128
    }

    /// <summary>
    /// Print-release options a user can be restricted from; the values are flags of the user's
    /// printreleasecontrol.
    /// </summary>
    public enum ePrintReleasePermission
    {
        PrintRelease = 1,
        Delete = 2,
        CanDelete = Delete,
        PrintOptions = 4,
        ShowOptions = PrintOptions,
        CanModifyBeforePrint = PrintOptions,
        Copies = 8,
        Copy = Copies,
        PrintCopies = Copies,
        Duplex = 16,
        DuplexSimplex = 32,
        Staple = 64,
        Stapler = Staple,
        Stapling = Staple,
        Color = 128,
        ColourCopying = Color,
        ColorOutput = Color,
        MonoOutput = 256
    }

    /// <summary>
    /// The answer of a flow step: the action and, for NEXT, the screen to show.
    /// </summary>
    public class CDeviceAction
    {
        public eAbacusAction Action = eAbacusAction.NONE;
        public eAbacusScreen NextScreen = eAbacusScreen.NONE;
    }
}
