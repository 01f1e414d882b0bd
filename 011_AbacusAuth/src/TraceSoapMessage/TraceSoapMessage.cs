using System;
using System.Diagnostics;
using System.IO;
using System.Web.Services.Protocols;

namespace TraceSoapMessage
{
	/// <summary>
	/// SOAP extension that writes SOAP requests and responses to a log file.
	/// </summary>
	public class TraceExtension: SoapExtension 
	{	
        Stream oldStream;
        ExtMemoryStream newStream; 

        // Save the Stream representing the SOAP request or SOAP response into
        // a local memory buffer.
        public override Stream ChainStream( Stream stream )
        {
            // ChainStream runs before any message stage; oldStream is the real network stream and
            // newStream is the buffer the framework reads and writes instead.
            oldStream = stream;
            // Use below changes if we have to close the stream
            closeStream();
            newStream = new ExtMemoryStream();
            return newStream;
        }
        //for closing the stream
        void closeStream()
        {
            if (newStream != null)
                newStream.Close(true);
            newStream = null;
        }
		string filename = "";

        // When the SOAP extension is accessed for the first time, the XML Web
        // service method it is applied to is accessed to store the file
        // name passed in, using the corresponding SoapExtensionAttribute.
        public override object GetInitializer( LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute )
        {
            return ((TraceExtensionAttribute) attribute).Filename;
        }
		public override object GetInitializer( System.Type WebServiceType ) 
		{
			return @"C:\" + WebServiceType.FullName + ".log";
		}

        // Take the filename from the helper settings.
        public override void Initialize( object initializer )
        {
            // The initializer from GetInitializer is ignored; the file name always comes from the
            // static helper, so attribute Filename values and the type-based path have no effect.
            filename = TraceExtensionHelper.FileName;
        }

        // If the SoapMessageStage is such that the SoapRequest or SoapResponse
        // is still in the SOAP format to be sent or received, save it out to a file.
        public override void ProcessMessage( SoapMessage message )
        {
            switch ( message.Stage ) 
            {
                case SoapMessageStage.BeforeSerialize:
                    break;
                case SoapMessageStage.AfterSerialize:
                    // After serialization the outgoing message sits in newStream and must be
                    // copied to oldStream, or the client receives nothing.
                    WriteOutput( message );
                    break;
                case SoapMessageStage.BeforeDeserialize:
                    // Before deserialization newStream is still empty, so the incoming message is
                    // copied in from oldStream before the framework reads it.
                    WriteInput( message );
                    break;
                case SoapMessageStage.AfterDeserialize:
                    break;
                default:
                    throw new Exception( "invalid stage" );
            }
        }

        public void WriteOutput(SoapMessage message )
        {
            // Rewind because the serializer left the position at the end of the written message.
            newStream.Position = 0;
            TextReader readerStream = new StreamReader(newStream);
			string sto;
            sto = readerStream.ReadToEnd();
			// Closing the reader also calls Close() on newStream, which ExtMemoryStream ignores,
			// so the buffer stays usable.
			readerStream.Close();

			if ((filename != null) &&
                filename.CompareTo("") != 0 && TraceExtensionHelper.Enabled == true)
			{  
                FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write);
                StreamWriter sWriter = new StreamWriter(fs);
       
                // On the server the outgoing message is the response; on a client it would be the
                // request.
                string type = message is SoapServerMessage ? "SoapResponse" : "SoapRequest";
       
                sWriter.WriteLine(type + " at " + DateTime.Now);
                sWriter.Flush();
                sWriter.WriteLine(sto);
                sWriter.Flush();
                sWriter.Close();
            }
            TextWriter writerStream = new StreamWriter(oldStream);
            // WriteLine appends a line break after the message, so the bytes sent are the
            // serialized text plus a newline.
            writerStream.WriteLine(sto);
            writerStream.Flush();
            // Rewound so any later reader of newStream starts at the beginning.
            newStream.Position = 0;
        }
        public void WriteInput(SoapMessage message)
        {
            StreamWriter writer = null;
            string stio="";
            // Copy leaves newStream positioned at its end, so it is rewound before reading and
            // again before handing it to the deserializer.
            Copy(oldStream, newStream);
            newStream.Position = 0;
            TextReader rstream = new StreamReader(newStream);
            stio = rstream.ReadToEnd();
            rstream.Close();
            // The framework deserializes from newStream, so it must start at position 0.
            newStream.Position = 0;
            if ((filename != null) &&
                filename.CompareTo("") != 0 && TraceExtensionHelper.Enabled == true)
            {   
                FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(fs);

                string type = message is SoapServerMessage ? "SoapRequest" : "SoapResponse";

                writer.WriteLine(type + " at " + DateTime.Now);                    
                writer.Flush();
                writer.WriteLine(stio);
                writer.Flush();
                writer.Close();
            }
        }
        void Copy(Stream from, Stream to)
        {
            TextReader reader = new StreamReader(from);
            TextWriter writer = new StreamWriter(to);
            // ReadToEnd decodes as UTF-8 by default, and WriteLine adds a trailing newline to the
            // copied message.
            writer.WriteLine(reader.ReadToEnd());
            writer.Flush();
            // Closing the reader closes the source stream too; only the writer is left open so
            // `to` stays usable.
            reader.Close();
        }
	}
	[AttributeUsage(AttributeTargets.Method)]
	public class TraceExtensionAttribute : SoapExtensionAttribute 
	{
		/// <summary>
		/// Default used only when the attribute has no Filename set; Initialize never reads it.
		/// </summary>
		string filename = @"c:\log.txt";
        int priority;

        // The type of the SOAP extension this attribute applies.
        public override Type ExtensionType 
        {
            get 
            {
                return typeof(TraceExtension);
            }
        }

        // The priority indicates a relative priority ordering between
        // multiple SoapExtensions configured for the same XML Web service method.
        // Lower values have a higher priority and are called closer to the actual
        // XML Web service method implementation.
        public override int Priority 
        {
            get 
            {
                return priority;
            }
            set 
            {
                priority= value;
            }
        }

        // Implement the Filename property to get and set the filename to write
        // the SOAP request and SOAP response to.
        public string Filename 
        {
            get 
            {
                return filename;
            }
            set 
            {
                filename = value;
            }
        }
	}
    // extending the memory stream class for closing the stream 
    public class ExtMemoryStream : MemoryStream
    {
        //overriding the close() method which is in stream class
        [Obsolete("This method does not close the Stream.")]
        public override void Close()
        {
        }
        //calling the mwthod by passing a boolean variable
        public void Close(bool close)
        {
            if (close)
                base.Close();
        }
        /// <summary>
        /// This hides rather than overrides Dispose, so it runs only when called on an
        /// ExtMemoryStream reference, not through Stream or IDisposable.
        /// </summary>
        public void Dispose()
        {
            base.Close();
            base.Dispose();
        }
    }
    // Helper to get the config values.
    public class TraceExtensionHelper
    {
        public TraceExtensionHelper()
        {
        }
        /// <summary>
        /// Static fields are shared by every request in the application domain, so setting them
        /// switches tracing for all services at once.
        /// </summary>
        public static string filename="";
        public static bool enabled=false;

        // filename property for the SOAP Trace extension. It sets
        // and gets the value from a static field. 
        public static string FileName 
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        // Enable or disable the extension.
        public static bool Enabled 
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }
    }
}
