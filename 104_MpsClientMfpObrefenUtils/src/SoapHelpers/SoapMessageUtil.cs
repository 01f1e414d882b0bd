/*
 * Writes SOAP messages to a log file and returns them still readable. A WCF message can be read
 * only once, so each writer buffers it, logs one copy and hands the caller a fresh copy through
 * the ref parameter. Exceptions are swallowed so logging never breaks the call. WriteSoapMsg
 * streams the body and masks passwords and user ids, while WriteFullMessage writes the whole
 * envelope unchanged.
 */
using System;
using System.ServiceModel.Channels;
using System.Xml;

using Mps.Client.Mfp.Obrefen.Utils.Enum;

namespace Mps.Client.Mfp.Obrefen.Utils.SoapHelpers
{
	public class SoapMessageUtil
	{
		/// <summary>
		/// Builds a new message with the original version, action, every header and all properties,
		/// around a body reader the caller has already positioned. It is used after peeking at a
		/// body.
		/// </summary>
		public static Message CreateMessageCopy(Message message, XmlDictionaryReader body)
		{
			Message messagecopy = Message.CreateMessage(message.Version, message.Headers.Action, body);
			for (int i = 0; i < message.Headers.Count; i++)
			{
				messagecopy.Headers.CopyHeaderFrom(message, i);
			}
			messagecopy.Properties.CopyProperties(message.Properties);
			return messagecopy;
		}

		public static void WriteSoapMsg(string filename, ref Message message, string deviceIP, MessageType type)
		{
			MessageBuffer messageBuffer = null;
			SoapMessageWriter xmlwriter = null;

			try
			{
				// A limit of int.MaxValue lets a body of any size be buffered.
				messageBuffer = message.CreateBufferedCopy(int.MaxValue);
				xmlwriter = SoapMessageWriter.CreateTextWriter(filename);
				xmlwriter.WriteTimeStamp();
				if (deviceIP != string.Empty)
				{
					xmlwriter.WriteIPAddress(deviceIP);
				}
				else
				{
					xmlwriter.WriteText("Local Host");
				}
				xmlwriter.WriteType(type);

				// A separate copy from the buffer is consumed here, so the buffer can still
				// produce the replacement message in finally.
				FilterPasswordAndWriteMessage(messageBuffer.CreateMessage(), xmlwriter);
				xmlwriter.WriteWhitespace("\n");
			}
			catch (Exception e)
			{
				// Suppress & return
			}
			finally
			{
				if (xmlwriter != null)
				{
					xmlwriter.Flush();
					xmlwriter.Close();
				}
				if (messageBuffer != null)
				{
					// Runs even after a later error once buffering has succeeded, so the caller
					// then always gets an unread copy. If buffering itself failed, the caller
					// keeps its original reference.
					message = messageBuffer.CreateMessage();
					messageBuffer.Close();
				}
			}
		}

		public static void WriteFullMessage(string filename, ref Message message, string deviceIP, MessageType type)
		{
			MessageBuffer messageBuffer = null;
			SoapMessageWriter xmlwriter = null;
			try
			{
				xmlwriter = SoapMessageWriter.CreateTextWriter(filename);
				xmlwriter.WriteTimeStamp();
				if (deviceIP != string.Empty)
				{
					xmlwriter.WriteIPAddress(deviceIP);
				}
				else
				{
					xmlwriter.WriteText("Local Host");
				}
				xmlwriter.WriteType(type);

				// Here buffering happens after the header lines are written, so an exception
				// before this point leaves the caller's message untouched.
				messageBuffer = message.CreateBufferedCopy(int.MaxValue);
				messageBuffer.CreateMessage().WriteMessage(xmlwriter);
				xmlwriter.WriteWhitespace("\n");
			}
			catch (Exception e)
			{
				// Suppress & return
			}
			finally
			{
				if (xmlwriter != null)
				{
					xmlwriter.Flush();
					xmlwriter.Close();
				}
				if (messageBuffer != null)
				{
					message = messageBuffer.CreateMessage();
					messageBuffer.Close();
				}
			}
		}

		/// <summary>
		/// Copies body nodes to the writer one by one, masking text as it goes. Text inside any
		/// element whose name contains "password", in any case, is masked. Inside
		/// ValidateAndContinueRequest, LastFieldID text of "password" or "userid" marks the next
		/// LastFieldValue text. For example,
		/// &lt;LastFieldID&gt;password&lt;/LastFieldID&gt;&lt;LastFieldValue&gt;x&lt;/LastFieldValue&gt;
		/// logs the password mask in place of x.
		/// </summary>
		static void FilterPasswordAndWriteMessage(Message message, XmlDictionaryWriter writer)
		{
			XmlDictionaryReader reader = message.GetReaderAtBodyContents();
			
			bool passwordOpen = false;
			bool validateRequest = false;
			bool lastFieldIDOpen = false;
			bool lastFieldValueOpen = false;
			bool nextIsPassword = false;
			bool nextIsLogin = false;

			do
			{
				XmlNodeType nodeType = reader.NodeType;
				switch (nodeType)
				{
					case XmlNodeType.Element:
						if (reader.LocalName == "ValidateAndContinueRequest")
							validateRequest = true;

						lastFieldIDOpen = validateRequest && reader.LocalName == "LastFieldID";
						lastFieldValueOpen = validateRequest && reader.LocalName == "LastFieldValue";

						// The open flags are recomputed at each element start, not cleared at end
						// tags, so they hold for the text until the next element begins.
						passwordOpen = reader.LocalName.ToLower().Contains("password");
						// Attributes are not copied; only element names with their prefix and
						// namespace are written.
						writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
						break;

					case XmlNodeType.Text:
						string maskedText = reader.Value;
						// && binds tighter than ||. The condition is passwordOpen ||
						// (nextIsPassword && lastFieldValueOpen).
						if (passwordOpen || nextIsPassword && lastFieldValueOpen)
							maskedText = "password masked for security purposes";
						else if (nextIsLogin && lastFieldValueOpen)
							maskedText = "user id masked for security purposes";

						writer.WriteString(maskedText);
						// Set after the LastFieldID text is written, so the flag applies to the
						// following LastFieldValue element and not to this one.
						nextIsPassword = lastFieldIDOpen && reader.Value == "password";
						nextIsLogin = lastFieldIDOpen && reader.Value == "userid";
						break;

					case XmlNodeType.ProcessingInstruction:
					case XmlNodeType.XmlDeclaration:
						writer.WriteProcessingInstruction(reader.Name, reader.Value);
						break;

					case XmlNodeType.Comment:
						writer.WriteComment(reader.Value);
						break;

					case XmlNodeType.EndElement:
						if (reader.LocalName == "ValidateAndContinueRequest")
							validateRequest = false;

						// Filter out start and end envelope and body for the secondary portion.
						if (reader.LocalName != "Body" && reader.LocalName != "Envelope")
							writer.WriteFullEndElement();
						break;
				}
			}
			while (reader.Read());

		}
	}
}
