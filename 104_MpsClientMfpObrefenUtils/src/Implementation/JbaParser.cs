using System.Collections.Generic;
using System.Linq;
using Mps.Client.Mfp.Obrefen.Accounting;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    /// <summary>
    /// Turns the device's JBA records into job events. The records are parsed by the Accounting part's
    /// JBAParser (compiled into this assembly); each job to record becomes one event with a page event per
    /// colour and per black-and-white page, its type taken from the job's system job type.
    /// </summary>
    public class JbaParser : Interface.IJbaParser
    {
        private readonly JBAParser _parser;

        public JbaParser(ILogProvider logger)
        {
            _parser = new JBAParser(logger.Runtime);
        }

        public List<ObrefenJobEvent> ParseJbaRecord(string jbaData)
        {
            return _parser.ParseJBAString(jbaData)
                .Where(job => job.TrackState == JBAJob.RecordState.RequiresRecording)
                .Select(job => new ObrefenJobEvent
                {
                    PageEvents = Enumerable.Repeat("color", job.ColorCount).Concat(Enumerable.Repeat("monochrome", job.MonoCount))
                        .Select(color => new PageEvent
                        {
                            colorMode = color,
                            duplexMode = job.IsDuplex ? "face2" : "face1",
                            paperSize = "custom_size",
                            countType = (int)TypeOf(job.SystemJobType)
                        }).ToList()
                }).ToList();
        }

        private static JobType TypeOf(string systemJobType)
        {
            var type = (systemJobType ?? "").ToLower();
            if (type.Contains("copy"))
                return JobType.Copy;
            if (type.Contains("scan") || type.Contains("email"))
                return JobType.Scan;
            if (type.Contains("fax"))
                return JobType.FaxSend;
            return JobType.Print;
        }
    }
}
