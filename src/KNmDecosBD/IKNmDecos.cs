using System;
using System.Runtime.InteropServices;

namespace KNmDecosBD
{
    /// <summary>
    /// Clase que permite apuntar al WCF, atraves de los metodos del appserver.
    /// </summary>
    [Guid("EABDEBB1-CD08-4599-915D-0A6338427CBF")]
    [ComVisible(true)]
    public interface IKNmDecos
    {
        #region IKNmDecos_CSharp Members
        /// <summary>
        /// Redirige la IP del servidor.
        /// </summary>
        /// <param name="ip">IP del servidor</param>
        void Set_Appserver(string ip, string puerto);
        /// <summary>
        /// Implementations report communication and timeout failures as a return of 0 with the
        /// exception text in p_txtError, not as an exception, so callers must check the text as
        /// well.
        /// </summary>
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        int Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        int GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
        /// <summary>
        /// Procesar reports communication and timeout failures in the same way as ProgramLogin.
        /// </summary>
        int Procesar(object pDataIn, out object pDataOut, out string pStError);
        int Progreso(object pDataIn, out object pDataOut, out string pStError);
        #endregion
    }
}
