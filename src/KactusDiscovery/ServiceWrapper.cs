using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Crea el canal WCF (net.tcp, con sesion y seguridad de transporte) hacia el servidor de aplicaciones de Kactus.
    /// </summary>
    /// <typeparam name="T">Contrato del servicio.</typeparam>
    public class ServiceWrapper<T>
    {
        /// <summary>
        /// Canal abierto contra el servidor.
        /// </summary>
        public T Channel { get; private set; }

        /// <summary>
        /// Arma el canal sin archivo de configuracion: un COM DLL no lo tiene.
        /// </summary>
        /// <param name="ip">IP del servidor.</param>
        /// <param name="puerto">Puerto del servidor.</param>
        public ServiceWrapper(string ip, string puerto)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.Transport),
                new EndpointAddress("net.tcp://" + ip + ":" + puerto + "/" + typeof(T).Name));
            // Nothing is sent here, so an unreachable server only shows up on the first operation.
            Channel = factory.CreateChannel();
        }
    }
}
