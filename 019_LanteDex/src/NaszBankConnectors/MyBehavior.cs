/*
 * Logs the SOAP traffic of a client endpoint. MyBehavior, when attached to an endpoint, registers
 * a MyMessageInspector carrying the same folder path and bank label. The inspector then prints
 * each outgoing request and incoming reply to the console and appends it to an XML file under the
 * path's Service subfolder.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;


namespace NaszBankConnectors
{
    public class MyBehavior : IEndpointBehavior
    {

        private string _sSciezka = "";
        private string _sBank = "";

        public MyBehavior(string sSciezka, string sBank)
        {
            _sSciezka = sSciezka;
            _sBank = sBank;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Only the client runtime gets the inspector; the dispatch side is left untouched.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new MyMessageInspector(_sSciezka, _sBank));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {

        }

        public void Validate(ServiceEndpoint endpoint)
        {
            return;
        }

    }



    public class MyMessageInspector : IClientMessageInspector
    {
        private string _sSciezka = "";
        private string _sBank = "";

        public MyMessageInspector(string sSciezka, string sBank)
        {
            _sSciezka = sSciezka;
            _sBank = sBank;

        }


        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // CreateDirectory does nothing if the folder already exists, so calling it on every
            // message is harmless.
            System.IO.Directory.CreateDirectory(_sSciezka + "\\Service");

            Console.WriteLine("Received the following reply: '{0}'", reply.ToString());

            // The name comes from culture-formatted DateTime.Now with '-', ':' and '/' removed, so
            // spaces remain and replies within the same second append to one file.
            System.IO.File.AppendAllText(_sSciezka + "\\Service\\" + _sBank + DateTime.Now.ToString().Replace("-", string.Empty).Replace(":", string.Empty).Replace("/", string.Empty) + "Response.xml", reply.ToString());

        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            System.IO.Directory.CreateDirectory(_sSciezka + "\\Service");

            Console.WriteLine("Sending the following request: '{0}'", request.ToString());

            System.IO.File.AppendAllText(_sSciezka + "\\Service\\" + _sBank + DateTime.Now.ToString().Replace("-", string.Empty).Replace(":", string.Empty).Replace("/", string.Empty) + "Request.xml", request.ToString());

            // This null arrives as correlationState in AfterReceiveReply, which ignores it.
            return null;
        }
    }
}
