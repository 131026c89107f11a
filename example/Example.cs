/*
 * Runs a command-line client against the Kactus application server through one KNmDecos, disposed
 * at the end. Host and port come from the first two arguments and the optional third is the login
 * user. After the login it sets a company, stores two UTF-8 packets under one provider, reads them
 * back, calls Generic and prints the server date.
 */
using System;
using System.Text;
using KNmDecosBD;

// Hace la parte de un cliente COM de Kactus: Example HOST PUERTO USUARIO
public static class Example
{
    public static void Main(string[] args)
    {
        using (KNmDecos decos = new KNmDecos())
        {
            decos.Set_Appserver(args[0], args[1]);
            object datosLogin;
            string error;
            int resultado = decos.ProgramLogin(new object[] { args.Length > 2 ? args[2] : "" }, out datosLogin, out error);
            Console.WriteLine("ProgramLogin: " + resultado + " " + error);
            if (resultado != 0)
            {
                return;
            }
            decos.AsignaEmpresa(new object[] { "EMPRESA01" });

            object ownerData = "";
            int errores;
            decos.AS_ApplyUpdates("Empleados", Encoding.UTF8.GetBytes("Ana;"), -1, out errores, ref ownerData);
            decos.AS_ApplyUpdates("Empleados", Encoding.UTF8.GetBytes("Luis;"), -1, out errores, ref ownerData);
            object parametros = DBNull.Value;
            int registros;
            object paquete = decos.AS_GetRecords("Empleados", -1, out registros, 0, null, ref parametros, ref ownerData);
            Console.WriteLine("AS_GetRecords: " + registros + " registros: " + Encoding.UTF8.GetString((byte[])paquete));

            object salida;
            decos.Generic(new object[] { "SP_CONSULTA", 1 }, out salida);
            Console.WriteLine("Generic: " + string.Join(", ", (object[])salida));
            Console.WriteLine("BuscarFechaServidor: " + decos.BuscarFechaServidor());
        }
    }
}
