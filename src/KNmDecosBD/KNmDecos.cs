using System;
using System.Runtime.InteropServices;
using Midas;

namespace KNmDecosBD
{
    /// <summary>
    /// Clase que permite apuntar al WCF, atraves de los metodos del appserver.
    /// </summary>
    [Guid("29171BCA-7541-4BD9-8C76-A0CFFC4B62F7")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("KNmDecosBD.KNmDecos")]
    public class KNmDecos : IKNmDecos, IAppServer, IDisposable
    {
        /// <summary>
        /// Channel used by every call. Set_Appserver replaces it, including the reconnect that
        /// InicializaServer runs inside a failed call.
        /// </summary>
        private ServiceReference.IKNmDecosWCF com;
        /// <summary>
        /// Text placed after the exception type name when a communication or timeout failure is
        /// reported without a retry.
        /// </summary>
        private String Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        /// <summary>
        /// Used only where a timeout is not retried because the server may have applied the
        /// operation.
        /// </summary>
        private String TimeoutMessage = "El servidor no respondio a tiempo y pudo haber aplicado la operacion: verifiquela antes de repetirla";
        /// <summary>
        /// Last login input, kept by ProgramLogin so a reconnect can log in again with the same
        /// data.
        /// </summary>
        private object g_data_in;
        private object g_data_out;
        private string g_Txterror;
        /// <summary>
        /// Endpoint kept by Set_Appserver so InicializaServer can rebuild the channel against the
        /// same server and port.
        /// </summary>
        private string g_ip;
        private string g_puerto;

        /// <summary>
        /// Creates an unconnected instance for COM; Set_Appserver must run before any other member,
        /// since every call goes through com, which stays null until then.
        /// </summary>
        public KNmDecos()
        {
        }

        /// <summary>
        /// Rebuilds the channel with the stored endpoint and replays the stored login. The contract
        /// requires sessions, so a new channel is a new session and needs the login again before a
        /// call is retried.
        /// </summary>
        private void InicializaServer()
        {
            Set_Appserver(g_ip, g_puerto);
            // A login result of 1 becomes a COMException with the server's error text.
            // ProgramLogin returns 0 on communication and timeout failures, so those do not throw
            // here.
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1)
            {
                throw new System.Runtime.InteropServices.COMException(g_Txterror);
            }
        }

        /// <summary> 
        /// Inicializacion de conexion con el WCF.
        /// <param name="ip">Ip del servidor que se desea conectar.</param>
        /// </summary>
        public void Set_Appserver(string ip,string puerto)
        {
            g_ip = ip;
            g_puerto = puerto;

            // The endpoint is stored before the channel is built, so a later reconnect reuses it.
            com = new KactusDiscovery.ServiceWrapper<KNmDecosBD.ServiceReference.IKNmDecosWCF>(ip, puerto).Channel;
        }
        #region IAppServer Members

        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Aplica los datos ingresados en un cds a las tablas correspondientes.
        /// </summary>
        /// <param name="ProviderName">Proveedor de datos.</param>
        /// <param name="Delta">datos ingresados.</param>
        /// <param name="MaxErrors">Maximo numero de errores que debe presentar el metodo.</param>
        /// <param name="ErrorCount">Numero de errores que a presentado el objeto.</param>
        /// <param name="OwnerData">Parametros que se envian al procedimiento almacenado para ayudar a 
        /// completar la aplicación de las actualizaciones</param>
        /// <returns></returns>
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            try
            {
                // ErrorCount and OwnerData come from the service; on the retry path the second
                // call sets them again.
                object result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (result == null)
                {
                    // A null result goes back as DBNull, which COM interop hands over as a Null
                    // variant rather than an Empty one.
                    return DBNull.Value;
                }
                else
                {
                    return result;
                }
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                // FaultException derives from CommunicationException, so this catch must stay
                // above that one; otherwise a server fault would trigger a reconnect and a second
                // apply of the same delta.
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.ServiceModel.CommunicationException)
            {
                // After reconnecting, the update is sent once more; this retry sits outside the
                // try, so a second failure reaches the caller as is, not wrapped in a
                // COMException.
                InicializaServer();
                object result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (result == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return result;
                }
            }
            //Se captura la excepcion para reiniciar el servicio; no se ejecuta nuevamente, pues el servidor pudo haberla aplicado, y se informa al cliente.
            catch (System.TimeoutException e)
            {
                // A timeout still resets the channel, but the update is not resent, since the
                // server may already have applied it; TimeoutMessage tells the caller to check
                // before repeating it.
                InicializaServer();
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + TimeoutMessage);
            }
                catch(System.Exception ex)
                {
                // Any other failure is reported with the exception's full type name directly in
                // front of its message.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
            }

        /// <summary>
        /// Retorna el conjunto de datos provistos por el proveedor especificado en el parámetro providerName.
        /// </summary>
        /// <param name="ProviderName"></param>
        /// <param name="Count">Parametro de entrada/salida. Al entrar, específica el número de paquetes o páginas de registros del conjunto de datos que irán al cliente. 
        /// Al salir, contiene el número de paquetes que se han transportado en esta llamada</param>
        /// <param name="RecsOut">Parámetro de entrad/salida. Al entrar, específica el número total de registros que se desean del conjunto de datos. Al salir, 
        /// contiene el número total de registros devueltos.</param>
        /// <param name="Options">Parámetro de entrad/salida. Al entrar, especifica objetos combinados que gobiernan las características de la operación de la obtención. Al salir, 
        /// indica que se ha truncado el conjunto de datos.</param>
        /// <param name="CommandText">Parámetro de entrada/salida. Al entrar, específica el texto del comando (SQL) que estipula el conjunto de datos que se va a s
        /// No hay ningún problema en pasar un null o un string vacío. Al salir, contiene el comando enviado al servidor de aplicaciones. Esto es especialmente útil 
        /// si no se cuenta con el control sobe le comando enviado.</param>
        /// <param name="Params">Argumentos de entrada al procedimiento almacenado.</param>
        /// <param name="OwnerData">Parámetro de entrada/salida. Al entrar, contiene valores adicionales encapsulados que se puede usar para pasar parámetros adicionales. 
        /// Al salir, contiene campos adicionales que parte del paquete de datos que fluyen hacia el cliente. Estos valores se puedne usar para pasar parámetros 
        /// adicionales en ambos sentidos.</param>
        /// <returns></returns>
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            // A null command is sent as an empty string.
            if (CommandText == null)
            {
                CommandText = "";
            }
            // DBNull parameters become an empty string, which the next step wraps into a
            // one-element array.
            if (Params is DBNull)
            {
                Params = "";
            }

            object[] p_data_in;
            // The service takes an object[]; an array passes as is and any single value is
            // wrapped, so 5 becomes { 5 } and DBNull becomes { "" }.
            if ((Params is object[]) && (!(Params is DBNull)))
            {
                p_data_in = (object[])Params;
            }
            else
            {
                p_data_in = new object[1];
                p_data_in[0] = Params;
            }
            try
            {
                object result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref p_data_in, ref OwnerData);
                // Params goes back to the caller as an empty string, not as the array the service
                // may have changed through ref.
                Params = "";
                return result;
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                object result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref p_data_in, ref OwnerData);
                Params = "";
                return result;
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.TimeoutException)
            {
                // Unlike AS_ApplyUpdates, a timeout here is retried once after reconnecting; the
                // retry is outside the try and its own failure is not wrapped.
                InicializaServer();
                object result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref p_data_in, ref OwnerData);
                Params = "";
                return result;
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }

        }

        /// <summary>
        /// Ejecuta la solicitud en el proveedor en el parámetro providerName.
        /// </summary>
        /// <param name="ProviderName">Proveedor de datos.</param>
        /// <param name="Data">Array de valores variantes.</param>
        /// <returns></returns>
        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] p_data_in;
            // Data must be DBNull or an object[]; DBNull is sent as { "" }. The cast sits before
            // the try, so another type surfaces as InvalidCastException, not as a COMException.
            if (!(Data is DBNull))
            {
                p_data_in = (object[])Data;
            }
            else
            {
                p_data_in = new object[1];
                p_data_in[0] = "";
            }
            try
            {
                return com.AS_DataRequest(ProviderName, p_data_in);
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                // Retried once after reconnecting; the retry is outside the try, so its own
                // failure is not wrapped in a COMException.
                return com.AS_DataRequest(ProviderName, p_data_in);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                // Timeouts are neither retried nor followed by a reconnect; the caller gets the
                // type name followed by Message.
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Retorna la lista de nombres de los proveedores del procedimiento almacenado.
        /// </summary>
        /// <returns></returns>
        public object AS_GetProviderNames()
        {
            try
            {
                // Like the other read calls, this one reconnects and retries once on a
                // communication failure but reports a timeout without retrying.
                return com.AS_GetProviderNames();
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Retorna los valores actuales de los parámetros para el conjunto de datos o procedimiento almacenado.
        /// </summary>
        /// <param name="ProviderName">Proveedor de datos.</param>
        /// <param name="OwnerData">Parámetro de entrada/salida. Al entrar, contiene valores adicionales encapsulados que se puede usar para pasar parámetros adicionales. (Optional) Variant. Al salir, 
        /// contiene campos adicionales que parte del paquete de datos que fluyen hacia el cliente. Estos valores se puedne usar para pasar parámetros 
        /// adicionales en ambos sentidos.</param>
        /// <returns></returns>
        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Indica al servidor de aplicaciones que lleve a cabo la acción especificada en el registro situado en el conjunto de datos del alma del servidor de aplicaciones
        /// </summary>
        /// <param name="ProviderName">Proveedor de datos.</param>
        /// <param name="Row">Valor de entrada. Especifica la fila para la que se está solicitando el estado</param>
        /// <param name="RequestType"> Valor de entrada. Define la acción que se está pidiendo</param>
        /// <param name="OwnerData">Parámetro de entrada/salida. Al entrar, contiene valores adicionales encapsulados que se puede usar para pasar parámetros adicionales. (Optional) Variant. Al salir, 
        /// contiene campos adicionales que parte del paquete de datos que fluyen hacia el cliente. Estos valores se puedne usar para pasar parámetros 
        /// adicionales en ambos sentidos.</param>
        /// <returns></returns>
        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.ServiceModel.CommunicationException )
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Envía una o mas instrucciones de ejecución al aplicativo.
        /// </summary>
        /// <param name="ProviderName">Proveedor de datos.</param>
        /// <param name="CommandText">Parámetro de entrada/salida. Al entrar, específica el texto del comando (SQL) que estipula el conjunto de datos que se va a s.
        /// No hay ningún problema en pasar un null o un string vacío. Al salir, contiene el comando enviado al servidor de aplicaciones. Esto es especialmente útil 
        /// si no se cuenta con el control sobe le comando enviado.</param>
        /// <param name="Params"> Argumentos de entrada al procedimiento almacenado.</param>
        /// <param name="OwnerData">Parámetro de entrada/salida. Al entrar, contiene valores adicionales encapsulados que se puede usar para pasar parámetros adicionales. (Optional) Variant. Al salir, 
        /// contiene campos adicionales que parte del paquete de datos que fluyen hacia el cliente. Estos valores se puedne usar para pasar parámetros 
        /// adicionales en ambos sentidos.</param>
        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
                //Se captura la excepcion de comunicacion y se lanza un mensaje.
            catch (System.ServiceModel.CommunicationException e)
            {
                // AS_Execute neither reconnects nor retries on a communication failure; the caller
                // only gets the exception's message.
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        #endregion

        #region IKNmDecos_CSharp Members

        /// <summary>
        /// Se autentica al usuario dentro de la aplicación, optimizando procesos.
        /// </summary>
        /// <param name="p_data_in"> Datos de entrada.</param>
        /// <param name="p_data_out"> DataOut Datos de salida.</param>
        /// <param name="p_txtError"> Texto de error.</param>
        /// <returns></returns>
        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                // The input is stored before the call, so InicializaServer replays it on every
                // reconnect, even when this login fails.
                g_data_in = p_data_in;
                // The input must be an object[]; the cast is inside the try, so another type comes
                // back as a COMException carrying the cast error's message.
                object[] p_data_in_in = (object[])p_data_in;
                object[] p_data_out_out;
                int result = com.ProgramLogin(p_data_in_in, out p_data_out_out, out p_txtError);
                p_data_out = p_data_out_out;
                return result;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion y se devuelve el error
            catch (System.ServiceModel.CommunicationException e)
            {
                // Communication and timeout failures do not throw: the caller gets 0, the
                // exception text in p_txtError, and a boxed 0 instead of an array in p_data_out.
                p_data_out = 0;
                p_txtError = e.Message;
                return 0;
            }
            //Se captura la excepcion y se devuelve el error
            catch (System.TimeoutException e)
            {
                p_data_out = 0;
                p_txtError = e.Message;
                return 0;
            }
            catch (System.Exception e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
        }

        /// <summary>
        /// Este metodo obtiene del servidor los datos por medio de un SP.
        /// </summary>
        /// <param name="pDataIN"> Datos de entrada.</param>
        /// <param name="pDataOUT"> Datos de salida.</param>
        /// <returns></returns>
        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] p_data_in;
            // DBNull input is sent as { "" }; anything else must be an object[], and this cast
            // sits outside the try.
            if (pDataIN is System.DBNull)
            {
                p_data_in = new object[1];
                p_data_in[0] = "";
            }
            else
            {
                p_data_in = (object[])pDataIN;
            }
            try
            {
                object[] p_data_out;
                int result = com.Generic(p_data_in, out p_data_out);
                pDataOUT = p_data_out;
                return result;
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion de comunicacion y se informa al cliente
            catch (System.ServiceModel.CommunicationException e)
            {
                // Generic neither reconnects nor retries; both communication and timeout failures
                // are reported with Message.
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }

        }

        /// <summary>
        /// Se recupera la fecha del servidor
        /// </summary>
        /// <returns></returns>
        public System.DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion de comunicacion y se informa al cliente
            catch (System.ServiceModel.CommunicationException e)
            {
                // Reported as type name, two spaces and Message, so a timeout reads
                // "System.TimeoutException" followed by two spaces and the text of Message.
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Se actualizan las salidas por cada programa de la solucion.
        /// </summary>
        /// <param name="pStCodProg"> Codigo del Progama.</param>
        public void ActualizarSalidas(string pStCodProg)
        {
            // No reconnect or retry here; every failure becomes a COMException.
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion de comunicacion y se informa al cliente
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Busca la ruta del programa.
        /// </summary>
        /// <param name="pArrPrograma"> Arreglo donde se almacena el programa.</param>
        /// <param name="pStParams"> Paremetros de entrada.</param>
        /// <param name="pStTipUsua"> Tipo de usuario.</param>
        /// <param name="pStCodUsua"> codigo de usuario.</param>
        /// <param name="pDataOUT"> variable de salida que propaga el conjunto.</param>
        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                // pArrPrograma must be an object[]; the cast is inside the try, so another type is
                // reported as a COMException.
                object[] p_data_in = (object[])pArrPrograma;
                object[] p_data_out;
                com.BuscarPathProgramaArreglo(p_data_in, pStParams, pStTipUsua, pStCodUsua, out p_data_out);
                pDataOUT = p_data_out;
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion de comunicacion y se informa al cliente
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Se genera el requerimiento de material o RMT
        /// </summary>
        /// <param name="pDataIN"> Datos de entrada.</param>
        public int GenerarRMT(object pDataIN)
        {
            try
            {
                // The same object[] rule applies to pDataIN, and a wrong type is also reported as
                // a COMException.
                object[] p_data_in = (object[])pDataIN;
                return com.GenerarRMT(p_data_in);
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion de comunicacion y se informa al cliente
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Se asigna la empresa de acuerdo al usuario logueado.
        /// </summary>
        /// <param name="pDataIN">Datos de entrada.</param>
        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                object[] p_data_in = (object[])pDataIN;
                com.AsignaEmpresa(p_data_in);
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion de comunicacion y se informa al cliente
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            //Se captura la excepcion por tiempo de espera y se informa al cliente.
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Se ejecuta un SQL para guardar datos.
        /// </summary>
        /// <param name="pDataIN"> Datos de entrada.</param>
        /// <param name="pDataOUT"> Datos de salida.</param>
        /// <param name="pStError"> TxtError.</param>
        /// <returns></returns>
        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            try
            {
                object[] p_data_in = (object[])pDataIN;
                object[] p_data_out;
                int result = com.EjecutarSQL(p_data_in, out p_data_out, out pStError);
                pDataOUT = p_data_out;
                return result;
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.ServiceModel.CommunicationException)
            {
                // On a communication failure the SQL is sent once more after reconnecting; the
                // input is cast again because the try's local is out of scope here.
                InicializaServer();
                object[] p_data_in = (object[])pDataIN;
                object[] p_data_out;
                int result = com.EjecutarSQL(p_data_in, out p_data_out, out pStError);
                pDataOUT = p_data_out;
                return result;
            }
            //Se captura la excepcion para reiniciar el servicio; no se ejecuta nuevamente, pues el servidor pudo haberla aplicado, y se informa al cliente.
            catch (System.TimeoutException e)
            {
                // A timeout resets the channel but the SQL is not resent, since the server may
                // have run it; the caller gets TimeoutMessage and must check before repeating.
                InicializaServer();
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + TimeoutMessage);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Se manda a ejecutar una postulacion o proceso.
        /// </summary>
        /// <param name="pDataIn"> Datos de entrada.</param>
        /// <param name="pDataOut"> Datos de Salida.</param>
        /// <param name="pStError"> TxtError.</param>
        /// <returns></returns>
        public int Procesar(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] p_data_in = (object[])pDataIn;
                object[] p_data_out;
                int result = com.Procesar(p_data_in, out p_data_out, out pStError);
                pDataOut = p_data_out;
                return result;
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion y se devuelve el error
            catch (System.ServiceModel.CommunicationException e)
            {
                // Procesar neither reconnects nor retries; it returns 0 with the exception text in
                // pStError and a boxed 0 in pDataOut, the same shape as ProgramLogin.
                pDataOut = 0;
                pStError = e.Message;
                return 0;
            }
            //Se captura la excepcion y se devuelve el error
            catch (System.TimeoutException e)
            {
                pDataOut = 0;
                pStError = e.Message;
                return 0;
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Se llama para hacer el avance del progreso del proceso que se esta ejecutando.
        /// </summary>
        /// <param name="pDataIn"> Datos de entrada.</param>
        /// <param name="pDataOut"> Datos de salida.</param>
        /// <param name="pStError"> TxtError.</param>
        /// <returns></returns>
        public int Progreso(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] p_data_in = (object[])pDataIn;
                object[] p_data_out;
                int result = com.Progreso(p_data_in, out p_data_out, out pStError);
                pDataOut = p_data_out;
                return result;
            }
            // A pesar de realizar las acciones anteriores, el hecho de no estar conectado a la base de datos según el mensaje 
            // que devuelve el catch acarreando el contexto de la variable que se analize
            //
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            //Se captura la excepcion para reiniciar el servicio, una vez reiniciado se ejecuta nuevamente.
            catch (System.ServiceModel.CommunicationException)
            {
                // Unlike Procesar, Progreso retries once after reconnecting on both communication
                // failures and timeouts.
                InicializaServer();
                object[] p_data_in = (object[])pDataIn;
                object[] p_data_out;
                int result = com.Progreso(p_data_in, out p_data_out, out pStError);
                pDataOut = p_data_out;
                return result;
            }
            //Se captura la excepcion para reiniciar el servicio , una vez reiniciado se ejecuta nuevamente.
            catch (System.TimeoutException)
            {
                InicializaServer();
                object[] p_data_in = (object[])pDataIn;
                object[] p_data_out;
                int result = com.Progreso(p_data_in, out p_data_out, out pStError);
                pDataOut = p_data_out;
                return result;
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        #endregion
        /// <summary>
        /// Metodo que libera recursos
        /// </summary>
        public void Dispose()
        {
            // Does nothing when Set_Appserver never ran.
            if (com != null)
            {
                // WCF channel proxies also implement IClientChannel, which exposes State, Close
                // and Abort.
                System.ServiceModel.IClientChannel channel = (System.ServiceModel.IClientChannel)com;
                // Close on a faulted channel throws, so a faulted channel is aborted instead.
                if (channel.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    channel.Abort();
                }
                else
                {
                    channel.Close();
                }
            }
        }
    }
}
