/*
 * Maps the public properties of an entity class to columns of one table and runs parameterized
 * INSERT, UPDATE and SELECT commands against a caller-supplied connection. The constructor settles
 * the table name and a case-insensitive map from column name to property, and every later method
 * works only from that map. Columns marked with [Key] drive the WHERE clauses, and all other
 * mapped columns form the written values. Each command opens the connection if it is not open yet,
 * but nothing here ever closes it, so the caller keeps ownership of the connection's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace WelreNor.DBService
{
    /// <summary>
    /// The new() constraint exists because rows are read back by creating an empty T and then
    /// setting its properties one column at a time.
    /// </summary>
    public class DBDataMapper<T> where T : class, new()
    {
        private readonly DbConnection _connection;
        private readonly string _tableName;
        /// <summary>
        /// Keyed by column name with case-insensitive comparison, so a reader column "USERNAME"
        /// still finds the property mapped as "UserName".
        /// </summary>
        private readonly Dictionary<string, PropertyInfo> _propertyMappings;

        public DBDataMapper( DbConnection connection, string tableName = null )
        {
            _connection = connection ?? throw new ArgumentNullException( nameof( connection ) );
            // The table name comes from the argument if one is given, otherwise from
            // [Table(Name)], otherwise from the type's own name.
            _tableName = tableName ?? GetTableName();
            _propertyMappings = GetPropertyMappings();
        }

        private string GetTableName()
        {
            var type = typeof(T);
            var tableAttribute = type.GetCustomAttribute<TableAttribute>();
            return tableAttribute?.Name ?? type.Name;
        }

        private Dictionary<string, PropertyInfo> GetPropertyMappings()
        {
            var mappings = new Dictionary<string, PropertyInfo>( StringComparer.OrdinalIgnoreCase );
            // Only public instance properties are considered; a property marked [NotMapped] is
            // skipped.
            var properties = typeof(T).GetProperties( BindingFlags.Public | BindingFlags.Instance );

            foreach( var property in properties )
            {
                if( property.GetCustomAttribute<NotMappedAttribute>() != null )
                    continue;

                var columnAttribute = property.GetCustomAttribute<ColumnAttribute>();
                string columnName = columnAttribute?.Name ?? property.Name;
                // The indexer overwrites, so if two properties resolve to the same column name,
                // the later one wins.
                mappings[ columnName ] = property;
            }

            return mappings;
        }

        public void Insert( T entity )
        {
            if( entity == null )
                throw new ArgumentNullException( nameof( entity ) );

            // Key columns are left out, so their values are never sent on INSERT. The columns and
            // parameter names are built from this same list, so they stay in the same order.
            var columns = _propertyMappings.Keys.Where( k => !IsKeyProperty( _propertyMappings[ k ] ) ).ToList();
            // For example, columns Name and Age give the text "(Name, Age) VALUES (@Name, @Age)".
            var parameters = columns.Select( c => $"@{c}" ).ToList();

            var sql = $"INSERT INTO {_tableName} ({string.Join( ", ", columns )}) VALUES ({string.Join( ", ", parameters )})";

            using( var command = _connection.CreateCommand() )
            {
                command.CommandText = sql;
                AddParameters( command, entity, columns );

                if( _connection.State != ConnectionState.Open )
                    _connection.Open();

                command.ExecuteNonQuery();
            }
        }

        public void Update( T entity )
        {
            if( entity == null )
                throw new ArgumentNullException( nameof( entity ) );

            // Every [Key] property is used, so a composite key becomes "K1 = @K1 AND K2 = @K2".
            var keyProperties = _propertyMappings.Where( p => IsKeyProperty( p.Value ) ).ToList();
            if( !keyProperties.Any() )
                throw new InvalidOperationException( "No key property found for update operation." );

            // Every non-key column is written, so a property holding null sets its column to NULL.
            var nonKeyColumns = _propertyMappings.Keys.Where( k => !IsKeyProperty( _propertyMappings[ k ] ) ).ToList();
            var setClauses = nonKeyColumns.Select( c => $"{c} = @{c}" ).ToList();
            var whereClauses = keyProperties.Select( k => $"{k.Key} = @{k.Key}" ).ToList();

            var sql = $"UPDATE {_tableName} SET {string.Join( ", ", setClauses )} WHERE {string.Join( " AND ", whereClauses )}";

            using( var command = _connection.CreateCommand() )
            {
                command.CommandText = sql;
                AddParameters( command, entity, nonKeyColumns );
                // The key and non-key column sets are disjoint, so the two AddParameters calls
                // never add the same parameter name twice.
                AddParameters( command, entity, keyProperties.Select( k => k.Key ).ToList() );

                if( _connection.State != ConnectionState.Open )
                    _connection.Open();

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// This is an iterator, so nothing runs until enumeration starts. The command and reader
        /// stay alive while the caller enumerates and are disposed when enumeration ends or the
        /// enumerator is disposed.
        /// </summary>
        public IEnumerable<T> GetAll()
        {
            var sql = $"SELECT * FROM {_tableName}";

            using( var command = _connection.CreateCommand() )
            {
                command.CommandText = sql;

                if( _connection.State != ConnectionState.Open )
                    _connection.Open();

                using( var reader = command.ExecuteReader() )
                {
                    while( reader.Read() )
                    {
                        yield return MapDataReaderToEntity( reader );
                    }
                }
            }
        }

        public T GetById( object id )
        {
            // Only the first [Key] property is used. With no key, FirstOrDefault returns a default
            // pair whose Value is null, and that triggers the exception.
            var keyProperty = _propertyMappings.FirstOrDefault( p => IsKeyProperty( p.Value ) );
            if( keyProperty.Value == null )
                throw new InvalidOperationException( "No key property found." );

            var sql = $"SELECT * FROM {_tableName} WHERE {keyProperty.Key} = @id";

            using( var command = _connection.CreateCommand() )
            {
                command.CommandText = sql;
                var param = command.CreateParameter();
                param.ParameterName = "@id";
                param.Value = id;
                command.Parameters.Add( param );

                if( _connection.State != ConnectionState.Open )
                    _connection.Open();

                using( var reader = command.ExecuteReader() )
                {
                    if( reader.Read() )
                    {
                        // Only the first row is mapped, even if several rows match.
                        return MapDataReaderToEntity( reader );
                    }
                }
            }

            // Returned when no row matches the id.
            return null;
        }

        private T MapDataReaderToEntity( DbDataReader reader )
        {
            var entity = new T();

            for( int i = 0 ; i < reader.FieldCount ; i++ )
            {
                string columnName = reader.GetName( i );
                // Reader columns that have no mapped property are ignored. A NULL column leaves
                // the property at the default set by T's constructor.
                if( _propertyMappings.TryGetValue( columnName, out var property ) )
                {
                    if( !reader.IsDBNull( i ) )
                    {
                        var value = reader.GetValue( i );
                        // Nullable properties are converted to their underlying type. For example,
                        // an int? property that receives a long 5 is set through
                        // Convert.ChangeType(5L, typeof(int)) and becomes 5.
                        var propertyType = Nullable.GetUnderlyingType( property.PropertyType ) ?? property.PropertyType;
                        var convertedValue = Convert.ChangeType( value, propertyType );
                        property.SetValue( entity, convertedValue );
                    }
                }
            }

            return entity;
        }

        private void AddParameters( DbCommand command, T entity, List<string> columns )
        {
            foreach( var column in columns )
            {
                // Names not found in the mapping are skipped silently. A null property value is
                // sent as DBNull.Value.
                if( _propertyMappings.TryGetValue( column, out var property ) )
                {
                    var param = command.CreateParameter();
                    param.ParameterName = $"@{column}";
                    param.Value = property.GetValue( entity ) ?? DBNull.Value;
                    command.Parameters.Add( param );
                }
            }
        }

        private bool IsKeyProperty( PropertyInfo property )
        {
            return property.GetCustomAttribute<KeyAttribute>() != null;
        }
    }
}
