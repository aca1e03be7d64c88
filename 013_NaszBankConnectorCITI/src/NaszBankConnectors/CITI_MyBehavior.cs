/*
 * Logs every outgoing WCF request and incoming reply of a client endpoint to the console and to
 * files under the given path. MyBehavior holds the folder and bank strings and hands them to a
 * MyMessageInspector it registers in ApplyClientBehavior; its other interface members do nothing.
 * Each message lands in a file under the Service subfolder, named from the bank string, the
 * current time and a Request or Response suffix.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Windows.Forms;

namespace NaszBankConnectors
{
    public class MyBehavior : IEndpointBehavior
    {
        string _sSciezka = "";
        string _sBank = "";

        public MyBehavior(string sSciezka, string sBank)
        {
            this._sSciezka = sSciezka;
            this._sBank = sBank;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint,
        BindingParameterCollection bindingParameters)
        { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint,
        ClientRuntime clientRuntime)
        {
            // The inspector is added to the client runtime's inspector list, so it sees every
            // message on the client side of this endpoint.
            clientRuntime.MessageInspectors.Add(new MyMessageInspector(_sSciezka, _sBank));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint,
        EndpointDispatcher endpointDispatcher)
        { }

        public void Validate(ServiceEndpoint endpoint)
        { }
    }

    public class MyMessageInspector : IClientMessageInspector
    {
        string _sSciezka = "";
        string _sBank = "";

        public MyMessageInspector(string sSciezka, string sBank)
        {
            this._sSciezka = sSciezka;
            this._sBank = sBank;

        }

        public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
        {
            // The folder is created on each message, which does nothing when it already exists.
            System.IO.Directory.CreateDirectory(_sSciezka + @"\Service");
            Console.WriteLine("Received the following reply: '{0}'", reply.ToString());

            System.IO.File.AppendAllText(
            _sSciezka + @"\Service\" + _sBank + DateTime.Now.ToString().Replace("-", string.Empty).Replace(":", string.Empty).Replace("/", string.Empty) + "Response.xml",
            reply.ToString());

        }

        public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel)
        {
            System.IO.Directory.CreateDirectory(_sSciezka + @"\Service");
            Console.WriteLine("Sending the following request: '{0}'", request.ToString());

            System.IO.File.AppendAllText(
            _sSciezka + @"\Service\" + _sBank + DateTime.Now.ToString().Replace("-", string.Empty).Replace(":", string.Empty).Replace("/", string.Empty) + "Request.xml",
            request.ToString());

            // No correlation state is needed, since AfterReceiveReply does not use it.
            return null;
        }
    }
}
