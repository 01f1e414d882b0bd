/*
 * Renders an exception and its chain of inner exceptions as one numbered, multi-line text block.
 * For each exception it lists the public properties found by reflection, except for a fixed skip
 * list, and adds the stack trace under a separator heading. A non-exception argument returns null,
 * and a null argument throws. The format string is ignored; the provider only affects how the
 * sequence number is written.
 */
using System;
using System.Reflection;
using System.Text;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    public class ExceptionFormatter : ICustomFormatter
    {
        #region Fields

        private const string TextSeparator = @"=============================================";

        #endregion Fields

        #region ICustomFormatter Methods

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null) throw new ArgumentNullException("arg");

            var ex = arg as Exception;

            if (ex == null)
                return null;

            var message = new StringBuilder();

            // Numbers each exception in the chain, starting at 1 for the outermost.
            var i = 1;
            message.AppendFormat("Exception...");
            do
            {
                message.AppendFormat("{0}{0}{1}) Exception Information{0}{2}", Environment.NewLine,
                                     i.ToString(formatProvider), TextSeparator);
                message.AppendFormat("{0}Exception Type: {1}", Environment.NewLine, ex.GetType().FullName);
                foreach (var pi in ex.GetType().GetProperties())
                {
                    // InnerException is skipped because the loop walks it, StackTrace because it
                    // is printed separately below, and TargetSite and Data are left out.
                    // Properties such as Message and Source print as lines like "Message: text".
                    if (pi.Name != "InnerException" && pi.Name != "StackTrace" && pi.Name != "TargetSite" &&
                        pi.Name != "DataDictionaryMessage" && pi.Name != "Data")
                    {
                        // A null value prints as the literal NULL. A property getter that throws
                        // escapes as a TargetInvocationException.
                        if (pi.GetValue(ex, null) == null)
                        {
                            message.AppendFormat("{0}{1}: NULL", Environment.NewLine, pi.Name);
                        }
                        else
                        {
                            message.AppendFormat("{0}{1}: {2}", Environment.NewLine, pi.Name, pi.GetValue(ex, null));
                        }
                    }
                }

                if (ex.StackTrace != null)
                {
                    message.AppendFormat("{0}{0}StackTrace Information{0}{1}", Environment.NewLine, TextSeparator);

                    message.AppendFormat("{0}{1}", Environment.NewLine, ex.StackTrace);
                }

                i++;
                // The walk stops when InnerException is null, so an exception with two nested
                // inner exceptions yields sections 1) to 3).
                ex = ex.InnerException;
            } while (ex != null);

            message.AppendFormat("{0}", Environment.NewLine);

            return message.ToString();
        }

        #endregion ICustomFormatter Methods
    }
}
