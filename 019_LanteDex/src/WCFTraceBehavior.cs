/*
 * Adds a message inspector to a WCF client endpoint. ApplyClientBehavior registers the inspector
 * when the client runtime is built. After that, each outgoing request is written to a file and
 * each reply is printed to the console. The other IEndpointBehavior members are empty, so the
 * binding and the dispatch side are left unchanged.
 */
using System;
using System.IO;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;

namespace LanteDex
{
    public class WCFTraceBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }
        public void ApplyClientBehavior(ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new MyMessageInspector());
        }
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        { }
        public void Validate(ServiceEndpoint endpoint)
        { }
    }

    public class MyMessageInspector : IClientMessageInspector
    {
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            Console.WriteLine("Received the following reply: '{0}'", reply.ToString());
        }
        public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            // Will dump output to a file, but can just as easy Console.WriteLine()
            try
            {
                // The file is overwritten on each call, so only the latest request remains. If the
                // directory is missing, DirectoryNotFoundException (an IOException) is raised, and
                // the catch below reports it.
                File.WriteAllText("C:/TWMP/dump.xml", request.ToString());
            }
            catch (IOException ex)
            {
                Console.WriteLine("Could not write request dump: {0}", ex.Message);
            }
            // Returning null means AfterReceiveReply gets null as correlationState, and that
            // method does not use it.
            return null;
        }
    }
}
