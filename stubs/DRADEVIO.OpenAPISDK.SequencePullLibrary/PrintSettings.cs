// Stand-in for the print settings of the DRADEVIO OpenAPI SDK's pull-print library (a device SDK that
// can't be had here): what a pull-print application offers on the MFP's print-setting screen (each
// item: shown or not, editable or not, its default and its selectable values) and what the user chose
// there. Only the members the callers use; the MFP stand-in's panel (stubs/DradevioMfp/PullPanel.cs) holds a choice to them.
namespace DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings
{
    public enum PrintDuplexType { Simplex, DuplexLeftBinding }
    public enum PrintColorType { Color, Monochrome }
    public enum PrintStapleType { Off, Right, Side }
    public enum PrintOnOffType { On, Off }
    public enum PrintStampColorType { Black, Blue }
    public enum PrintDateFormatType { dMMMyyyy, MMMdyyyy }
    public enum PrintTimeFormatType { PrintTimeFormatTypeNo3 }
    public enum PrintStampPositionType { SheetCenter, SheetLeft, SheetRight }
    public enum PrintDateStampPagesType { AllPages, FirstPageOnly }
    public enum PrintOutputTrayType { Auto, Tray1, Tray2, Tray3 }
    public enum PrintPageStampCoverSheetType { InsertionNotExistCoverSheet, FrontAndBack, BackOnly }
    public enum PrintPageStampNumberType { Type1, Type2 }
    public enum PrintMediaSourceType { Auto }
    public enum PrintAssortmentType { Off, OneSort, TwoSort }

    /// <summary>One item of the print-setting screen.</summary>
    public class PrintSettingItem
    {
        public bool Visible = true;
        public bool AllowEdit = true;
    }

    /// <summary>An item with a default value and the values the user may pick.</summary>
    public class PrintSettingItem<TValue, TSelectable> : PrintSettingItem where TSelectable : new()
    {
        public TValue Default;
        public TSelectable Selectable = new TSelectable();
    }

    public class CopiesSetting : PrintSettingItem { public int Count = 1; }
    public class DuplexSelectable { public bool Simplex = true, Duplex = true; }
    public class ColorSelectable { public bool Color = true, Monochrome = true; }
    public class OnOffSelectable { public bool On = true, Off = true; }
    public class StampColorSelectable { public bool Black = true, Blue; }
    public class DateFormatSelectable { public bool dMMMyyyy = true, MMMdyyyy; }
    public class TimeFormatSelectable { public bool Hm = true; }
    public class StampPositionSelectable { public bool Center, Left, Right = true; }
    public class DateStampPagesSelectable { public bool AllPages = true, FistPageOnly; }
    public class OutputTraySelectable { public bool Tray1, Tray2, Tray3; }
    public class CoverSheetSelectable { public bool FrontAndBack, BackOnly; }
    public class NumberTypeSelectable { public bool Type1 = true, Type2; }
    public class MediaSourceSelectable { public bool AutoSelect = true, ManualFeedTray, Tray1, Tray2, Tray3, Tray4, Tray5, Tray6; }
    public class AssortmentSelectable { public bool OneSort, TwoSort; }
    public class StapleSelectable { public bool Right, Side; }

    public class DateStampSetting : PrintSettingItem<PrintOnOffType, OnOffSelectable>
    {
        public PrintSettingItem<PrintStampColorType, StampColorSelectable> Color = new PrintSettingItem<PrintStampColorType, StampColorSelectable>();
        public PrintSettingItem<PrintDateFormatType, DateFormatSelectable> DateFormat = new PrintSettingItem<PrintDateFormatType, DateFormatSelectable>();
        public PrintSettingItem<PrintTimeFormatType, TimeFormatSelectable> TimeFormat = new PrintSettingItem<PrintTimeFormatType, TimeFormatSelectable>();
        public PrintSettingItem<PrintStampPositionType, StampPositionSelectable> Position = new PrintSettingItem<PrintStampPositionType, StampPositionSelectable>();
        public PrintSettingItem<PrintDateStampPagesType, DateStampPagesSelectable> Pages = new PrintSettingItem<PrintDateStampPagesType, DateStampPagesSelectable>();
    }

    public class PageStampSetting : PrintSettingItem<PrintOnOffType, OnOffSelectable>
    {
        public int StartingChapterNumber = 1;
        public int StartingPageNumber = 1;
        public PrintSettingItem<PrintStampColorType, StampColorSelectable> Color = new PrintSettingItem<PrintStampColorType, StampColorSelectable>();
        public PrintSettingItem<PrintStampPositionType, StampPositionSelectable> Position = new PrintSettingItem<PrintStampPositionType, StampPositionSelectable>();
        public PrintSettingItem<PrintPageStampCoverSheetType, CoverSheetSelectable> CoverSheet = new PrintSettingItem<PrintPageStampCoverSheetType, CoverSheetSelectable>();
        public PrintSettingItem<PrintPageStampNumberType, NumberTypeSelectable> NumberType = new PrintSettingItem<PrintPageStampNumberType, NumberTypeSelectable>();
    }

    /// <summary>The print-setting screen the application offers; Enabled false means no job may start.</summary>
    public class PrintSetting
    {
        public bool Enabled = true;
        public CopiesSetting Copies = new CopiesSetting();
        public PrintSettingItem<PrintDuplexType, DuplexSelectable> Duplex = new PrintSettingItem<PrintDuplexType, DuplexSelectable>();
        public PrintSettingItem<PrintColorType, ColorSelectable> Color = new PrintSettingItem<PrintColorType, ColorSelectable>();
        public DateStampSetting DateStamp = new DateStampSetting();
        public PrintSettingItem<PrintOutputTrayType, OutputTraySelectable> OutputTray = new PrintSettingItem<PrintOutputTrayType, OutputTraySelectable>();
        public PageStampSetting PageStamp = new PageStampSetting();
        public PrintSettingItem<PrintMediaSourceType, MediaSourceSelectable> MediaSource = new PrintSettingItem<PrintMediaSourceType, MediaSourceSelectable>();
        public PrintSettingItem<PrintAssortmentType, AssortmentSelectable> Assortment = new PrintSettingItem<PrintAssortmentType, AssortmentSelectable>();
        public PrintSettingItem PaperFold = new PrintSettingItem();
        public PrintSettingItem<PrintStapleType, StapleSelectable> Staple = new PrintSettingItem<PrintStapleType, StapleSelectable>();
        public PrintSettingItem CopyProtect = new PrintSettingItem();
        public PrintSettingItem OutputStyle = new PrintSettingItem();
        public PrintSettingItem Punch = new PrintSettingItem();
    }

    /// <summary>A value the user chose on the print-setting screen.</summary>
    public class SelectedValue<TValue>
    {
        public TValue Value;
    }

    /// <summary>What the user chose on the print-setting screen when starting the job.</summary>
    public class SelectedPrintSetting
    {
        public int Copies = 1;
        public SelectedValue<PrintDuplexType> Duplex = new SelectedValue<PrintDuplexType>();
        public SelectedValue<PrintColorType> Color = new SelectedValue<PrintColorType>();
        public SelectedValue<PrintStapleType> Staple = new SelectedValue<PrintStapleType>();
    }
}
