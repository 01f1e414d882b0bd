/*
 * Turns a text dump of job accounting records into a list of JBAJob results, one per section.
 * ParseJBAString reads the text line by line and gathers key/value lines into one dictionary until
 * a double-quoted header line starts the next section. At that point it hands the filled
 * dictionary to ProcessJobParams. That method uses the completion reason, job type and owner to
 * decide whether the job is recorded with mono and color page counts or returned as ignored. It
 * takes those counts from ParseMediaBlocks or ParseImageBlocks. The dictionary is reused for every
 * section, so it is cleared at each header and flushed once more after the last line.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
using Mps.Client.Mfp.Obrefen.Utils.Parsers;
using Mps.Client.Mfp.Obrefen.Utils;
using System.Text.RegularExpressions;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Accounting
{
    /// <summary>
    /// The only state is the injected logger, so one instance can parse many strings. Each call
    /// builds its own dictionary and result list.
    /// </summary>
    public class JBAParser : IJbaParser
    {
        #region Constants

        const string FIELD_ASSIGN = "=";

        /// <summary>
        /// Attribute names that are used to parse the JBA string.
        /// </summary>
        const string JBA_MEDIA_BLOCK = @"jba-media-block-";
        /// <summary>
        /// Both block prefixes are matched with Contains on the key, not with equality. Every key
        /// that holds the prefix, such as one with a numeric suffix, is therefore summed as a
        /// block.
        /// </summary>
        const string JBA_IMAGE_BLOCK = @"jba-image-block-";
        const string JBA_JOB_TIMESTAMP = @"completion-time";
        const string JBA_DUPLEX_COUNT = @"jba-total-duplex-sheets";
        const string JBA_JOB_ID = @"job-identifier";
        const string JBA_JOB_TYPE = @"job-type";

        const string COPY_JOB = "copy";
        const string SCAN_JOB = "scan";
        const string JBA_JOB_TYPE_DETAIL = "jobtype-detail";
        const string JBA_JOB_TYPE_DETAIL_STORE = "store";
        const string SCAN_TO_EMAIL_JOB = "scan-to-email";
        const string PRINT_JOB = "print";
        const string PRINT_FILE_JOB = "print-files";
        const string PRINT_SECURE_JOB = "secure-print";

        /// <summary>
        /// For a line with this key, the value is split at its first comma into a new key and
        /// value. This is how keys such as XRX_ACCTID and XRX_USERID, which ProcessJobParams reads,
        /// can enter the dictionary.
        /// </summary>
        const string JBA_ACCOUNTING_INFORMATION = "accounting-information-avp";

        /// <summary>
        /// The value is tested with StartsWith for "completed" but with exact Equals for "deleted"
        /// and "terminated", so only "completed" accepts longer values.
        /// </summary>
        const string JBA_COMPLETED_STATE = "jba-completed-reasons";

        const string JOB_COMPLETED = "completed";
        const string JOB_DELETED = "deleted";
        const string JOB_TERMINATED = "terminated";

        /// <summary>
        /// Print-job owners are compared with these after being lowercased, so these values must
        /// stay lowercase to ever match.
        /// </summary>
        const string JBA_JOB_OWNER = "job-owner", 
            JBA_JOB_OWNER_UNKNOWN = "unknown", 
            JBA_JOB_OWNER_ADMIN = "administrator",
            JBA_JOB_OWNER_SYS_USR = "system user";

        /// <summary>
        /// Parameter lines whose raw key starts with this are dropped and never reach
        /// ProcessJobParams.
        /// </summary>
        const string JBA_EMAIL_RECIPIENT = "smtp-recipient";

        /// <summary>
        /// Both keys are optional. A missing system ID falls back to a placeholder text and a
        /// missing type falls back to an empty string, instead of failing the job.
        /// </summary>
        const string JBA_SYSTEM_JOB_ID = "system-job-identifier";
        const string JBA_SYSTEM_JOB_TYPE = "system-job-type";

        #endregion

        #region Member Variables

        private ILogger _logger;

        #endregion

        #region Constructor(s)

        public JBAParser(ILogger logger)
        {
            _logger = logger;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parses a Obrefen JBA string and returns job information in a list.
        /// </summary>
        /// <param name="jbaData">JBA string (mostly recieved from soap body) (XML)</param>
        /// <returns>Job information list</returns>
        public List<JBAJob> ParseJBAString(string jbaData)
        {
            List<JBAJob> jobList = new List<JBAJob>();

            // The whole raw input is written at verbose level before any check is made.
            _logger.LogVerbose(Vendor.OBREFEN, "JBA string: " + jbaData);

            // Only an exactly empty string returns early. A null jbaData passes this check, and
            // the StringReader constructor, which sits outside the try, throws
            // ArgumentNullException to the caller.
            if (jbaData == string.Empty)
            {
                _logger.Log(Vendor.OBREFEN, "JBA Data is empty string");
                return jobList;
            }

            StringReader jbaReader = new StringReader(jbaData);

            // Holds the current section's parameters. It is reused for every section and cleared
            // at each header.
            Dictionary<string, string> jobParams = new Dictionary<string, string>();

            try
            {
                // jbaData is not empty here, so the first ReadLine returns a line and the do-while
                // body runs before the first null check.
                string jobText = jbaReader.ReadLine();

                // A header is a line that starts with a double quote and has a colon, optional
                // digits and a closing quote, such as "job:17" in quotes. The header test comes
                // first, so a header that also contains '=' is never read as a parameter.
                do
                {
                    // If this is a new job.
                    if (Regex.IsMatch(jobText, @"^\"".*:\d*\"""))
                    {
                        // Start parsing the object attributes if available.
                        if (jobParams.Count > 0)
                        {
                            // A section that fails in ProcessJobParams comes back null and is
                            // skipped, so one bad section does not stop the rest.
                            JBAJob returnedJob = ProcessJobParams(jobParams);

                            if (returnedJob != null)
                            {
                                jobList.Add(returnedJob);
                            }
                        }

                        // Because the dictionary is only cleared here, parameters seen before the
                        // first header form a section of their own, which is processed when that
                        // header arrives.
                        jobParams.Clear();
                    }
                    else if (Regex.IsMatch(jobText, @".*=.*")) // If this is a parameter.
                    {
                        // The split stops at the first '=', so a value may itself contain '='. For
                        // example, "a = b=c" gives key "a" and value "b=c".
                        var data = jobText.Split(FIELD_ASSIGN.ToCharArray(), 2);

                        var key = data[0].Trim();
                        var value = data[1].Trim();

                        // Example: "accounting-information-avp = XRX_ACCTID,42" becomes key
                        // XRX_ACCTID with value 42. Without a comma, the line keeps the original
                        // key.
                        if (key == JBA_ACCOUNTING_INFORMATION)
                        {
                            int idx = value.IndexOf(",");
                            if (idx > -1)
                            {
                                key = value.Substring(0, idx);
                                value = value.Substring(idx + 1);
                            }
                        }

                        // This test uses the raw key, before quotes are stripped.
                        if (!key.StartsWith(JBA_EMAIL_RECIPIENT))
                        {
                            try
                            {
                                // Dictionary.Add throws on a repeated key. The catch logs it and
                                // keeps the first value, so the later duplicate is lost.
                                jobParams.Add(StripQuotes(key), StripQuotes(value));
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError(Vendor.OBREFEN, String.Format("Could not add job parameter {0}, {1}: {2}", key, value, ex.Message));
                            }
                        }
                    }
                    jobText = jbaReader.ReadLine();
                }
                while (jobText != null);

                // The last section has no header after it, so it is flushed here once the loop
                // ends.
                if (jobParams.Count > 0)
                {
                    JBAJob returnedJob = ProcessJobParams(jobParams);

                    if (returnedJob != null)
                    {
                        jobList.Add(returnedJob);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception that escapes the loop ends the parse early, but jobs already added
                // are still returned.
                _logger.LogError(Vendor.OBREFEN, "Exception while tryin to parse Job data", ex);
            }
            finally
            {
                jbaReader.Close();
            }

            _logger.Log(Vendor.OBREFEN, "Number of jobs parsed to record: " + jobList.Count);


            return jobList;
        }

        /// <summary>
        /// Builds one JBAJob from a section's parameters, or returns null when an indexer lookup
        /// misses or anything else throws. job-identifier, job-owner, jba-completed-reasons and
        /// XRX_ACCTID are needed for any job to be built. job-type is needed once the completion
        /// reason is accepted, and print types also need XRX_USERID.
        /// </summary>
        private JBAJob ProcessJobParams(Dictionary<string, string> jobParams)
        {
            int pageCountMono = 0;
            int pageCountColor = 0;

            JBAJob job = null;

            // These lookups sit inside the try, so a section without job-identifier or job-owner
            // gives a null job and the parse goes on with the next section.
            string xrxJobId = null;
            string jobOwner = null;

            try
            {
                xrxJobId = jobParams[JBA_JOB_ID];
                jobOwner = jobParams[JBA_JOB_OWNER];

                _logger.Log(Vendor.OBREFEN, "Processing job: " + xrxJobId);
                _logger.Log(Vendor.OBREFEN, "Job Owner: " + jobOwner);
                // When these are absent, the placeholder ID and the empty type are what get passed
                // to JBAJob.
                string jobId = (jobParams.ContainsKey(JBA_SYSTEM_JOB_ID)) ? jobParams[JBA_SYSTEM_JOB_ID] : "<Unknown system Job ID>";
                string jobType = (jobParams.ContainsKey(JBA_SYSTEM_JOB_TYPE)) ? jobParams[JBA_SYSTEM_JOB_TYPE] : "";

                _logger.Log(Vendor.OBREFEN, String.Format("JBA job type {0} with system ID {1}", ((jobType != "") ? jobType : "<Unknown system Job Type>"),  jobId));

                var completedReason = jobParams[JBA_COMPLETED_STATE];
                
                // Any other completion reason gives an ignored job without looking at the job type
                // or the blocks.
                if (completedReason.StartsWith(JOB_COMPLETED)
                    || completedReason.Equals(JOB_DELETED)
                    || completedReason.Equals(JOB_TERMINATED))
                {
                    var dmJobType = jobParams[JBA_JOB_TYPE];

                    // The job type selects both the block family and which completion reasons
                    // cause the job to be ignored.
                    switch (dmJobType)
                    {
                        case COPY_JOB:
                            // Only a copy whose jobtype-detail is "store" treats "deleted" as
                            // ignored and reads image blocks. A plain copy is always counted from
                            // media blocks, whatever its accepted completion reason.
                            if (jobParams.ContainsKey(JBA_JOB_TYPE_DETAIL) && jobParams[JBA_JOB_TYPE_DETAIL] == JBA_JOB_TYPE_DETAIL_STORE)
                            {
                                if (completedReason == JOB_DELETED)
                                {

                                    _logger.Log(Vendor.OBREFEN, String.Format("job {0} of type {1} with state {2} and owner {3} was ignored", xrxJobId, jobParams[JBA_JOB_TYPE], jobParams[JBA_COMPLETED_STATE], jobOwner));
                                    return Mps.Client.Mfp.Obrefen.Utils.JBAJob.CreateIgnoredJob(jobId, jobType, jobParams["XRX_ACCTID"]);
                                }
                                else
                                {
                                    var imageBlocks = jobParams.Where(jobParam => jobParam.Key.Contains(JBA_IMAGE_BLOCK)).Select(jobParam => jobParam.Value);
                                    ParseImageBlocks(imageBlocks, out pageCountMono, out pageCountColor);
                                }
                            }
                            else
                            {
                                var imageBlocks =
                                    jobParams.Where(jobParam => jobParam.Key.Contains(JBA_MEDIA_BLOCK)).Select(jobParam => jobParam.Value);
                                ParseMediaBlocks(imageBlocks, out pageCountMono, out pageCountColor);
                            }
                            break;

                        case SCAN_JOB:
                            // Scans ignore both deleted and terminated jobs, whereas scan-to-email
                            // below ignores only deleted ones and counts terminated ones.
                            if (completedReason == JOB_DELETED || completedReason == JOB_TERMINATED)
                            {
                                _logger.Log(Vendor.OBREFEN, String.Format("job {0} of type {1} with state {2} and owner {3} was ignored", xrxJobId, jobParams[JBA_JOB_TYPE], jobParams[JBA_COMPLETED_STATE], jobOwner));
                                return Mps.Client.Mfp.Obrefen.Utils.JBAJob.CreateIgnoredJob(jobId, jobType, jobParams["XRX_ACCTID"]);
                            }
                            else
                            {
                                var mediaBlocks = jobParams.Where(jobParam => jobParam.Key.Contains(JBA_IMAGE_BLOCK)).Select(jobParam => jobParam.Value);
                                ParseImageBlocks(mediaBlocks, out pageCountMono, out pageCountColor);
                            }

                            break;

                        case SCAN_TO_EMAIL_JOB:

                            if (completedReason == JOB_DELETED)
                            {
                                _logger.Log(Vendor.OBREFEN, String.Format("job {0} of type {1} with state {2} and owner {3} was ignored", xrxJobId, jobParams[JBA_JOB_TYPE], jobParams[JBA_COMPLETED_STATE], jobOwner));
                                return Mps.Client.Mfp.Obrefen.Utils.JBAJob.CreateIgnoredJob(jobId, jobType, jobParams["XRX_ACCTID"]);
                            }
                            else
                            {
                                //NOTE: JBA_IMAGE_BLOCK attributes should be right!
                                var imageBlocks = jobParams.Where(jobParam => jobParam.Key.Contains(JBA_IMAGE_BLOCK)).Select(jobParam => jobParam.Value);
                                ParseImageBlocks(imageBlocks, out pageCountMono, out pageCountColor);
                            }
                            break;

                        case PRINT_JOB:
                        case PRINT_FILE_JOB:
                        case PRINT_SECURE_JOB:

                            // The owner is lowercased once so that the comparisons below ignore
                            // case.
                            jobOwner = jobOwner.ToLower();

                            // A print is counted only if its XRX_USERID lacks "GenericUserId" and
                            // the owner is none of the three special owners. Otherwise it is
                            // returned as ignored, without the log line the other ignored branches
                            // write.
                            if (!jobParams["XRX_USERID"].Contains("GenericUserId")
                                && jobOwner != JBA_JOB_OWNER_ADMIN
                                && jobOwner != JBA_JOB_OWNER_UNKNOWN
                                && jobOwner != JBA_JOB_OWNER_SYS_USR)
                            {
                                var imageBlocks = jobParams.Where(jobParam => jobParam.Key.Contains(JBA_MEDIA_BLOCK)).Select(jobParam => jobParam.Value);
                                ParseMediaBlocks(imageBlocks, out pageCountMono, out pageCountColor);
                            }
                            else
                            {
                                return Mps.Client.Mfp.Obrefen.Utils.JBAJob.CreateIgnoredJob(jobId, jobType, jobParams["XRX_ACCTID"]);
                            }

                            break;
                        default:
                            // Any other job type, including an unrecognised one, is counted from
                            // image blocks.
                            var blocks = jobParams.Where(jobParam => jobParam.Key.Contains(JBA_IMAGE_BLOCK)).Select(jobParam => jobParam.Value);
                            ParseImageBlocks(blocks, out pageCountMono, out pageCountColor);
                            break;
                    }
                    // A duplex count that is absent or not an integer leaves 0, so the job is
                    // reported as not duplex. Any positive count marks it duplex.
                    int duplexFlag = 0;
                    if (jobParams.ContainsKey(JBA_DUPLEX_COUNT))
                    {
                        int.TryParse(jobParams[JBA_DUPLEX_COUNT], out duplexFlag);
                    }
                    
                    var isDuplex = (duplexFlag > 0);
                    _logger.LogVerbose(Vendor.OBREFEN, "job is duplex:" + isDuplex);

                    // An accepted job whose blocks add up to no pages, for example one with no
                    // matching block keys, is still returned, but as ignored.
                    if (pageCountMono + pageCountColor == 0)
                    {
                        job = Mps.Client.Mfp.Obrefen.Utils.JBAJob.CreateIgnoredJob(jobId, jobType, jobParams["XRX_ACCTID"]);
                    }
                    else
                    {
                        // The argument order puts the color count before the mono count.
                        job = Mps.Client.Mfp.Obrefen.Utils.JBAJob.CreateRecordJob(jobId, jobType, jobParams["XRX_ACCTID"],
                            pageCountColor, pageCountMono, isDuplex);
                    }
                }
                else
                {
                    job = Mps.Client.Mfp.Obrefen.Utils.JBAJob.CreateIgnoredJob(jobId, jobType, jobParams["XRX_ACCTID"]);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(Vendor.OBREFEN, String.Format("Error processing job {0}. Message: {1}", xrxJobId, ex.Message));
            }

            return job;
        }

        /// <summary>
        /// Converts Obrefen timestamp string to .net DateTime structure.
        /// </summary>
        /// <param name="timeString">Timestamp string (format: YYYYMMDDhhmmssfff)</param>
        /// <returns>A .net DateTime structure</returns>
        private DateTime TimeStringToDateTime(string timeString)
        {
            DateTime time = DateTime.Now;
            try
            {
                if (timeString.Length < 14)
                {
                    _logger.LogError(Vendor.OBREFEN, String.Format("Time {0} does not fit the expected format. Use the current time as a timestamp",timeString));
                }
                else
                {
                    int year = int.Parse(timeString.Substring(0, 4));
                    int month = int.Parse(timeString.Substring(4, 2));
                    int day = int.Parse(timeString.Substring(6, 2));
                    int hour = int.Parse(timeString.Substring(8, 2));
                    int min = int.Parse(timeString.Substring(10, 2));
                    int sec = int.Parse(timeString.Substring(12, 2));

                    time = new DateTime(year, month, day, hour, min, sec);
                }
            }
            catch (Exception ex)
            {
                _logger.Log(Vendor.OBREFEN, String.Format("cannot convert {0} to DateTime. Use the current time as a timestamp. Message: {1}",timeString,ex.Message));
            }

            return time;
        }

        /// <summary>
        /// Parses Obrefen media block AVP, which contains information
        /// about the media used in the print job, and calculate
        /// page count.
        /// </summary>
        /// <param name="mediaBlocks">Media block strings</param>
        /// <param name="numMono">Number of mono sheets</param>
        /// <param name="numColor">Number of color sheets</param>
        private void ParseMediaBlocks(IEnumerable<string> mediaBlocks, out int numMono, out int numColor)
        {
            // The totals are reset here and summed over all blocks, so the caller gets zeros when
            // no key matched.
            numMono = 0;
            numColor = 0;

            foreach (string mediaBlock in mediaBlocks)
            {
                int sheetCount = 0;
                int monoCount = 0;
                int colorCount = 0;

                // media block format:
                // media name, media type, media size(wxh), number of impressions
                // media name, media type, media size(wxh), number of impressions, number of duplex impressions, impressions mono, impressions color, duplex impressions mono, duplex impressions color
                string[] data = mediaBlock.Split(',');
                // A block with fewer than four fields adds nothing, and fields that fail to parse
                // count as 0. For example, "n,t,210x297,5" adds 5 mono, and "n,t,210x297,10,0,6,4"
                // adds 6 mono and 4 color, with index 3 then unused.
                if (data.Length >= 4)
                {
                    // The sheet count is counted as mono when the block has no mono/color split.
                    int.TryParse(data[3], out sheetCount); // this attribute includes only simplex impressions
                    // Blocks with five or six fields still take the else branch and count index 3
                    // as mono.
                    if (data.Length >= 7)
                    {
                        int.TryParse(data[5], out monoCount);
                        int.TryParse(data[6], out colorCount);
                    }
                    else
                        monoCount = sheetCount;
                }

                numMono += monoCount;
                numColor += colorCount;
            }
        }

        /// <summary>
        /// Parses Obrefen image block AVP, which contains information
        /// about the image documents in the print job, and calculate
        /// page count.
        /// </summary>
        /// <param name="imageBlocks">Image block strings</param>
        /// <param name="numMono">Number of mono sheets</param>
        /// <param name="numColor">Number of color sheets</param>
        private void ParseImageBlocks(IEnumerable<string> imageBlocks, out int numMono, out int numColor)
        {
            // The totals are reset and then summed over every matched block.
            numMono = 0;
            numColor = 0;

            foreach (string imageBlock in imageBlocks)
            {
                string paperSize = "Unknown";
                int totalSheets = 0;
                int monoCount = 0;
                int colorCount = 0;

                string[] data = imageBlock.Split(',');
                // A block with fewer than two fields adds nothing. The paper size is only logged
                // and does not affect the counts.
                if(data.Length >= 2)
                {
                    paperSize = GetPaperSize(data[0]);
                    int.TryParse(data[1], out totalSheets);
                    // With six or more fields, indexes 4 and 5 give mono and color. Otherwise mono
                    // is twice the sheet total and color is 0. For example, "210x297,3" adds 6
                    // mono, while "210x297,3,a,b,4,2" adds 4 mono and 2 color.
                    if (data.Length >= 6)
                    {
                        int.TryParse(data[4], out monoCount);
                        int.TryParse(data[5], out colorCount);
                    }
                    else
                        monoCount = 2 * totalSheets;

                    _logger.LogVerbose(Vendor.OBREFEN, "paper size:" + paperSize);
                    _logger.LogVerbose(Vendor.OBREFEN, "total sheets:" + totalSheets);
                    _logger.LogVerbose(Vendor.OBREFEN, "mono pages:" + monoCount);
                    _logger.LogVerbose(Vendor.OBREFEN, "color pages:" + colorCount);

                }

                numMono += monoCount;
                numColor += colorCount;
            }
        }

        /// <summary>
        /// Looks up a size by the product of width and height, so "210x297" or "210X297" is keyed
        /// by 62370. Fewer than two parts gives key 0, and a part that does not parse counts as 0.
        /// A product that is not in the table yields "Custom".
        /// </summary>
        private static string GetPaperSize(string size)
        {
            string[] digit = size.ToLower().Split('x');
            int s = 0;
            if (digit.Length >= 2)
            {
                int w, h;
                int.TryParse(digit[0], out w);
                int.TryParse(digit[1], out h);
                s = w * h;
            }
            return (ParserConstants.PAPER_SIZES.ContainsKey(s))
                       ? ParserConstants.PAPER_SIZES[s]
                       : "Custom";
        }

        /// <summary>
        /// Removes every double quote, not just the surrounding ones, then trims. For example, a
        /// quoted "copy" followed by a space becomes copy.
        /// </summary>
        private static string StripQuotes(string s)
        {
            return s.Replace("\"", "").Trim();
        }
        #endregion
    }
}
