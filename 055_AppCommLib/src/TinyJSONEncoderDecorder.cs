/*
 * Converts between flat JSON-like text and a Hashtable of string keys and string values. Decord
 * first masks braces, colons and commas that fall inside double quotes with placeholder tokens. It
 * then drops the remaining braces, splits on commas and at each item's first colon, restores the
 * placeholders in the value, and trims both parts with stringStrip. Encode writes each non-null
 * entry as a quoted pair, escaping backslashes and quotes, and puts a newline after the closing
 * brace.
 */
using System;
using System.Collections;

namespace AppCommLib
{
	internal class TinyJSONEncoderDecorder
	{
        /// <summary>
        /// Example: {"a": "x:y", "b": 2}. The colon inside "x:y" becomes __COLON__. Splitting on
        /// commas gives "a": "x__COLON__y" and "b": 2, and stripping yields a→x:y and b→2. Every
        /// value stays a string. Items without a colon are skipped, and when a key repeats, the
        /// first occurrence is kept.
        /// </summary>
        public static Hashtable Decord(string message)
        {
            string copeLeftBrace = "__LEFT_BRACE_CURLY_BRACKET__";
            string copeRightBrace = "__RIGHT_BRACE_CURLY_BRACKET__";
            string copeColon = "__COLON__";
            string copeComma = "__COMMA__";

            char[] sp = message.ToCharArray();
            ArrayList arrayList = new ArrayList();

            bool isHit = false;

            for (int i = 0; i < sp.Length; i++)
            {
                // Each double quote flips the inside-string flag before the character itself is
                // copied, so the quote characters stay in the token list.
                if (sp[i] == '\"')
                {
                    if (isHit == true)
                    {
                        isHit = false;
                    }
                    else
                    {
                        isHit = true;
                    }
                }

                if (isHit)
                {
                    if (sp[i] == '{')
                    {
                        arrayList.Add(copeLeftBrace);
                    }
                    else if (sp[i] == '}')
                    {
                        arrayList.Add(copeRightBrace);
                    }
                    else if (sp[i] == ':')
                    {
                        arrayList.Add(copeColon);
                    }
                    else if (sp[i] == ',')
                    {
                        arrayList.Add(copeComma);
                    }
                    else
                    {
                        arrayList.Add(new string(sp[i], 1));
                    }
                }
                else
                {
                    arrayList.Add(new string(sp[i], 1));
                }
            }

            //////////////////////////////////////////////
            // 中括弧と "" で囲まれた中括弧／コロン／コンマを除去する
            //////////////////////////////////////////////
            message = "";
            // The rejoined text keeps braces, colons and commas only where they were outside
            // quotes, so the splits below see structural characters alone.
            string[] ss = (string[])arrayList.ToArray(typeof(string));
            foreach (string s in ss)
            {
                message += s;
            }

            message = message.Replace("{", "");
            message = message.Replace("}", "");

            string[] strArrary = message.Split(new char[] { ',' });
            Hashtable table = new Hashtable();

            foreach (string key in strArrary)
            {
                // Only the first colon divides key from value; any later unquoted colon stays in
                // the value.
                int colonIndex = key.IndexOf(':');
                if (colonIndex < 0)
                {
                    continue;
                }

                string tableKey = key.Substring(0, colonIndex);
                string tableValue = key.Substring(colonIndex + 1);

                tableValue = tableValue.Replace(copeLeftBrace, "{");
                tableValue = tableValue.Replace(copeRightBrace, "}");
                tableValue = tableValue.Replace(copeColon, ":");
                tableValue = tableValue.Replace(copeComma, ",");

                string strippedKey = stringStrip(tableKey);
                // Keeps the first value when a stripped key repeats, instead of letting
                // Hashtable.Add throw.
                if (!table.ContainsKey(strippedKey))
                {
                    table.Add(strippedKey, stringStrip(tableValue));
                }
            }

            return table;
        }

        //////////////////////////////////////////////
        // データ変換
        //////////////////////////////////////////////
        public static string Encode(Hashtable sourceDataTable)
        {
            // Keys must be strings, or the cast throws. Keys are written without escaping. Output
            // order follows Hashtable enumeration rather than insertion. Example: {a→1, b→null}
            // gives { "a": "1"} followed by a newline.
            IDictionaryEnumerator enumerator = sourceDataTable.GetEnumerator();
            bool first = true;
            string message = "";

            while (enumerator.MoveNext())
            {
                if (enumerator.Value != null)
                {
                    if (first == false)
                    {
                        message += ", ";
                    }

                    // Backslashes are doubled before quotes are escaped, so the backslashes added
                    // for quotes are not doubled again.
                    message += "\"" + (string)enumerator.Key + "\": \"" + enumerator.Value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                    first = false;
                }
            }

            return "{ " + message + "}\n";
        }

        //////////////////////////////////////////////
        // 文字除去
        // "で囲まれた要素内のスペースは除去しない
        //////////////////////////////////////////////
        internal static string stringStrip(string message)
        {
            // Drops every double quote, and drops spaces, tabs, CR and LF only outside quoted
            // runs. Example: ' "a b" ' becomes 'a b', and ' 2 ' becomes '2'.
            char[] sp = message.ToCharArray();
            ArrayList arrayList = new ArrayList();

            bool isHit = false;

            if (message.IndexOf("\"") != -1)
            {
                for (int i = 0; i < sp.Length; i++)
                {
                    if (sp[i] == '\"')
                    {
                        if (isHit == true)
                        {
                            isHit = false;
                        }
                        else
                        {
                            isHit = true;
                        }
                    }
                    else
                    {
                        if (isHit || (sp[i] != ' ' && sp[i] != '\t' && sp[i] != '\r' && sp[i] != '\n'))
                        {
                            arrayList.Add(sp[i]);
                        }
                    }
                }
            }
            else
            {
                // Without any quote, every whitespace character is removed, including those
                // between words.
                for (int i = 0; i < sp.Length; i++)
                {
                    if (sp[i] != ' ' && sp[i] != '\t' && sp[i] != '\r' && sp[i] != '\n')
                    {
                        arrayList.Add(sp[i]);
                    }
                }
            }

            return new string((char[])arrayList.ToArray(typeof(char)));
        }
    }
}
