/*
 * Defines device job statistics types, which StatisticsTranslator fills by XML-deserializing the
 * first element of a payload's Any array into the requested type, wrapping any failure in a
 * TranslatorException.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using OXPd.Common;
using OXPd.Domain.Document;
using OXPd.Domain.Job;
using OXPd.Domain.Media;
using OXPd.Domain.Security;
using OXPd.Domain.Statistics;

// Stand-in for the HP OXPd device SDK: the statistics of a device's jobs, which the device sends to its
// statistics agents as XML, and the translator that reads them.
namespace OXPd.Domain.Job
{
    public enum JobCategory
    {
        JOB_CATEGORY_PRINT,
        JOB_CATEGORY_SCAN,
        JOB_CATEGORY_FAX,
        JOB_CATEGORY_INTERNAL,
        JOB_CATEGORY_DEFERRED_DELIVERY,
        JOB_CATEGORY_JOB_STORAGE
    }

    public enum JobDataSource
    {
        JOB_SOURCEDATATYPE_PRINT,
        JOB_SOURCEDATATYPE_COPY
    }

    public class Timestamp
    {
        public DateTime time;
    }

    public class JobInfo
    {
        public JobCategory jobCategory;
        public JobDataSource jobDataSource;
        public string jobDestinations;
        public string deviceJobName;
        public Timestamp jobDoneTimestamp;
    }
}

namespace OXPd.Domain.Media
{
    public enum MediaSizeId
    {
        MEDIA_SIZE_LETTER,
        MEDIA_SIZE_LEGAL,
        MEDIA_SIZE_LEDGER
    }
}

namespace OXPd.Domain.Document
{
    public enum Plex
    {
        PLEX_ONESIDED,
        PLEX_TWOSIDEDSHORTEDGE
    }
}

namespace OXPd.Domain.Statistics
{
    public enum ImpressionClassification
    {
        IMPRESSION_CLASSIFICATION_NONE,
        IMPRESSION_CLASSIFICATION_UNCLASSIFIED,
        IMPRESSION_CLASSIFICATION_MONOCHROME,
        IMPRESSION_CLASSIFICATION_COLOR
    }

    /// <summary>count sheets of one size printed with these sides.</summary>
    public class PrintedSheetSet
    {
        public int count;
        public ImpressionClassification frontImpressionClassification;
        public ImpressionClassification backImpressionClassification;
        public MediaSizeId mediaSizeId;
    }

    public class PrintedSheetInfo
    {
        public PrintedSheetSet[] printedSheetSets;
    }

    public class PrintInfo
    {
        public PrintedSheetInfo printedSheetInfo;
    }

    public class ScannedSheetSet
    {
        public int count;
        public Plex plex;
        public MediaSizeId mediaSizeId;
    }

    public class ScannedSheetInfo
    {
        public ScannedSheetSet[] scannedSheetSets;
    }

    public class ScanInfo
    {
        public ScannedSheetInfo scannedSheetInfo;
    }

    public class DriverInfo
    {
        public string clientHostName;
    }

    public class ExtendedUserInfo
    {
        public AuthenticatedUserInfo authenticatedUserInfo;
    }

    public class JobStatisticsData
    {
        public JobInfo jobInfo;
        public PrintInfo printInfo;
        public ScanInfo scanInfo;
        public DriverInfo driverInfo;
        public ExtendedUserInfo extendedUserInfo;
    }

    public class PrintedSheetDeliveredData
    {
    }

    public class ScannedSheetDeliveredData
    {
    }
}

namespace OXPd.Helpers
{
    /// <summary>Reads the data of a statistics payload.</summary>
    public static class StatisticsTranslator
    {
        public static JobStatisticsData ToOXPdJobStatisticsData(XMLElementContainer payload)
        {
            return Translate<JobStatisticsData>(payload);
        }

        public static PrintedSheetDeliveredData ToOXPdPrintedSheetDeliveredData(XMLElementContainer payload)
        {
            return Translate<PrintedSheetDeliveredData>(payload);
        }

        public static ScannedSheetDeliveredData ToOXPdScannedSheetDeliveredData(XMLElementContainer payload)
        {
            return Translate<ScannedSheetDeliveredData>(payload);
        }

        private static T Translate<T>(XMLElementContainer payload)
        {
            try
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(new XmlNodeReader(payload.Any[0]));
            }
            catch (Exception ex)
            {
                throw new TranslatorException("The payload is no " + typeof(T).Name + ".", ex);
            }
        }
    }
}
