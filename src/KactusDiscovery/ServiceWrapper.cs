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
        /// <param name="valueA">IP del servidor.</param>
        /// <param name="valueB">Puerto del servidor.</param>
        public ServiceWrapper(string valueA, string valueB)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.Transport),
                new EndpointAddress("net.tcp://" + valueA + ":" + valueB + "/" + typeof(T).Name));
            Channel = factory.CreateChannel();
        }
    }
}
