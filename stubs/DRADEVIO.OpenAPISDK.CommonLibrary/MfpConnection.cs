// Stand-in for the OpenAPI client connection of the DRADEVIO OpenAPI SDK (a device SDK that can't be had
// here): the SDK stand-ins send each device operation to the MFP stand-in (stubs/DradevioMfp) at the
// device's address and OpenAPI port, with their SSL choice, device login and function version, and read
// its answer: result Ack, Nack (the device refused: code, description) or Fault (no answer).
namespace DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel
{
    /// <summary>An application registered on a device, as its application list shows it.</summary>
    public class MfpApplication
    {
        public int No;
        public string ID = string.Empty;
        public string Name = string.Empty;
        public string Node = string.Empty;
        /// <summary>Function type code: 3 PullPrint, 4 JobManagement, 5 Authentication, 9 PullPrint Browser...</summary>
        public string ApplicationType = string.Empty;
        public string Major = string.Empty;
        public string Minor = string.Empty;
        /// <summary>The settings the application was registered with, as an MfpMessage of the SDK's object.</summary>
        public string Setting;
    }

    /// <summary>How an SDK stand-in reaches one MFP.</summary>
    public class MfpConnection
    {
        public readonly string IPAddress;
        public readonly int Port;
        public readonly bool Ssl;
        public int Timeout = 30000;
        /// <summary>The device login of the request ("Admin", "LogAdmin") and its password; null for none.</summary>
        public string UserName;
        public string Password;
        /// <summary>The function version the request speaks, "type.major.minor"; null for none.</summary>
        public string FunctionVersion;

        public MfpConnection(string ipAddress, int port, bool ssl)
        {
            IPAddress = ipAddress;
            Port = port;
            Ssl = ssl;
        }

        /// <summary>Sends the operation with its values and returns the device's answer.</summary>
        public MfpMessage Call(string operation, MfpMessage request)
        {
            request["ssl"] = Ssl.ToString();
            if (UserName != null)
                request["user"] = UserName;
            if (Password != null)
                request["password"] = Password;
            if (FunctionVersion != null)
                request["function"] = FunctionVersion;
            MfpMessage answer = MfpLink.Post(null, IPAddress, Port, "/" + operation, request, Timeout);
            if (answer != null && answer["result"] != null)
                return answer;
            answer = new MfpMessage();
            answer["result"] = "Fault";
            answer["code"] = "Timeout";
            answer["description"] = "No answer from " + IPAddress + ":" + Port + ".";
            return answer;
        }

        public MfpMessage Call(string operation)
        {
            return Call(operation, new MfpMessage());
        }
    }
}
