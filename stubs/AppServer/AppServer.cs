// Stand-in: el servidor de aplicaciones de Kactus (el servicio WCF detras de IKNmDecosWCF), que es un host
// y no se reconstruye. Atiende el contrato en net.tcp://127.0.0.1:PUERTO/IKNmDecosWCF y responde lo que
// calcula de lo que se le envia, para que KNmDecos corra de punta a punta.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using KNmDecosBD.ServiceReference;

namespace AppServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class ServidorKactus : IKNmDecosWCF
    {
        // Registros de cada proveedor, comunes a todas las sesiones.
        private static readonly Dictionary<string, List<byte[]>> registros = new Dictionary<string, List<byte[]>>();
        private string usuario;
        private string empresa;
        private string programa;

        /// <summary>
        /// Abre el host en el puerto dado de 127.0.0.1.
        /// </summary>
        public static ServiceHost Iniciar(int puerto)
        {
            // El WCF de Mono ocupa un hilo del pool por sesion abierta: sin hilos de sobra, una sesion nueva puede quedar esperando.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            ServiceHost host = new ServiceHost(typeof(ServidorKactus));
            host.AddServiceEndpoint(typeof(IKNmDecosWCF), new NetTcpBinding(SecurityMode.Transport),
                "net.tcp://127.0.0.1:" + puerto + "/IKNmDecosWCF");
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            Iniciar(int.Parse(args[0]));
            Console.WriteLine("AppServer escuchando en net.tcp://127.0.0.1:" + args[0] + "/IKNmDecosWCF");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        // Toda operacion, menos el login, exige una sesion con usuario.
        private void Validar()
        {
            if (usuario == null)
            {
                throw new FaultException("La sesion no tiene login: ingrese primero");
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            string user = (pDataIN != null && pDataIN.Length > 0) ? Convert.ToString(pDataIN[0]) : "";
            if (user == "")
            {
                pDataOUT = new object[0];
                pStError = "El usuario no es valido";
                return 1;
            }
            usuario = user;
            pDataOUT = new object[] { user };
            pStError = "";
            return 0;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Validar();
            lock (registros)
            {
                if (!registros.ContainsKey(ProviderName))
                {
                    registros[ProviderName] = new List<byte[]>();
                }
                registros[ProviderName].Add((byte[])Delta);
            }
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Validar();
            lock (registros)
            {
                List<byte[]> lista;
                registros.TryGetValue(ProviderName, out lista);
                RecsOut = lista == null ? 0 : lista.Count;
                return lista == null ? null : lista.SelectMany(r => r).ToArray();
            }
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Validar();
            return Data.Length;
        }

        public object AS_GetProviderNames()
        {
            Validar();
            lock (registros)
            {
                return string.Join(";", registros.Keys);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Validar();
            return ProviderName;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Validar();
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Validar();
            OwnerData = CommandText;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Validar();
            pDataOUT = new object[] { usuario, empresa, programa }.Concat(pDataIN).ToArray();
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            Validar();
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Validar();
            programa = pStCodProg;
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Validar();
            pDataOUT = pArrPrograma.Concat(new object[] { pStParams, pStTipUsua, pStCodUsua }).ToArray();
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Validar();
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Validar();
            empresa = Convert.ToString(pDataIN[0]);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            return Devolver(pDataIN, out pDataOUT, out pStError);
        }

        public int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return Devolver(pDataIn, out pDataOut, out pStError);
        }

        public int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return Devolver(pDataIn, out pDataOut, out pStError);
        }

        // Devuelve los items enviados y su numero.
        private int Devolver(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Validar();
            pDataOut = pDataIn;
            pStError = "";
            return pDataIn.Length;
        }
    }
}
