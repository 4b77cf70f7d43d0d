/*
 * Writes one OPERLOG row per call through DataOperate's shared connection, stamped with the
 * server's NOW(); callers reach the single LogServer through CurrentLogServer.
 */
using SOLMEREN.B2I.CommonLib;

namespace SOLMEREN.B2I.Log
{
    public enum LogType { OPERATION }

    public enum BusinessLogModule { ORGANIZE_MANAGE }

    public enum BusinessLogOperate { SETTING }

    /// <summary>Writes the operation log.</summary>
    public class LogServer
    {
        private static readonly LogServer currentLogServer = new LogServer();

        public static LogServer CurrentLogServer
        {
            get { return currentLogServer; }
        }

        public void WriteDBLog(User user, LogType type, BusinessLogModule module, BusinessLogOperate operate, string text)
        {
            // Each enum is stored as its member name, as ToString gives it, for example
            // ORGANIZE_MANAGE.
            DataOperate.RunSql("INSERT INTO OPERLOG (LOGTIME, USERID, LOGTYPE, MODULE, OPERATE, CONTENT) " +
                "VALUES (NOW(), @p0, @p1, @p2, @p3, @p4)",
                user.UserID, type.ToString(), module.ToString(), operate.ToString(), text);
        }
    }
}
