using System;
using System.Text;
using System.Runtime.InteropServices;
using KNmDecosBD;
using Xunit;

namespace KNmDecosBD.Tests
{
    // Una prueba corta por cada llamada de un cliente COM, a traves de KNmDecos y el stand-in.
    public class LlamadasTests : IClassFixture<ServidorLlamadas>
    {
        /// <summary>
        /// One fixture instance serves every test in the class, so its host stays open between
        /// tests.
        /// </summary>
        private readonly ServidorLlamadas servidor;

        public LlamadasTests(ServidorLlamadas servidor)
        {
            this.servidor = servidor;
        }

        [Fact]
        public void Set_Appserver_AbreElCanalYElLoginDevuelveElUsuario()
        {
            using (KNmDecos decos = new KNmDecos())
            {
                decos.Set_Appserver("127.0.0.1", servidor.Puerto.ToString());
                object salida;
                string error;
                Assert.Equal(0, decos.ProgramLogin(new object[] { "ana" }, out salida, out error));
                Assert.Equal(new object[] { "ana" }, (object[])salida);
                Assert.Equal("", error);
            }
        }

        [Fact]
        public void ProgramLogin_RechazadoDevuelveElCodigoYElTexto()
        {
            using (KNmDecos decos = servidor.Conectar(null))
            {
                object salida;
                string error;
                Assert.Equal(1, decos.ProgramLogin(new object[] { "" }, out salida, out error));
                Assert.Equal("El usuario no es valido", error);
            }
        }

        [Fact]
        public void AS_ApplyUpdates_Y_AS_GetRecords_GuardanYLeenLosPaquetes()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                object ownerData = "od";
                int errores;
                Assert.Equal(DBNull.Value, decos.AS_ApplyUpdates("P3", Encoding.UTF8.GetBytes("uno;"), -1, out errores, ref ownerData));
                decos.AS_ApplyUpdates("P3", Encoding.UTF8.GetBytes("dos;"), -1, out errores, ref ownerData);
                Assert.Equal(0, errores);
                Assert.Equal("od", ownerData);

                // A plain string is passed as Params, yet the test expects an empty string back
                // after the read.
                object parametros = "x";
                int registros;
                object paquete = decos.AS_GetRecords("P3", -1, out registros, 0, "SELECT", ref parametros, ref ownerData);
                Assert.Equal(2, registros);
                // Both packets were stored under "P3", so the count is 2 and the bytes are "uno;"
                // followed by "dos;".
                Assert.Equal("uno;dos;", Encoding.UTF8.GetString((byte[])paquete));
                Assert.Equal("", parametros);
            }
        }

        [Fact]
        public void AS_DataRequest_DevuelveElNumeroDeItems()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                Assert.Equal(3, decos.AS_DataRequest("P5", new object[] { "a", "b", 1 }));
            }
        }

        [Fact]
        public void AS_GetProviderNames_ListaLosProveedoresConRegistros()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                object ownerData = "";
                int errores;
                // Writes one row first so that "P6" is a key in the shared store. The check uses
                // Contains after splitting on ';', because other tests' providers are in the same
                // list.
                decos.AS_ApplyUpdates("P6", new byte[] { 6 }, -1, out errores, ref ownerData);
                Assert.Contains("P6", ((string)decos.AS_GetProviderNames()).Split(';'));
            }
        }

        [Fact]
        public void AS_GetParams_Y_AS_RowRequest_DevuelvenLoEnviado()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                object ownerData = "od";
                Assert.Equal("P7", decos.AS_GetParams("P7", ref ownerData));
                Assert.Equal("od", ownerData);
                Assert.Equal(new byte[] { 8, 9 }, decos.AS_RowRequest("P8", new byte[] { 8, 9 }, 1, ref ownerData));
            }
        }

        [Fact]
        public void AS_Execute_DevuelveOwnerData()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                object parametros = "p";
                object ownerData = "";
                decos.AS_Execute("P9", "EXEC SP9", ref parametros, ref ownerData);
                Assert.Equal("EXEC SP9", ownerData);
                Assert.Equal("p", parametros);
            }
        }

        [Fact]
        public void Generic_VeLaEmpresaYElProgramaAsignados()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                decos.AsignaEmpresa(new object[] { "EMP1" });
                decos.ActualizarSalidas("NM001");
                object salida;
                Assert.Equal(2, decos.Generic(new object[] { "SP", 2 }, out salida));
                // Output is user, company and program, followed by the sent items. The return
                // value counts only the sent items: 2.
                Assert.Equal(new object[] { "ana", "EMP1", "NM001", "SP", 2 }, (object[])salida);
            }
        }

        [Fact]
        public void BuscarFechaServidor_DevuelveElRelojDelServidor()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                Assert.InRange(decos.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            }
        }

        [Fact]
        public void BuscarPathProgramaArreglo_Y_GenerarRMT_UsanLoEnviado()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                object salida;
                decos.BuscarPathProgramaArreglo(new object[] { "NM001" }, "prm", "A", "ana", out salida);
                Assert.Equal(new object[] { "NM001", "prm", "A", "ana" }, (object[])salida);
                Assert.Equal(2, decos.GenerarRMT(new object[] { "R1", "R2" }));
            }
        }

        [Fact]
        public void EjecutarSQL_Procesar_Y_Progreso_DevuelvenLosItems()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                object salida;
                string error;
                Assert.Equal(1, decos.EjecutarSQL(new object[] { "UPDATE" }, out salida, out error));
                Assert.Equal(new object[] { "UPDATE" }, (object[])salida);
                Assert.Equal(2, decos.Procesar(new object[] { "PROC", 1 }, out salida, out error));
                Assert.Equal(new object[] { "PROC", 1 }, (object[])salida);
                Assert.Equal(3, decos.Progreso(new object[] { "PROC", 1, 50 }, out salida, out error));
                Assert.Equal(new object[] { "PROC", 1, 50 }, (object[])salida);
                Assert.Equal("", error);
            }
        }

        [Fact]
        public void Dispose_CierraElCanal()
        {
            KNmDecos decos = servidor.Conectar("ana");
            // After Dispose the channel is closed, and the test expects the next call to fail as a
            // COMException.
            decos.Dispose();
            object salida;
            Assert.Throws<COMException>(() => decos.Generic(new object[] { "SP" }, out salida));
        }
    }
}
