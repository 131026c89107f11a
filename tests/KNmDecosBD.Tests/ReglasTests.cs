using System;
using System.Runtime.InteropServices;
using KNmDecosBD;
using Xunit;

namespace KNmDecosBD.Tests
{
    // Reglas y caminos de error en que descansan las llamadas.
    public class ReglasTests : IClassFixture<ServidorReglas>
    {
        private readonly ServidorReglas servidor;

        public ReglasTests(ServidorReglas servidor)
        {
            this.servidor = servidor;
        }

        [Fact]
        public void NullYDBNull_SeConviertenAntesDeEnviarse()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                object ownerData = "";
                int registros;
                object parametros = DBNull.Value;
                Assert.Null(decos.AS_GetRecords("SinRegistros", -1, out registros, 0, null, ref parametros, ref ownerData));
                Assert.Equal(0, registros);
                Assert.Equal("", parametros);
                // Params sent as an array also come back as an empty string.
                parametros = new object[] { "a", 1 };
                decos.AS_GetRecords("SinRegistros", -1, out registros, 0, "", ref parametros, ref ownerData);
                Assert.Equal("", parametros);

                Assert.Equal(1, decos.AS_DataRequest("P", DBNull.Value));
                object salida;
                Assert.Equal(1, decos.Generic(DBNull.Value, out salida));
                // Company and program were never set in this session, so they come back null. The
                // single item the DBNull became arrives as an empty string.
                Assert.Equal(new object[] { "ana", null, null, "" }, (object[])salida);
            }
        }

        [Fact]
        public void SinLogin_LaFallaDelServidorLlegaComoCOMException()
        {
            using (KNmDecos decos = servidor.Conectar(null))
            {
                object salida;
                COMException e = Assert.Throws<COMException>(() => decos.Generic(new object[] { "SP" }, out salida));
                Assert.Equal("La sesion no tiene login: ingrese primero", e.Message);
                // Cualquier otro error tambien llega como COMException.
                Assert.Contains("InvalidCastException", Assert.Throws<COMException>(() => decos.GenerarRMT("R1")).Message);
            }
        }

        [Fact]
        public void ServidorDetenido_ProgramLoginYProcesarDevuelvenCeroYElError()
        {
            using (KNmDecos login = servidor.Conectar("ana"))
            using (KNmDecos proceso = servidor.Conectar("ana"))
            {
                // Detenido closes the host while the action runs and reopens it afterwards.
                servidor.Detenido(() =>
                {
                    object salida;
                    string error;
                    // With no server, both calls are expected to return 0 with a nonempty error
                    // text instead of throwing.
                    Assert.Equal(0, login.ProgramLogin(new object[] { "ana" }, out salida, out error));
                    Assert.NotEmpty(error);
                    // Clears the text so the next check sees only the message from Procesar.
                    error = null;
                    Assert.Equal(0, proceso.Procesar(new object[] { "PROC" }, out salida, out error));
                    Assert.NotEmpty(error);
                });
            }
        }

        [Fact]
        public void SesionCaida_SeReconectaConElMismoLoginYSoloRepiteLasLecturas()
        {
            using (KNmDecos decos = servidor.Conectar("ana"))
            {
                servidor.Reiniciar();
                object ownerData = "";
                object parametros = "";
                int registros;
                // The session was dropped by the restart. The read is expected to succeed because
                // KNmDecos reopens the session with the same login and repeats it.
                decos.AS_GetRecords("SinRegistros", -1, out registros, 0, "", ref parametros, ref ownerData);
                // En Mono la primera llamada sobre la sesion caida da TimeoutException: una escritura sin respuesta
                // a tiempo reabre la sesion pero no se repite, pues el servidor pudo haberla aplicado.
                servidor.Reiniciar();
                object salida;
                string error;
                Assert.Contains("TimeoutException", Assert.Throws<COMException>(() => decos.EjecutarSQL(new object[] { "UPDATE" }, out salida, out error)).Message);
                servidor.Reiniciar();
                Assert.Contains("TimeoutException", Assert.Throws<COMException>(() => decos.AS_ApplyUpdates("P19", new byte[] { 1 }, -1, out registros, ref ownerData)).Message);
                decos.Generic(new object[] { "SP" }, out salida);
                // The login is restored as "ana", but company and program are null because the new
                // session never received them.
                Assert.Equal(new object[] { "ana", null, null, "SP" }, (object[])salida);
            }
        }

        [Fact]
        public void SesionCaida_ConLoginRechazadoDaCOMExceptionConSuTexto()
        {
            // Conectar sends the empty user and ignores the rejection, so this object keeps a
            // login that will fail again.
            using (KNmDecos decos = servidor.Conectar(""))
            {
                servidor.Reiniciar();
                object salida;
                string error;
                COMException e = Assert.Throws<COMException>(() => decos.EjecutarSQL(new object[] { "UPDATE" }, out salida, out error));
                Assert.Equal("El usuario no es valido", e.Message);
            }
        }
    }
}
