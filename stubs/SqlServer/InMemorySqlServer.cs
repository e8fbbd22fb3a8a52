// Stands in for Microsoft SQL Server (ADO.NET provider "System.Data.SqlClient" under Entity Framework 6): an in-memory
// relational store whose EF6 DbProviderServices evaluates EF's command trees itself (see InMemoryEngine.cs).
//
// How a caller makes EF use it:
//   var connection = new InMemorySqlServer.InMemoryConnection("Data Source=name");
//   var model = new DbModelBuilder().Build(connection);   // provider "System.Data.SqlClient", manifest token "2008"
//   var context = model.Compile().CreateObjectContext<ObjectContext>(connection);
// No app.config entry is needed: InMemorySqlServerConfiguration.Register() hooks DbConfiguration.Loaded so that EF's
// configuration, when EF loads it, resolves "System.Data.SqlClient" (this stands in for SQL Server) to these provider
// services and factory, and an InMemoryConnection to that factory. Register() runs as this assembly's module
// initializer (before any code of the assembly runs), and again, as a no-op, from every InMemoryConnection
// constructor. Code in another assembly that uses EF before calling into this one must call Register() first.
// Alternatively DbConfiguration.SetConfiguration(new InMemorySqlServerConfiguration()) installs the same registrations.
// Tables live in the process, one database per "Data Source" of the connection string, shared by every connection
// and context on it; they are made on first use from the store model. Raw store SQL (ExecuteStoreQuery,
// ExecuteStoreCommand) is not evaluated: it throws NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.SqlServer;
using System.Linq;

namespace InMemorySqlServer
{
    /// <summary>EF6 configuration that registers the in-memory store as "System.Data.SqlClient". Usable with
    /// DbConfiguration.SetConfiguration or app.config; Register() adds the same registrations without replacing
    /// the application's configuration.</summary>
    public class InMemorySqlServerConfiguration : DbConfiguration
    {
        public const string ProviderInvariantName = "System.Data.SqlClient";
        private static readonly object Sync = new object();
        private static bool _registered;

        public InMemorySqlServerConfiguration()
        {
            AddDependencyResolver(new Resolver());
        }

        /// <summary>Adds the registrations to EF's configuration when EF loads it (DbConfiguration.Loaded); once per
        /// process, before EF is first used. Runs as this assembly's module initializer and from every
        /// InMemoryConnection constructor.</summary>
        public static void Register()
        {
            lock (Sync)
            {
                if (_registered) return;
                try { Loaded += (sender, e) => e.AddDependencyResolver(new Resolver(), true); }
                catch (InvalidOperationException) when (DependencyResolver.GetService<DbProviderServices>(ProviderInvariantName) is InMemoryProviderServices) { }
                _registered = true;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterOnLoad() { Register(); }

        private sealed class Resolver : IDbDependencyResolver, IDbProviderFactoryResolver, IProviderInvariantName
        {
            public string Name { get { return ProviderInvariantName; } }

            public object GetService(Type type, object key)
            {
                if (type == typeof(DbProviderServices)) return ProviderInvariantName.Equals(key) ? InMemoryProviderServices.Instance : null;
                if (type == typeof(DbProviderFactory)) return ProviderInvariantName.Equals(key) ? InMemoryProviderFactory.Instance : null;
                if (type == typeof(IProviderInvariantName)) return key is InMemoryProviderFactory ? this : null;
                return type == typeof(IDbProviderFactoryResolver) ? this : null;
            }

            public IEnumerable<object> GetServices(Type type, object key)
            {
                var service = GetService(type, key);
                return service == null ? new object[0] : new[] { service };
            }

            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is InMemoryConnection ? InMemoryProviderFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }

    public sealed class InMemoryProviderFactory : DbProviderFactory
    {
        public static readonly InMemoryProviderFactory Instance = new InMemoryProviderFactory();
        public override DbConnection CreateConnection() { return new InMemoryConnection(); }
        public override DbCommand CreateCommand() { return new InMemoryCommand(); }
        public override DbParameter CreateParameter() { return new InMemoryParameter(); }
    }

    /// <summary>EF6 provider services: SQL Server's 2008 manifest, command trees evaluated in memory.</summary>
    public sealed class InMemoryProviderServices : DbProviderServices
    {
        public static readonly InMemoryProviderServices Instance = new InMemoryProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new InMemoryCommandDefinition(commandTree);
        }

        /// <summary>
        /// The token is always "2008" and the connection is never asked, whereas
        /// SqlProviderServices reads the server's version to choose the token.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) { return "2008"; }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            // The manifestToken argument is ignored, so every token gets SQL Server 2008's
            // manifest, whereas SqlProviderServices returns the manifest for the token it is
            // passed.
            return SqlProviderServices.Instance.GetProviderManifest("2008");
        }

        /// <summary>
        /// Always reports that the database exists, whereas SqlProviderServices checks the server.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, System.Data.Entity.Core.Metadata.Edm.StoreItemCollection storeItemCollection) { return true; }
        /// <summary>
        /// Does nothing, whereas SqlProviderServices issues CREATE DATABASE and creates the model's
        /// tables.
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, System.Data.Entity.Core.Metadata.Edm.StoreItemCollection storeItemCollection) { }
        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, System.Data.Entity.Core.Metadata.Edm.StoreItemCollection storeItemCollection)
        {
            InMemoryDatabase.Drop(((InMemoryConnection)connection).DataSource);
        }
    }

    internal sealed class InMemoryCommandDefinition : DbCommandDefinition
    {
        private readonly DbCommandTree _tree;
        public InMemoryCommandDefinition(DbCommandTree tree) { _tree = tree; }

        public override DbCommand CreateCommand()
        {
            var command = new InMemoryCommand { Tree = _tree, CommandText = _tree.CommandTreeKind.ToString() };
            foreach (var p in _tree.Parameters) command.Parameters.Add(new InMemoryParameter { ParameterName = p.Key });
            return command;
        }
    }

    /// <summary>A connection to the in-memory database named by "Data Source=name" (or the whole string).</summary>
    public sealed class InMemoryConnection : DbConnection
    {
        private string _connectionString = "";
        private ConnectionState _state = ConnectionState.Closed;

        public InMemoryConnection() : this("") { }

        public InMemoryConnection(string connectionString)
        {
            InMemorySqlServerConfiguration.Register();
            _connectionString = connectionString ?? "";
        }

        public override string ConnectionString { get { return _connectionString; } set { _connectionString = value ?? ""; } }
        /// <summary>
        /// Returns the same name as DataSource, whereas SqlConnection.Database gives the Initial
        /// Catalog and DataSource gives the server.
        /// </summary>
        public override string Database { get { return DataSource; } }
        public override string DataSource
        {
            get
            {
                var builder = new DbConnectionStringBuilder();
                try { builder.ConnectionString = _connectionString; } catch (ArgumentException) { return _connectionString; }
                object name;
                return builder.TryGetValue("Data Source", out name) ? (string)name : _connectionString;
            }
        }
        /// <summary>
        /// The version is fixed and can be read while the connection is closed, whereas
        /// SqlConnection reports the server's version and throws InvalidOperationException when
        /// closed.
        /// </summary>
        public override string ServerVersion { get { return "10.00.0000"; } }
        public override ConnectionState State { get { return _state; } }
        internal InMemoryTransaction Transaction { get; set; }
        protected override DbProviderFactory DbProviderFactory { get { return InMemoryProviderFactory.Instance; } }

        /// <summary>
        /// Replaces the whole connection string and works while the connection is closed, whereas
        /// SqlConnection.ChangeDatabase needs an open connection.
        /// </summary>
        public override void ChangeDatabase(string databaseName) { _connectionString = "Data Source=" + databaseName; }
        /// <summary>
        /// Only changes the state, and opening an open connection is a no-op, whereas
        /// SqlConnection.Open connects to the server and throws InvalidOperationException if the
        /// connection is already open.
        /// </summary>
        public override void Open() { SetState(ConnectionState.Open); }
        public override void Close() { SetState(ConnectionState.Closed); }

        private void SetState(ConnectionState state)
        {
            if (_state == state) return;
            var old = _state;
            _state = state;
            OnStateChange(new StateChangeEventArgs(old, state));
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // Accepts a closed connection, and a new transaction replaces any pending one, whereas
            // SqlConnection throws InvalidOperationException in both cases because it does not
            // support parallel transactions.
            return Transaction = new InMemoryTransaction(this, isolationLevel);
        }

        protected override DbCommand CreateDbCommand() { return new InMemoryCommand { Connection = this }; }
    }

    /// <summary>Commit keeps the changes; Rollback undoes every row change made through the transaction's
    /// connection since it began (inserts, updates, deletes), in reverse order.</summary>
    public sealed class InMemoryTransaction : DbTransaction
    {
        private readonly InMemoryConnection _connection;
        private readonly IsolationLevel _level;
        internal readonly List<Action> Undo = new List<Action>();

        internal InMemoryTransaction(InMemoryConnection connection, IsolationLevel level) { _connection = connection; _level = level; }

        protected override DbConnection DbConnection { get { return _connection; } }
        public override IsolationLevel IsolationLevel { get { return _level; } }
        public override void Commit() { End(); }

        public override void Rollback()
        {
            lock (InMemoryDatabase.Get(_connection.DataSource))
            {
                for (int i = Undo.Count - 1; i >= 0; i--) Undo[i]();
            }
            End();
        }

        private void End()
        {
            Undo.Clear();
            if (_connection.Transaction == this) _connection.Transaction = null;
        }
    }

    public sealed class InMemoryCommand : DbCommand
    {
        private readonly InMemoryParameterCollection _parameters = new InMemoryParameterCollection();
        internal DbCommandTree Tree { get; set; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Cancel and Prepare do nothing, whereas SqlCommand tries to cancel a running command or
        /// to prepare it on the server.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new InMemoryParameter(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Execute(); }

        public override int ExecuteNonQuery() { return Execute().RecordsAffected; }

        public override object ExecuteScalar()
        {
            using (var reader = Execute()) return reader.Read() ? reader.GetValue(0) : null;
        }

        private InMemoryDataReader Execute()
        {
            if (Tree == null)
                throw new NotSupportedException("The in-memory SQL Server stand-in does not evaluate raw store SQL: " + CommandText);
            var connection = (InMemoryConnection)DbConnection;
            var values = new Dictionary<string, object>();
            foreach (DbParameter p in _parameters) values[p.ParameterName] = p.Value is DBNull ? null : p.Value;
            // Uses the connection's transaction whatever the command's Transaction property holds,
            // and does not refuse a closed connection, whereas SqlCommand throws
            // InvalidOperationException for a closed connection or for a transaction that differs
            // from the connection's pending one.
            return new InMemoryEngine(InMemoryDatabase.Get(connection.DataSource), values, connection.Transaction).Execute(Tree);
        }
    }

    public sealed class InMemoryParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    internal sealed class InMemoryParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> _items = new List<DbParameter>();

        public override int Count { get { return _items.Count; } }
        public override object SyncRoot { get { return _items; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }

        public override int Add(object value) { _items.Add((DbParameter)value); return _items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() { _items.Clear(); }
        public override bool Contains(object value) { return _items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        public override int IndexOf(object value) { return _items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return _items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { _items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { _items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { _items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { _items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return _items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return _items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { _items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { _items[IndexOf(parameterName)] = value; }
    }

    /// <summary>Reads result rows; values are converted to the column's CLR type.</summary>
    public sealed class InMemoryDataReader : DbDataReader
    {
        private readonly string[] _names;
        private readonly Type[] _types;
        private readonly List<object[]> _rows;
        private readonly int _affected;
        private int _index = -1;
        private bool _closed;

        internal InMemoryDataReader(string[] names, Type[] types, List<object[]> rows, int affected)
        {
            _names = names;
            _types = types;
            _rows = rows;
            _affected = affected;
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return _names.Length; } }
        public override bool HasRows { get { return _rows.Count > 0; } }
        public override bool IsClosed { get { return _closed; } }
        public override int RecordsAffected { get { return _affected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read() { return ++_index < _rows.Count; }
        public override bool NextResult() { return false; }
        public override void Close() { _closed = true; }
        /// <summary>
        /// Throws, whereas SqlDataReader returns a table that describes the result columns.
        /// </summary>
        public override DataTable GetSchemaTable() { throw new NotSupportedException(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override string GetName(int ordinal) { return _names[ordinal]; }
        public override int GetOrdinal(string name) { return Array.IndexOf(_names, name); }
        public override Type GetFieldType(int ordinal) { return _types[ordinal]; }
        public override string GetDataTypeName(int ordinal) { return _types[ordinal].Name; }
        public override bool IsDBNull(int ordinal) { return _rows[_index][ordinal] == null; }

        public override object GetValue(int ordinal)
        {
            return InMemoryEngine.Convert(_rows[_index][ordinal], _types[ordinal]) ?? DBNull.Value;
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        private T Get<T>(int ordinal) { return (T)InMemoryEngine.Convert(_rows[_index][ordinal], typeof(T)); }
        public override bool GetBoolean(int ordinal) { return Get<bool>(ordinal); }
        public override byte GetByte(int ordinal) { return Get<byte>(ordinal); }
        public override char GetChar(int ordinal) { return Get<char>(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return Get<DateTime>(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Get<decimal>(ordinal); }
        public override double GetDouble(int ordinal) { return Get<double>(ordinal); }
        public override float GetFloat(int ordinal) { return Get<float>(ordinal); }
        public override Guid GetGuid(int ordinal) { return Get<Guid>(ordinal); }
        public override short GetInt16(int ordinal) { return Get<short>(ordinal); }
        public override int GetInt32(int ordinal) { return Get<int>(ordinal); }
        public override long GetInt64(int ordinal) { return Get<long>(ordinal); }
        public override string GetString(int ordinal) { return Get<string>(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = (byte[])_rows[_index][ordinal];
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var data = GetString(ordinal).ToCharArray();
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler's module initializer marker (.NET 5), which net48 lacks; Mono runs module initializers.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
