using System;
using System.ServiceModel;
using AppServer;
using KNmDecosBD;

namespace KNmDecosBD.Tests
{
    // Abre el stand-in del servidor de aplicaciones en un puerto propio de cada clase de pruebas.
    public class Servidor : IDisposable
    {
        /// <summary>
        /// The port never changes across restarts, so clients that are already open keep a valid
        /// address.
        /// </summary>
        public readonly int Puerto;
        public ServiceHost Host;

        protected Servidor(int puerto)
        {
            Puerto = puerto;
            Host = ServidorKactus.Iniciar(puerto);
        }

        // Crea KNmDecos como un cliente COM y, si se da el usuario, hace el login.
        public KNmDecos Conectar(string usuario)
        {
            KNmDecos decos = new KNmDecos();
            decos.Set_Appserver("127.0.0.1", Puerto.ToString());
            // Only null skips the login; "" is still sent and rejected. The login result is not
            // checked.
            if (usuario != null)
            {
                object salida;
                string error;
                decos.ProgramLogin(new object[] { usuario }, out salida, out error);
            }
            return decos;
        }

        // Cierra el host y abre uno nuevo en el mismo puerto: las sesiones abiertas se caen.
        public void Reiniciar()
        {
            Host.Close();
            Host = ServidorKactus.Iniciar(Puerto);
        }

        // Cierra el host mientras corre la accion y luego lo abre de nuevo.
        public void Detenido(Action accion)
        {
            Host.Close();
            try
            {
                accion();
            }
            finally
            {
                // Reopened in finally, so later tests find a host even when the action's asserts
                // fail.
                Host = ServidorKactus.Iniciar(Puerto);
            }
        }

        public void Dispose()
        {
            // Closes the current host, which Reiniciar or Detenido may have replaced.
            Host.Close();
        }
    }

    public class ServidorLlamadas : Servidor { public ServidorLlamadas() : base(18931) { } }
    public class ServidorReglas : Servidor { public ServidorReglas() : base(18932) { } }
}
