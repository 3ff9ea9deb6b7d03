/*
 * Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Smo and ...Management.Common):
 * only the backup members the archive form names. No SQL Server is reachable here, so SqlBackup
 * throws NotSupportedException.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection() { }
        public ServerConnection(string serverInstance) { ServerInstance = serverInstance; }
        /// <summary>
        /// The user name and password are dropped in this stub, whereas the SMO class keeps them as
        /// the login for SQL Server authentication.
        /// </summary>
        public ServerConnection(string serverInstance, string userName, string password) : this(serverInstance) { }
        public string ServerInstance { get; set; }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    using Microsoft.SqlServer.Management.Common;

    public enum BackupActionType { Database, Files, Log }
    public enum DeviceType { LogicalDevice, Tape, File, Pipe, VirtualDevice }
    public enum BackupTruncateLogType { TruncateOnly, NoTruncate, Truncate }

    public class Server
    {
        public Server(ServerConnection serverConnection) { Name = serverConnection.ServerInstance; Databases = new DatabaseCollection(this); }
        public Server(string name) { Name = name; Databases = new DatabaseCollection(this); }
        public string Name { get; private set; }
        public DatabaseCollection Databases { get; private set; }
    }

    /// <summary>
    /// A database object for each name asked for; nothing is read from a server.
    /// </summary>
    public class DatabaseCollection
    {
        private Server srv;
        internal DatabaseCollection(Server server) { srv = server; }
        /// <summary>
        /// Any name gives a new Database object here, whereas SMO gives null for a database the
        /// server does not have.
        /// </summary>
        public Database this[string name] { get { return new Database(srv, name); } }
    }

    public class Database
    {
        public Database(Server server, string name) { Parent = server; Name = name; }
        public Server Parent { get; private set; }
        public string Name { get; private set; }
    }

    public class BackupDeviceItem
    {
        public BackupDeviceItem(string name, DeviceType deviceType) { Name = name; DeviceType = deviceType; }
        public string Name { get; private set; }
        public DeviceType DeviceType { get; private set; }
    }

    public class Backup
    {
        public BackupActionType Action { get; set; }
        public string BackupSetDescription { get; set; }
        public string BackupSetName { get; set; }
        public string Database { get; set; }
        public List<BackupDeviceItem> Devices { get; } = new List<BackupDeviceItem>();
        public bool Initialize { get; set; }
        public bool Checksum { get; set; }
        public bool ContinueAfterError { get; set; }
        public bool Incremental { get; set; }
        public bool FormatMedia { get; set; }
        public DateTime ExpirationDate { get; set; }
        public BackupTruncateLogType LogTruncation { get; set; }

        public void SqlBackup(Server srv)
        {
            throw new NotSupportedException("SQL Server backup is not available here; archive a .sdf database instead.");
        }
    }
}
