/*
 * Builds the web service clients the app talks to: a new client is created on every call, pointing
 * at a fixed authentication address or at the endpoint taken from Env.
 */
using BrariTec.Api;
using BrariTec.Api.Auth;
using BrariTec.Environment;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace BrariTec.Client
{
    public static class WSConf
    {
        public static BrariTecAuthenticationWSClient AuthWSClient()
        {
            BrariTecAuthenticationWSClient authWs = new BrariTecAuthenticationWSClient("", new EndpointAddress("https://auth.sample-host.example/WS/AuthenticationWS.svc"));
            return authWs;
        }

        public static WSBrariTecSoapClient SoapWSClient()
        {
            WSBrariTecSoapClient ws = new WSBrariTecSoapClient("", new EndpointAddress(Env.WS_CLIENT_SERVER_ENDPOINT));
            return ws;
        }
    }

    /// <summary>
    /// Carries no message or inner exception, so callers can only recognise it by its type.
    /// </summary>
    public class AccessDeniedException : Exception
    {
        public AccessDeniedException()
        {
        }
    }
}
