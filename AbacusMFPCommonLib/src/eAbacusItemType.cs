namespace AbacusMFPCommonLib
{
    /// <summary>
    /// The items a device can ask for: the login modes (GetUserMode) and the billing fields
    /// (GetFiled, IsFieldEnabled). The callers name the same item differently from file to file, so
    /// every name they use is declared here, and names of one meaning share one value.
    /// </summary>
    public enum eAbacusItemType
    {
        /// <summary>Login by PIN only.</summary>
        PIN = 1,
        Pin = PIN,
        e_PIN_Mode = PIN,

        /// <summary>Login by user name and password.</summary>
        USER_PWD = 2,
        UserPassWord = USER_PWD,
        Account = USER_PWD,
        LoginID = USER_PWD,

        /// <summary>Login by user name only.</summary>
        USER = 3,
        IDPin = USER,

        /// <summary>Login by picking the user from a list.</summary>
        List = 4,
        cSubUserSMSValidation = List,

        PROJECT = 5,
        Project = PROJECT,

        PHASE = 6,
        PhaseNumber = PHASE,
        ABACUS_ITEM_TYPE_PHASENUMBER = PHASE,

        BILL = 7,
        eBillCode = BILL,
        Billing = BILL,
        BILLING_CODE = BILL,

        NOTE = 8,
        Note = NOTE,
        UserNotes = NOTE,
        eType_Menu_Title_5_Textfield = NOTE,

        CustomField = 9,
        CustomFieldInfo = CustomField,

        QuickSelect = 10,

        /// <summary>The device lets the user go on to the billing screens after login.</summary>
        BillToCost = 11,
        eAbacusItemType_Continue = BillToCost,
        cSubUserBillatTheDesk_Enabled = BillToCost
    }
}
