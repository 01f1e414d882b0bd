/*
 * Wraps an XmlWriter on a log file opened for appending and forwards every XmlDictionaryWriter
 * member to it, so a message can be serialized straight into the log. The header helpers write
 * plain text to the same writer. A caller writes one entry as time stamp, address, type, then the
 * message XML. The caller owns the instance and must Close it, which flushes and releases the
 * file.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Mps.Client.Mfp.Obrefen.Utils.Enum;

namespace Mps.Client.Mfp.Obrefen.Utils.SoapHelpers
{
	/// <summary>
	/// Appends SOAP messages to the Obrefen service log: a line with the time, the device's address and
	/// the message type, then the message's XML. Everything is written to the log file's XML writer.
	/// </summary>
	public class SoapMessageWriter : XmlDictionaryWriter
	{
		private readonly XmlWriter _writer;

		private SoapMessageWriter(XmlWriter writer)
		{
			_writer = writer;
		}

		/// <summary>
		/// This is the only way to build an instance, since the constructor is private.
		/// </summary>
		public static SoapMessageWriter CreateTextWriter(string filename)
		{
			// Appends to an existing file and writes no UTF-8 byte-order mark.
			var stream = new StreamWriter(filename, true, new UTF8Encoding(false));
			// Fragment conformance lets many entries, each text followed by an element, sit in one
			// file with no single root. No XML declaration is written on each open, and
			// CloseOutput makes closing this writer close the file too.
			return new SoapMessageWriter(XmlWriter.Create(stream, new XmlWriterSettings
			{
				ConformanceLevel = ConformanceLevel.Fragment,
				OmitXmlDeclaration = true,
				Indent = true,
				CloseOutput = true
			}));
		}

		/// <summary>
		/// Local time with milliseconds, followed by one space.
		/// </summary>
		public void WriteTimeStamp() => _writer.WriteString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " ");

		/// <summary>
		/// The trailing space here and the leading one in WriteType leave two spaces between the
		/// address and the type.
		/// </summary>
		public void WriteIPAddress(string address) => _writer.WriteString(address + " ");

		/// <summary>
		/// The newline puts the message XML on its own line after the header.
		/// </summary>
		public void WriteType(MessageType type) => _writer.WriteString(" " + type + "\n");

		/// <summary>
		/// Goes through WriteString, so characters such as &lt; and &amp; in the text are escaped,
		/// unlike with WriteRaw.
		/// </summary>
		public void WriteText(string text) => _writer.WriteString(text);

		/// <summary>
		/// Every override below forwards to _writer unchanged. The dictionary-string overloads
		/// inherited from XmlDictionaryWriter are not overridden, and they reach _writer through
		/// these string members.
		/// </summary>
		public override void Close() => _writer.Close();
		public override void Flush() => _writer.Flush();
		public override WriteState WriteState => _writer.WriteState;
		public override string LookupPrefix(string ns) => _writer.LookupPrefix(ns);
		public override void WriteBase64(byte[] buffer, int index, int count) => _writer.WriteBase64(buffer, index, count);
		public override void WriteCData(string text) => _writer.WriteCData(text);
		public override void WriteCharEntity(char ch) => _writer.WriteCharEntity(ch);
		public override void WriteChars(char[] buffer, int index, int count) => _writer.WriteChars(buffer, index, count);
		public override void WriteComment(string text) => _writer.WriteComment(text);
		public override void WriteDocType(string name, string pubid, string sysid, string subset) => _writer.WriteDocType(name, pubid, sysid, subset);
		public override void WriteEndAttribute() => _writer.WriteEndAttribute();
		public override void WriteEndDocument() => _writer.WriteEndDocument();
		public override void WriteEndElement() => _writer.WriteEndElement();
		public override void WriteEntityRef(string name) => _writer.WriteEntityRef(name);
		public override void WriteFullEndElement() => _writer.WriteFullEndElement();
		public override void WriteProcessingInstruction(string name, string text) => _writer.WriteProcessingInstruction(name, text);
		public override void WriteRaw(string data) => _writer.WriteRaw(data);
		public override void WriteRaw(char[] buffer, int index, int count) => _writer.WriteRaw(buffer, index, count);
		public override void WriteStartAttribute(string prefix, string localName, string ns) => _writer.WriteStartAttribute(prefix, localName, ns);
		public override void WriteStartDocument() => _writer.WriteStartDocument();
		public override void WriteStartDocument(bool standalone) => _writer.WriteStartDocument(standalone);
		public override void WriteStartElement(string prefix, string localName, string ns) => _writer.WriteStartElement(prefix, localName, ns);
		public override void WriteString(string text) => _writer.WriteString(text);
		public override void WriteSurrogateCharEntity(char lowChar, char highChar) => _writer.WriteSurrogateCharEntity(lowChar, highChar);
		public override void WriteWhitespace(string ws) => _writer.WriteWhitespace(ws);
	}
}
